/*
 * Lists the battle equipment of one type from the bag and lets the player pick an entry and equip
 * it on one party member. OnActivateWidget stores the party, character and slot from the option
 * and builds the list from a pool. Clicking an entry updates PickedInfo and the description. The
 * equip button passes the picked entry to EquipItem, which changes the party data and refreshes
 * the party page. Each FixedUpdate places the message panel next to the picked entry and hides it
 * whenever it falls outside the top and bottom lines.
 */
using System.Linq;
using System.Collections.Generic;

using DG.Tweening;

using TMPro;

/// <summary>
/// Unity
/// </summary>
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Local
/// </summary>
using DraIkuseiEnums;

/// <summary>
/// 裝備modal
/// </summary>
public class DraBattleEquipmentModal : Modal
{
    public PoolBehaviour EquipmentInfo;
    public DraBattleEquipmentInfo PickedInfo;
    public TextMeshProUGUI Description;
    public RectTransform EquipmentMessageObj;
    public RectTransform TopEndLine;
    public RectTransform BottomEndLine;

    private int TeamIndex;
    private int CharacterIndex;
    private EquipmentType EquipmentType;
    private DraBattlePartyPageMemberInfo Memberinfo;
    private DraBattlePartyPage DraBattlePartyPage;
    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        // This modal never sets another result, so callers always receive -1.
        ModalResult = -1;
        var EqumentOPTION = (DraBattlePartyEquipmentModalOption)Option.Param;
        TeamIndex = EqumentOPTION.PartyIndex;
        CharacterIndex = EqumentOPTION.CharacterIndex;
        // EquipmentIndex is cast straight to the enum, so it must be a valid EquipmentType value.
        EquipmentType = (EquipmentType)EqumentOPTION.EquipmentIndex;
        DraBattlePartyPage = EqumentOPTION.page;
        Memberinfo = EqumentOPTION.info;
        ShowEquipmentList();
        // ShowEquipmentList writes each entry's description in turn; clearing it afterwards keeps
        // it empty until an entry is clicked.
        Description.text = "";
        SGPC.Cancel_ButtonDownAction = () => {
            SGPC.LockGamePadInputAndClearSelect();
            AudioSystem.PlaySe("V3_SE_004");
            CloseModal();
        };
    }

    private void ShowEquipmentList()
    {
        // Only bag items whose type matches the requested slot are listed.
        List<IkuseiEquipmentList.SimpleEquipment> EquipmentList = DRAUserData.Instance.BattleData.EquipmentBag.Where(i => i.EquipmentType == EquipmentType).ToList();
        bool FirstCreated = false;
        foreach (var equipment in EquipmentList)
        {
            var instance = EquipmentInfo.Create().GetComponent<DraBattleEquipmentInfo>();
            instance.EquipmentList = equipment;
            instance.EquipmentName.text = equipment.m_EquipmentName;
            Description.text = instance.EquipmentList.m_Description;
            instance.UnPick();
            // Only the first entry becomes the default gamepad selection; with an empty list
            // nothing is bound.
            if (!FirstCreated)
            {
                FirstCreated = true;
                SGPC.BindDefaultButtonAndAutoSelect(instance.self, 0.1f);
            }
        }
    }

    /// <summary>
    /// Swaps the highlight from the previous pick to this one and shows its description.
    /// </summary>
    public void OnEquipmentClick(DraBattleEquipmentInfo info)
    {
        if (PickedInfo != null)
            PickedInfo.UnPick();
        info.Pick();
            Description.text = info.EquipmentList.m_Description;
        PickedInfo = info;
    }
    public void OnEquipmentItemBtnClick()
    {
        // PickedInfo stays null until an entry is clicked, so nothing is equipped before a pick.
        if (PickedInfo == null)
            return;
        EquipItem(PickedInfo);
    }

    public void EquipItem(DraBattleEquipmentInfo info)
    {
        // The party is looked up by the TeamIndex cast to PartyIndex, and then the member by
        // CharacterIndex; a missing key throws KeyNotFoundException.
        var character = DRAUserData.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex)TeamIndex][CharacterIndex].EquipmentInfo;
        var equipment = info.EquipmentList;
        character.SetEquipment(info.EquipmentList);
        // The party page is refreshed so it shows the new equipment; the modal itself stays open.
        DraBattlePartyPage.RefreshPartyPage();
    }

    public void CloseModal()
    {
        Close(null);
    }

    /// <summary>
    /// Runs every physics step, so the panel follows the picked entry while the list tween moves
    /// it.
    /// </summary>
    public void FixedUpdate()
    {
        if (PickedInfo != null)
        {
            //更新移動部分
            EquipmentMessageObj.position = new Vector2(0, PickedInfo.transform.position.y);
            // Shifts the panel down by its height times its pivot; with a height of 200 and a
            // pivot of 0.5 it moves down 100, which puts its top edge at the entry's Y.
            EquipmentMessageObj.localPosition = new Vector2(0, EquipmentMessageObj.localPosition.y - EquipmentMessageObj.sizeDelta.y * EquipmentMessageObj.pivot.y);

            //隱藏出界裝備框
            if (EquipmentMessageObj.anchoredPosition.y > TopEndLine.anchoredPosition.y || EquipmentMessageObj.position.y < BottomEndLine.anchoredPosition.y)
            {
                // The panel is hidden whenever it is past either end line.
                EquipmentMessageObj.gameObject.SetActive(false);
            }
            else
            {
                EquipmentMessageObj.gameObject.SetActive(true);
            }
        }
        else if (EquipmentMessageObj.gameObject.activeInHierarchy)
        {
            // With nothing picked, the panel is hidden, and only while it is still active.
            EquipmentMessageObj.gameObject.SetActive(false);
        }
    }
}

public class DraBattlePartyEquipmentModalOption
{
    public int PartyIndex;
    public int CharacterIndex;
    public int EquipmentIndex;
    public DraBattlePartyPage page;
    public DraBattlePartyPageMemberInfo info;
}
