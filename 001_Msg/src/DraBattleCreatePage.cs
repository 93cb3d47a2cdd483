/*
 * Lets the player craft battle equipment from collected elements. OnActivatePage builds the list
 * for the first tab and wires the gamepad. A tab click rebuilds the list for one equipment type,
 * and clicking an entry stores it in PickedEquipmentInfo and redraws the required-element rows.
 * RenderNeedElement compares each requirement with the user's stored element counts and enables or
 * disables CreateBtn. Creating spends the elements, adds the item to the user's battle data and
 * redraws, so the button follows the new counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class DraBattleCreatePage : Page
{
    public Button CreateBtn;
    public PoolBehaviour elementListInfo;
    public PoolBehaviour equipmentListInfo;
    public Sprite onSelectingSprite;
    public Sprite unSelectingSprite;
    public Button[] Tabs;
    public GameObject[] FrontTabs;
    public TextMeshProUGUI equipmentDescription;
    /// <summary>
    /// Entry currently highlighted; it stays null until the first equipment click, and both the Y
    /// handler and crafting read it.
    /// </summary>
    private DraBattleCreateEquipmentInfo PickedEquipmentInfo;

    public Scrollbar EquipmentScrollbar;
    public Scrollbar ElementScrollbar;
    
    public SimpleGamePadCatcher SGPC;

    public override void OnActivatePage(PageOption opt)
    {
        AudioSystem.SwitchBgm("V3_BGM_076", true);
        OnEquipmentTabClick(0);

        SGPC.BindDefaultButtonAndAutoSelect(Tabs[0], 0.25f);
        SGPC.Cancel_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_004");
            GoToDraBattleMenu();
        };
        
        SGPC.Y_ButtonDownAction = () =>
        {
            // Y crafts only when an entry is picked and the button is enabled, the same gate a
            // pointer click gets from an interactable button.
            if (PickedEquipmentInfo == null || !CreateBtn.interactable)
            {
                return;
            }
            AudioSystem.PlaySe("V3_SE_001");
            OnCreateButtonClick();
        };
        
        // Nothing is picked on entry, so the button starts disabled.
        SetCanNotCreateBtn();
    }

    public void GoToDraBattleMenu()
    {
        SGPC.LockGamePadInputAndClearSelect(true);
        Browser.GoTo("DraBattleMenu", new PageOption(){Fade = true, ClearHistory = true});
    }

    /// <summary>
    /// index is the zero-based tab position; Tabs and FrontTabs are indexed together and must be
    /// the same length.
    /// </summary>
    public void OnEquipmentTabClick(int index)
    {
        EquipmentScrollbar.value = 1;
        ElementScrollbar.value = 1;
        
        Tabs[index].image.sprite = onSelectingSprite;
        // The chosen tab hides its front overlay and takes the selected sprite, while every other
        // tab shows its overlay and the unselected sprite.
        FrontTabs[index].SetActive(false);
        for (int i = 0; i < Tabs.Length; i++)
        {
            if (index != i)
            {
                FrontTabs[i].SetActive(true);
                Tabs[i].image.sprite = unSelectingSprite;
            }
        }
        
        equipmentListInfo.DestroyAll();
        // The cast binds before the addition, so tab 0 maps to EquipmentType value 1, tab 1 to
        // value 2, and so on.
        var equipmentPage = (DraIkuseiEnums.EquipmentType) index +1;
        List<BattleEquipmentList> battleEquipmentInfoList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == equipmentPage).ToList();
        for (int i = 0; i < battleEquipmentInfoList.Count; i++)
        {
            var info = equipmentListInfo.Create().GetComponent<DraBattleCreateEquipmentInfo>();
            info.SetEquipment(battleEquipmentInfoList[i]);
            info.UnPick();
            
            // Only the first entry becomes the gamepad default; an empty list binds none.
            if (i == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(info.Self, 0.1f);
            }
        }
    }

    public void OnEquipmentClick(BattleEquipmentList battleEquipment, DraBattleCreateEquipmentInfo pickEquipment)
    {
        // Unpicking the previous entry first keeps at most one entry highlighted.
        if (PickedEquipmentInfo != null)
        {
            PickedEquipmentInfo.UnPick();
        }

        pickEquipment.Pick();
        PickedEquipmentInfo = pickEquipment;
        RenderNeedElement();
        // Turns literal backslash-n pairs in the data text into real line breaks.
        equipmentDescription.SetText(battleEquipment.m_Description.Replace("\\n","\n"));
    }

    /// <summary>
    /// Needs PickedEquipmentInfo to be set. Each createElementList pair maps an element ID to a
    /// required amount; a requirement of zero never blocks, and an empty list leaves the button
    /// enabled.
    /// </summary>
    public void RenderNeedElement()
    {
        elementListInfo.DestroyAll();
        bool createFlag = true;
        
        foreach (var e in PickedEquipmentInfo.thisEquipment.createElementList)
        {
            var info = elementListInfo.Create().GetComponent<DraBattleCreateElementInfo>();
            var element = DataConvertBase<ElementDataManager>.Instance.GetElementByID(e.Key);
            int nowElementCount = 0;
            
            
            nowElementCount = MonoSingleton<DRAUserData>.Instance.BattleData.GetElementCount(element.element_ID);

            
            info.elementName.text = element.element_Name;
            // Pads the owned count so the columns line up. With a need of 3, owned 5 gives "3 /
            // 5", owned 20 gives "3 / 20" and owned 150 gives "3 /150". Owned 9 takes one space,
            // because the test is below 9.
            string emptySpace = nowElementCount < 9 ? "   " : (nowElementCount<99 ? " " : "");
            info.CountMessage.text = $"{e.Value} /{emptySpace}{nowElementCount}";

            if (e.Value > nowElementCount)
            {
                createFlag = false;
            }
        }
        
        if(createFlag)
        {
            SetCreateBtn();
        }
        else
        {
            SetCanNotCreateBtn();
        }
    }

    /// <summary>
    /// Does not recheck counts itself; it relies on the Y handler and on the button state set by
    /// RenderNeedElement.
    /// </summary>
    public void OnCreateButtonClick()
    {
        var battleEquipment = PickedEquipmentInfo.thisEquipment;
        foreach (var e in battleEquipment.createElementList)
        {
            var element = DataConvertBase<ElementDataManager>.Instance.GetElementByID(e.Key);
            MonoSingleton<DRAUserData>.Instance.BattleData.MinusElement(e.Key, e.Value);
        }
        
        var equipment = new IkuseiEquipmentList.SimpleEquipment(battleEquipment.EquipmentType);
        equipment.Set(battleEquipment);
        MonoSingleton<DRAUserData>.Instance.BattleData.AddEquipment(equipment);
        // Redraws with the reduced counts, which disables the button if another copy can no longer
        // be afforded.
        RenderNeedElement();
    }

    private void SetCanNotCreateBtn()
    {
        CreateBtn.interactable = false;
        CreateBtn.GetComponentInChildren<TextMeshProUGUI>().SetText("素材が足りません");
    }

    private void SetCreateBtn()
    {
        CreateBtn.interactable = true;
        CreateBtn.GetComponentInChildren<TextMeshProUGUI>().SetText("作成する");
    }
}
