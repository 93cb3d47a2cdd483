/*
 * Fills a read-only status sheet for the character being trained: name, icon, level, stats,
 * fragment counts, weapon and armor, and learned-skill slots. An IsGameEnd flag in the modal
 * option chooses between the normal view, which has a back button and gamepad cancel, and an
 * end-of-training view. In that view EndIkusei asks for confirmation and BackToTitle saves, clears
 * the training data, loads an empty scene and goes to the title page. Closing follows the same
 * two-step pattern as the other modals: PlayClose starts the end animation, guarded by
 * isPlayingEnd, and DoClose closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterStatusModal : Modal
{
    [SerializeField]
    public TextMeshProUGUI CharacterName;
    [SerializeField]
    public TextMeshProUGUI CharacterType;
    [SerializeField]
    public Image CharacterIcon;
    [SerializeField]
    public TextMeshProUGUI CharacterLv;
    
    [SerializeField]
    public TextMeshProUGUI CharacterHp;
    [SerializeField]
    public TextMeshProUGUI CharacterCpStart;
    [SerializeField]
    public TextMeshProUGUI CharacterCpRecover;
    [SerializeField]
    public TextMeshProUGUI CharacterStr;
    [SerializeField]
    public TextMeshProUGUI CharacterVit;
    [SerializeField]
    public TextMeshProUGUI CharacterInt;
    [SerializeField]
    public TextMeshProUGUI CharacterEnt;
    [SerializeField]
    public TextMeshProUGUI CharacterAgi;
    [SerializeField]
    public TextMeshProUGUI CharacterLck;

    [SerializeField]
    public TextMeshProUGUI SkillSprotsCount;
    [SerializeField]
    public TextMeshProUGUI SkillIntelligenceCount;
    [SerializeField]
    public TextMeshProUGUI SkillVarietyCount;

    [SerializeField]
    public TextMeshProUGUI WeaponSlot;
    [SerializeField]
    public TextMeshProUGUI ArmSlot;

    [SerializeField]
    public List<Image> AccessorySlots;
    [SerializeField]
    public List<Image> JinkiSlots;

    [SerializeField]
    public Button backButton;

    [SerializeField]
    public GameObject GameEndContainer;
    
    [SerializeField]
    public Button goSkillButton;
    /// <summary>
    /// Set from the option on each activation; it also decides which button gets the gamepad
    /// default.
    /// </summary>
    public bool isGameEnd;

    /// <summary>
    /// UI slots in display order, matched by index against the character's learned-skill list.
    /// </summary>
    public List<SkillSlot> LearnedSkills = new List<SkillSlot>();

    public SimpleAnimplayer SAplayer;
    /// <summary>
    /// Guards PlayClose against running twice; this class never sets it back to false.
    /// </summary>
    public bool isPlayingEnd = false;

    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        base.OnActivateWidget(Option);
        ModalResult = false;
        // Read by the "IsGameEnd" key from the modal option.
        isGameEnd = Option.GetBoolParam("IsGameEnd");
        // In the end-of-training view no cancel action is assigned, so cancel does not close the
        // modal.
        if(isGameEnd)
        {
            backButton.gameObject.SetActive(false);
            GameEndContainer.SetActive(true);
            SGPC.BindDefaultButtonAndAutoSelect(goSkillButton, waitTime:0.65f);
        }
        else
        {
            SGPC.BindDefaultButtonAndAutoSelect(backButton, waitTime:0.65f);
            SGPC.Cancel_ButtonDownAction = () =>
            {
                AudioSystem.PlaySe("V3_SE_004");
                SGPC.LockGamePadInputAndClearSelect();
                PlayClose();
            };
        }

        // Applies the flag in both branches, so the end container is hidden in the normal view.
        GameEndContainer.SetActive(isGameEnd);

        CharacterGrothTable.CharacterList itemInfo = DRAUserData.Instance.IkuseiData.CharacterInfo;
        var property = DRAUserData.Instance.IkuseiData.GetFullProperty(true);

        CharacterName.text = CommonTextManager.Instance.GetCharacterName(itemInfo.Name);
        CharacterType.text = CommonTextManager.Instance.GetCharacterInfo(itemInfo.Name);
        // The icon always uses the N-rarity card art, whatever the character's rarity; the id is
        // zero-padded to three characters as elsewhere.
        CharacterIcon.sprite = CharacterDataManager.Instance.GetCharacterByRareAndId(DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, itemInfo.SpriteId.PadLeft(3, '0'));

        // Produces the localized level label, a colon and the number, for example "Level:5".
        CharacterLv.text = string.Format("{0}:{1}", CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "level"), property.GetLv());

        CharacterHp.text = property.GetHp().ToString();
        CharacterCpStart.text = property.GetCp().ToString();
        CharacterCpRecover.text = property.GetCpRecove().ToString();
        CharacterStr.text = property.GetStr().ToString();
        CharacterVit.text = property.GetVit().ToString();
        CharacterInt.text = property.GetInt().ToString();
        CharacterEnt.text = property.GetEnd().ToString();
        CharacterAgi.text = property.GetAgi().ToString();
        CharacterLck.text = property.GetLck().ToString();
        
        // Each fragment count is prefixed with "X", giving text such as "X3".
        SkillSprotsCount.text = string.Format("X{0}", DRACoinManager.Instance.GetDataByEnum_S(FragmentType.Red));
        SkillIntelligenceCount.text = string.Format("X{0}", DRACoinManager.Instance.GetDataByEnum_S(FragmentType.Blue));
        SkillVarietyCount.text = string.Format("X{0}", DRACoinManager.Instance.GetDataByEnum_S(FragmentType.Green));

        // An m_ID of -1 means the slot is empty and shows the localized no-equip text; any other
        // id shows the equip label followed by the item name.
        if(DRAUserData.Instance.IkuseiData.EquipmentInfo.Weapon.m_ID != -1)
        {
            WeaponSlot.text = string.Format("{0} {1}",
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "equip"),
                DRAUserData.Instance.IkuseiData.EquipmentInfo.Weapon.m_EquipmentName);
        }
        else
        {
            WeaponSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_equip");
        }
        if(DRAUserData.Instance.IkuseiData.EquipmentInfo.Armor.m_ID != -1)
        {
            ArmSlot.text = string.Format("{0} {1}",
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "equip"),
                DRAUserData.Instance.IkuseiData.EquipmentInfo.Armor.m_EquipmentName);
        }
        else
        {
            ArmSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_equip");
        }

        //更新技能資訊
        var skills = DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills;
        
        // The number of usable skill slots comes from a per-rarity table indexed by the rarity
        // enum's integer value.
        var limit = GameMainParameter.Instance.CharacterLearnSkillLimitByRarity[(int)DRAUserData.Instance.IkuseiData.CharacterInfo.CardRarity];
        // For example, with a limit of 3, two learned skills and five slots: slots 0 and 1 show
        // skills, slot 2 is unlocked but its text is not written, and slots 3 and 4 are locked
        // with the no-skill text.
        for(int i = 0; i < LearnedSkills.Count; ++i)
        {
            if(i >= limit)
            {
                LearnedSkills[i].LockBackground.enabled = true;
                LearnedSkills[i].Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_skill");
                LearnedSkills[i].Lv.text = "";
            }
            else
            {
                if(i < skills.Count)
                {
                    LearnedSkills[i].Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, skills[i].m_skillName);
                    // The level shown is the part of the skill id after its last underscore, so an
                    // id ending in "_3" shows "3"; an id with no underscore is shown whole.
                    LearnedSkills[i].Lv.text = skills[i].m_SkillID.ToString().Split('_').Last();
                }
                // This is reached for every slot below the limit, whether or not a skill fills it.
                LearnedSkills[i].LockBackground.enabled = false;
            }
            

        }
        

        for(int i = 0; i < JinkiSlots.Count; ++i)
        {
            // Copying i gives each closure its own index; the for-loop variable is shared, so
            // capturing it directly would pass the final count to every button.
            int tempId = i;
            JinkiSlots[i].GetComponent<Button>().onClick.AddListener(() => { OpenJinkiChange(tempId); });
        }
    }

    /// <summary>
    /// 裝備變更(沒有做)
    /// </summary>
    public void OpenEquipmentChange()
    {

    }

    /// <summary>
    /// 錦貨變更(沒有做)
    /// </summary>
    /// <param name="slotIndex">孔位</param>
    public void OpenJinkiChange(int slotIndex)
    {

    }

    /// <summary>
    /// Input is locked while the skill modal is open and unlocked when that modal's promise
    /// resolves.
    /// </summary>
    public void CharacterSkill()
    {
        SGPC.LockGamePadInput();
        Browser.ShowModal("CharacterSkillModal").Then(_ =>
        {
            SGPC.UnlockGamePadInput();
        });
    }

    /// <summary>
    /// 結束錦成
    /// </summary>
    public void EndIkusei()
    {
        // Locks input and opens a full-screen confirmation dialog.
        SGPC.LockGamePadInputAndClearSelect();
        
        var op = new YesNoDialogueOption();
        op.yesNoWindowType =  YesNoWindowType.Square;
        op.UesSizeMockup = YesNoSzieType.X800_Y360;

        op.UseFullScreenButton = true;
        
        op.Message = string.Format("キャラ育成が終わりました！");
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption
        {
            Param = op
        }).Then((res) =>
        {
            // The dialog result is not read, so any way the dialog closes leads to BackToTitle.
            StartCoroutine(BackToTitle());

        });
    }

    /// <summary>
    /// Runs as a coroutine so it can wait for the scene load across frames.
    /// </summary>
    private IEnumerator BackToTitle()
    {
        // 先換裝後刪除避免無法裝備
        DRAUserData.Instance.IkuseiData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
        DRAUserData.Instance.IkuseiData.CardLog.ClearAllEffectTime();
        // The save comes after the equipment reset and the effect-time clear, so the stored data
        // includes both; the training data is cleared only after it is saved.
        DRAUserData.Instance.IkuseiData.DoSave(false);
        UsamiManager.Instance.ReadIkuseiUsamiRecord();
        DRAUserData.Instance.ClearIkuseiData();
        string emptySceneName = "EmptyScene";
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(emptySceneName);
        // Yields one frame at a time until the empty scene has finished loading.
        while(!asyncLoad.isDone)
        {
            yield return null;
        }
        // Close 前先返回標題
        Browser.GoTo("DraTitle",new PageOption{Fade = true, ClearHistory = true});
        Close(null);        
    }

    public void PlayClose()
    {
        // A second call during the end animation returns here without restarting it.
        if(isPlayingEnd)
        {
            return;
        }
        isPlayingEnd = true;
        SAplayer.PlayRandomAnimOnEnd();
    }

    public void DoClose()
    {
        Close(null);
    }

    /// <summary>
    /// Because a list indexer returns a copy of the struct, code can change the referenced
    /// components, such as Name.text, but it cannot assign a struct field through LearnedSkills[i].
    /// </summary>
    [Serializable]
    public struct SkillSlot
    {
        public TextMeshProUGUI Name;
        public TextMeshProUGUI Lv;
        public Image LockBackground;
    }

}
