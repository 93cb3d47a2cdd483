/*
 * Shows and edits one of four battle parties held in the shared user battle data. The page number
 * picks a party list, member slots are filled from it, and the focused slot drives a detail panel
 * of stats, skills and equipment. Buttons reorder members, auto-equip the highest-valued item of
 * each type, strip equipment, or open item, equipment and member modals. While a modal is open the
 * canvas and gamepad input are locked, and both are restored when the modal's promise resolves.
 * Edits go straight into the party dictionary and are saved only by GoToDraBattleMenu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using RSG;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DraBattlePartyPage : Page
{
    public GameObject MemberMsgGroup;
    public GameObject NoneMemberMsg;
    public TextMeshProUGUI TeamPage;
    /// <summary>
    /// One-based party page number, kept in 1..4 by OnChangePartyBtnClick; it starts at 0, so the
    /// +1 step on first activation lands on page 1.
    /// </summary>
    private int nowTeamPage;
    public SkillDialog skillDialog;
    /// <summary>
    /// Slot components in on-screen order; slot i shows entry i of the current party list, and
    /// slots past the list's count show as empty.
    /// </summary>
    public DraBattlePartyPageMemberInfo[] TeamMember;
    public CharacterInfoUI characterInfo;
    public Button[] skillButtons;
    public SimpleGamePadCatcher SGPC;
    public CanvasGroup mainCanvasGroup;

    [System.Serializable]
    public class SkillDialog
    {
        public GameObject obj;
        public Image background;
        public TextMeshProUGUI tmp;
        /// <summary>
        /// Anchored Y for the description text when the background is not flipped (skill indices 0
        /// to 3).
        /// </summary>
        public int SkillDescriptionYPos_1;
        /// <summary>
        /// Anchored Y for the description text when the background is flipped on X (skill indices
        /// above 3).
        /// </summary>
        public int SkillDescriptionYPos_2;
        /// <summary>
        /// One anchor per skill index; the dialog's local Y is copied from the anchor's anchored Y.
        /// </summary>
        public GameObject[] SkillDialogPosition;
        /// <summary>
        /// Counts shown descriptions, so CheckSkillDialogSwitch can tell whether a press opened a
        /// new description in the same frame.
        /// </summary>
        public int clickCnt;
    }

    /// <summary>
    /// Maps the one-based page to the zero-based enum: page 1 gives (PartyIndex)0, page 4 gives
    /// (PartyIndex)3.
    /// </summary>
    public DraIkuseiEnums.PartyIndex partyIndex => (DraIkuseiEnums.PartyIndex) (this.nowTeamPage - 1);
    /// <summary>
    /// True while the focused slot holds no member, so the member and equipment buttons do nothing.
    /// </summary>
    bool IsFocusOnEmptySlot => focusingCharacterIndex >= MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex].Count;
    /// <summary>
    /// Index into both TeamMember and the party list; it is set by UpdateCharacterInfo and
    /// OnChangeMemberSortClick and passed to the modals.
    /// </summary>
    public int focusingCharacterIndex { get; private set; }

    [System.Serializable]
    public class CharacterInfoUI
    {
        public Image CharacterImg;
        public TextMeshProUGUI Name;
        public TextMeshProUGUI CharacterTitle;
        public TextMeshProUGUI Lv;
        public TextMeshProUGUI LvText;
        public TextMeshProUGUI[] parameter;
        public SkillInfoUI[] skillInfoUI;
        public TextMeshProUGUI[] Equipment;

        [System.Serializable]
        public class SkillInfoUI
        {
            public TextMeshProUGUI SkillName;
            public TextMeshProUGUI SkillLv;
            public TextMeshProUGUI SkillValue;
        }
    }
    /// <summary>
    /// On first activation, +1 moves nowTeamPage from 0 to 1 and focuses slot 0; the cancel button
    /// is bound to save and leave.
    /// </summary>
    public override void OnActivatePage(PageOption opt)
    {
        AudioSystem.SwitchBgm("V3_BGM_076", true);
        OnChangePartyBtnClick(1);
        skillDialog.obj.SetActive(false);
        SGPC.Cancel_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_004");
            GoToDraBattleMenu();
        };
    }

    /// <summary>
    /// Saving before navigation is what keeps the edits made on this page. Turning off interaction
    /// blocks further presses during the fade.
    /// </summary>
    public void GoToDraBattleMenu()
    {
        MonoSingleton<DRAUserData>.Instance.BattleData.SavePartyData();
        mainCanvasGroup.interactable = false;
        Browser.GoTo("DraBattleMenu", new PageOption()
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void OnHavingItemBtnClick()
    {
        mainCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        // Input is restored only in the Then callback, so it comes back once the modal resolves.
        Browser.ShowModal("DraBattleItemModal", null).Then((object res) =>
        {
            mainCanvasGroup.interactable = true;
            SGPC.UnlockGamePadInput();
        });
    }
    /// <summary>
    /// index is the equipment slot to edit; the modal also gets the page and the focused slot
    /// component.
    /// </summary>
    public void OnEquipmentClick(int index)
    {
        if (IsFocusOnEmptySlot)
        {
            return;
        }
        mainCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        Browser.ShowModal("DraBattleEquipmentModal",new ModalOption()
        {
            Param = new DraBattlePartyEquipmentModalOption()
            {
                PartyIndex = (int)this.partyIndex,
                CharacterIndex = focusingCharacterIndex,
                EquipmentIndex = index,
                page = this,
                info = TeamMember[focusingCharacterIndex]
            }
        }).Then((object res) =>
        {
            mainCanvasGroup.interactable = true;
            SGPC.UnlockGamePadInput();
        });
    }

    /// <summary>
    /// No empty-slot guard here, so the member-select modal also opens for an empty slot.
    /// </summary>
    public void OnChangeMemberBtnClick()
    {
        mainCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        Browser.ShowModal("DraBattlePartyMemberSelectModal",new ModalOption()
        {
            Param = new DraBattlePartyMembetSelectModalOption()
            {
                PartyIndex = (int)this.partyIndex,
                CharacterIndex = focusingCharacterIndex,
                page = this,
                info = TeamMember[focusingCharacterIndex]
            }
        }).Then((object res) =>
        {
            mainCanvasGroup.interactable = true;
            SGPC.UnlockGamePadInput();
        });
    }

    /// <summary>
    /// Rebuilds the slots and detail panel from the current party data, keeping the focused slot
    /// index.
    /// </summary>
    public void RefreshPartyPage()
    {
        CheckPartyData();
        SetTeamMember();
        UpdateCharacterInfo(TeamMember[focusingCharacterIndex]);
    }

    /// <summary>
    /// Steps the page by movePage and wraps it: page 4 plus 1 gives 5, which becomes 1, and page 1
    /// minus 1 gives 0, which becomes 4. It then focuses slot 0 of the new party.
    /// </summary>
    public void OnChangePartyBtnClick(int movePage)
    {
        this.nowTeamPage += movePage;

        var teamCount = 4;

        if (nowTeamPage < 1)
        {
            nowTeamPage = teamCount;
        }
        else if (nowTeamPage > teamCount)
        {
            nowTeamPage = 1;
        }

        this.TeamPage.text = string.Format("パーティ{0}", this.nowTeamPage);
        CheckPartyData();
        SetTeamMember();
        UpdateCharacterInfo(TeamMember[0]);
    }

    /// <summary>
    /// Shows the member group when the party list has entries, and the no-member message when it is
    /// empty.
    /// </summary>
    private void CheckPartyData()
    {
        var hasData = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex].Count == 0 ? false : true;
        MemberMsgGroup.SetActive(hasData);
        NoneMemberMsg.SetActive(!hasData);
    }

    /// <summary>
    /// Fills each slot from the party list, or with null past its end. ReSetInfo also unpicks every
    /// slot, so callers must re-pick afterwards.
    /// </summary>
    private void SetTeamMember()
    {
        var teamData = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex];
        for (var i = 0; i < TeamMember.Length; i++ )
        {
            if (i >= teamData.Count)
            {
                TeamMember[i].ReSetInfo(null);
            }
            else
            {
                var character = teamData[i].CharacterInfo;
                var idString = character.SpriteId.PadLeft(3, '0');
                var dotTex = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(idString);
                TeamMember[i].ReSetInfo(character);
            }
        }
    }

    /// <summary>
    /// Finds info by reference among the slots, picks it, unpicks the rest, and makes its index the
    /// focus. If info matches no slot, every slot is unpicked and the focus stays as it was.
    /// </summary>
    public void UpdateCharacterInfo(DraBattlePartyPageMemberInfo info)
    {
        for (var i = 0; i < TeamMember.Length; i++)
        {
            if (TeamMember[i] != info)
            {
                TeamMember[i].UnPick();
            }
            else
            {
                TeamMember[i].Pick();
                var teamData = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex];
                focusingCharacterIndex = i;
                if (i >= teamData.Count)
                {
                    // Empty slot: the panels are filled from freshly constructed property, skill
                    // and equipment objects, the image, name, title and level are hidden or
                    // blanked, and all skill buttons are disabled.
                    SetProperty(new CharacterPropertyBase.CharacterBaseProperty());
                    SetSkill(new DraCharacterSkill.CharacterSkillPack());
                    SetEquipment(new IkuseiEquipmentList.EquipmenetPart());
                    characterInfo.CharacterImg.gameObject.SetActive(false);
                    characterInfo.Name.text = "";
                    characterInfo.CharacterTitle.text = "";
                    characterInfo.LvText.gameObject.SetActive(false);
                    characterInfo.Lv.text = "";
                    for (var j = 0; j < skillButtons.Length; j++)
                    {
                        skillButtons[j].interactable = false;
                    }
                }
                else
                {
                    characterInfo.CharacterImg.gameObject.SetActive(true);
                    characterInfo.CharacterImg.sprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(teamData[i].CharacterInfo.CardRarity, teamData[i].CharacterInfo.SpriteId.PadLeft(3, '0'));
                    characterInfo.Name.text = teamData[i].CharacterInfo.NameShort;
                    characterInfo.CharacterTitle.text = DataConvertBase<CommonTextManager>.Instance.GetCharacterInfo(teamData[i].CharacterInfo.Name);
                    // The level label and the stats panel both come from GetFullProperty(false).
                    var prop = teamData[i].GetFullProperty(false);
                    characterInfo.LvText.gameObject.SetActive(true);
                    characterInfo.Lv.text = prop.GetLv().ToString();
                    SetProperty(prop);
                    SetSkill(teamData[i].LearnedSkills);
                    SetEquipment(teamData[i].EquipmentInfo);
                    // The skill cap is looked up by the card rarity's integer value.
                    var limit = GameMainParameter.Instance.CharacterLearnSkillLimitByRarity[(int)teamData[i].CharacterInfo.CardRarity];

                    for(var j = 0; j<skillButtons.Length;j++)
                    {
                        // A button is enabled only below both the rarity cap and the learned-skill
                        // count; for example, a cap of 3 with 5 learned skills enables buttons 0
                        // to 2.
                        skillButtons[j].interactable = j < limit && j < teamData[i].LearnedSkills.LeranedSkills.Count;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the nine stats in a fixed order into parameter[0..8]: HP, CP, CP recovery, STR, VIT,
    /// INT, END, AGI, LCK.
    /// </summary>
    private void SetProperty(CharacterPropertyBase.CharacterBaseProperty fullProperty)
    {
        characterInfo.parameter[0].text = fullProperty.GetHp().ToString();
        characterInfo.parameter[1].text = fullProperty.GetCp().ToString();
        characterInfo.parameter[2].text = fullProperty.GetCpRecove().ToString();
        characterInfo.parameter[3].text = fullProperty.GetStr().ToString();
        characterInfo.parameter[4].text = fullProperty.GetVit().ToString();
        characterInfo.parameter[5].text = fullProperty.GetInt().ToString();
        characterInfo.parameter[6].text = fullProperty.GetEnd().ToString();
        characterInfo.parameter[7].text = fullProperty.GetAgi().ToString();
        characterInfo.parameter[8].text = fullProperty.GetLck().ToString();
    }

    /// <summary>
    /// Rows past the learned-skill count are hidden. Shown rows get a name and a value; the SkillLv
    /// text is not set here.
    /// </summary>
    private void SetSkill(DraCharacterSkill.CharacterSkillPack skillPack)
    {
        for (var i = 0; i < characterInfo.skillInfoUI.Length; i++)
        {
            if (i >= skillPack.LeranedSkills.Count)
            {
                characterInfo.skillInfoUI[i].SkillName.gameObject.SetActive(false);
                characterInfo.skillInfoUI[i].SkillLv.gameObject.SetActive(false);
                characterInfo.skillInfoUI[i].SkillValue.gameObject.SetActive(false);
            }
            else
            {
                characterInfo.skillInfoUI[i].SkillName.gameObject.SetActive(true);
                characterInfo.skillInfoUI[i].SkillLv.gameObject.SetActive(true);
                characterInfo.skillInfoUI[i].SkillValue.gameObject.SetActive(true);
                characterInfo.skillInfoUI[i].SkillName.text = skillPack.LeranedSkills[i].m_skillName;
                // The value is the last digit of the skill ID, with 0 read as 10: ID 1234 shows 4
                // and ID 1230 shows 10.
                var idLevel = skillPack.LeranedSkills[i].m_ID % 10;
                if (idLevel == 0)
                {
                    idLevel = 10;
                }
                characterInfo.skillInfoUI[i].SkillValue.text = idLevel.ToString();
            }
        }
    }

    /// <summary>
    /// Equipment labels in order: weapon, armor, headgear, shoes, accessory.
    /// </summary>
    private void SetEquipment(IkuseiEquipmentList.EquipmenetPart equipment)
    {
        characterInfo.Equipment[0].text = equipment.Weapon.m_EquipmentName;

        characterInfo.Equipment[1].text = equipment.Armor.m_EquipmentName;

        characterInfo.Equipment[2].text = equipment.HeadGear.m_EquipmentName;

        characterInfo.Equipment[3].text = equipment.Shoes.m_EquipmentName;

        characterInfo.Equipment[4].text = equipment.Accessory.m_EquipmentName;

    }

    /// <summary>
    /// Indexes the returned collection with a random int from 0 to Count-1; the int overload of
    /// Random.Range excludes its upper bound.
    /// </summary>
    private CharacterGrothTable.CharacterList GetRandomNPCImg()
    {
        var characterData = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        var randomEndNumber = Random.Range(0, characterData.Count);
        return characterData[randomEndNumber];
    }

    /// <summary>
    /// Swaps the focused member with the one offset places away, wrapping at both ends, and moves
    /// the focus with that character. The detail panel is left as it was, since it still shows the
    /// same character.
    /// </summary>
    public void OnChangeMemberSortClick(int offset)
    {
        if (IsFocusOnEmptySlot)
        {
            return;
        }
        
        var targetIndex = focusingCharacterIndex + offset;
        var maxCount = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex].Count - 1;

        // With 3 members (maxCount 2), focus 2 and offset +1 give 3, which wraps to 0; focus 0 and
        // offset -1 give -1, which wraps to 2.
        targetIndex = targetIndex > maxCount ? 0 :targetIndex < 0 ? maxCount : targetIndex;

        var targetParty = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex];
        var storeCharacter = targetParty[focusingCharacterIndex];
        targetParty[focusingCharacterIndex] = targetParty[targetIndex];
        targetParty[targetIndex] = storeCharacter;
        focusingCharacterIndex = targetIndex;

        SetTeamMember();
        // SetTeamMember unpicks every slot, so the moved slot must be picked again here.
        TeamMember[focusingCharacterIndex].Pick();
    }

    /// <summary>
    /// For equipment types 1 to 5, takes the bag item with the highest GetCompareValue; ties keep
    /// the earlier item. The character's whole equipment set is then replaced, so types with no
    /// item in the bag end up empty.
    /// </summary>
    public void OnBestEquipmentBtnClick()
    {
        if (IsFocusOnEmptySlot)
        {
            return;
        }
        IkuseiEquipmentList.EquipmenetPart bestPart = new IkuseiEquipmentList.EquipmenetPart();
        for (var equipmentType = 1; equipmentType < 6; equipmentType++)
        {
            var targetEquipment = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(i => (int)i.EquipmentType == equipmentType).ToList();
            
            if(targetEquipment.Count != 0)
            {
                var bestItemIndex = 0;
                // Linear scan; the current best is looked up again on each step by its ID.
                for (var i = 1; i < targetEquipment.Count; i++)
                {
                    var curBestItem = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByID(targetEquipment[bestItemIndex].m_ID);
                    var curEquipValue = GetCompareValue(curBestItem);

                    var comparedEquipment = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByID(targetEquipment[i].m_ID);
                    var comparedEquipValue = GetCompareValue(comparedEquipment);

                    if (comparedEquipValue > curEquipValue)
                    {
                        bestItemIndex = i;
                    }
                }
                var bestItem = targetEquipment[bestItemIndex];
                bestPart.SetEquipment(bestItem);
            }
        }
        // Written straight into the shared party data; it is persisted only when the page is left
        // through GoToDraBattleMenu.
        MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex][focusingCharacterIndex].EquipmentInfo = bestPart;
        UpdateCharacterInfo(TeamMember[focusingCharacterIndex]);
    }

    /// <summary>
    /// Each of the five known equipment types scores by its property's equipment value; any other
    /// type scores 0.
    /// </summary>
    private float GetCompareValue(BattleEquipmentList equipmentList)
    {
        switch (equipmentList.EquipmentType)
        {
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES:
                return equipmentList.property.GetEquipmentValue();
        }
        return 0;
    }

    /// <summary>
    /// Replaces the focused character's equipment with a fresh, empty set and redraws the page.
    /// </summary>
    public void OnReleaseAllEquipmentBtnClick()
    {
        if (IsFocusOnEmptySlot)
        {
            return;
        }
        MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex][focusingCharacterIndex].EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
        RefreshPartyPage();
    }

    /// <summary>
    /// The lookup indexes the party list with the focused slot, so it depends on the skill buttons
    /// being disabled for empty slots. Literal backslash-n sequences in the description become real
    /// line breaks.
    /// </summary>
    public void OnSkillClick(int skillCount)
    {
        var dictionary = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[partyIndex][focusingCharacterIndex].LearnedSkills.LeranedSkills;
        if (skillCount < dictionary.Count)
        {
            skillDialog.obj.SetActive(true);
            var showUpMessage = dictionary[skillCount].GetSkillDescription().Replace("\\n","\n");
            skillDialog.tmp.text = showUpMessage;
            // Skills from index 4 onward flip the background 180 degrees on X and use the second
            // text offset.
            if (skillCount > 3)
            {
                skillDialog.background.rectTransform.SetlocalRotationX(180);
                skillDialog.tmp.rectTransform.SetAnchoredPositionY(skillDialog.SkillDescriptionYPos_2);
            }
            else
            {
                skillDialog.background.rectTransform.SetlocalRotationX(0);
                skillDialog.tmp.rectTransform.SetAnchoredPositionY(skillDialog.SkillDescriptionYPos_1);
            }
            skillDialog.obj.transform.SetLocalPositonY(skillDialog.SkillDialogPosition[skillCount].GetComponent<RectTransform>().anchoredPosition.y);
            skillDialog.clickCnt++;
        }
    }

    /// <summary>
    /// While the dialog is visible, a touch or a held left mouse button starts the close check,
    /// with at most one check running at a time.
    /// </summary>
    private void FixedUpdate()
    {
        if (skillDialog.obj.activeSelf)
        {
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                if (!SkillDialogChecking)
                {
                    StartCoroutine(CheckSkillDialogSwitch(skillDialog.clickCnt));
                }
            }
        }
    }
    private bool SkillDialogChecking = false;
    /// <summary>
    /// Captures clickCnt at the press, then waits for the end of the frame. If a skill click in
    /// that frame raised the count, the dialog stays open with the new text; otherwise the press
    /// closes it. The flag is cleared at the end so the next press can start a new check.
    /// </summary>
    private IEnumerator CheckSkillDialogSwitch(int oriClickCount)
    {
        SkillDialogChecking = true;
        yield return new WaitForEndOfFrame();
        if (oriClickCount == skillDialog.clickCnt)
        {
            skillDialog.obj.SetActive(false);
        }
        SkillDialogChecking = false;
    }
}
