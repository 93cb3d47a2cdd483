/*
 * Runs the battle menu: it lists tower and arena battles by tab, shows the selected party and
 * launches battles. Rows are DraBattleMenuInfoObj instances that carry a BtnID string. Clicking a
 * row calls back into ClickInfoBtn, which either drills from a level group into its battles
 * through LoadLevelInfo or opens the confirm modal through GoToBattle. nowTeamPage, cycled between
 * 1 and 4 by ChangeTeam, picks the party used for the summary, for the OK button's state and for
 * the battle's allies. When the confirm modal returns true, the battle modal opens, and when that
 * finishes the page returns to DraMenu.
 */
using System;
using RSG;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class DraBattleMenu:Page
{
    public Color[] SelectTextColors;
    public Sprite[] SelectSprite;
    public Button[] Tabs;
    public TextMeshProUGUI[] TabTexts;
    public PoolBehaviour infoObj;

    public TextMeshProUGUI TeamPage;
    public TextMeshProUGUI BattleValue;
    public RawImage[] TeamMember;

    public Scrollbar ViewScrollbar;

    /// <summary>
    /// One-based party page. It starts at 0, so the ChangeTeam(1) in OnActivatePage brings it to 1,
    /// and party lookups subtract 1 to get the PartyIndex.
    /// </summary>
    private int nowTeamPage; 

    public SimpleGamePadCatcher SGPC;

    public int currentSelectParts;
    
    public override void OnActivatePage(PageOption opt)
    {
        AudioSystem.SwitchBgm("V3_BGM_074", true);
        // Loads stored battle data before the tabs and the party summary read it.
        MonoSingleton<DRAUserData>.Instance.BattleData.LoadAllData();
        ClickTab(1);
        ChangeTeam(1);
        
        SGPC.BindDefaultButtonAndAutoSelect(Tabs[0], 0.65f);
        SGPC.LS_ButtonAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_001");
            ChangeTeam(-1);
        };

        SGPC.RS_ButtonAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_001");
            ChangeTeam(1);
        };
        
    }

    public void GoToDraMenu()
    {
        Browser.GoTo("DraMenu", new PageOption(){Fade = true,ClearHistory = true});
    }
    
    /// <summary>
    /// tabIndex is one-based: button i is selected when tabIndex equals i + 1, so ClickTab(1)
    /// selects the first button.
    /// </summary>
    public void ClickTab(int tabIndex)
    {
        for (int i = 0; i < Tabs.Length; i++)
        {
            bool selectStat = false;
            if (tabIndex == i+1)
            {
                selectStat = true;
            }
            // false and true become 0 and 1, which index both SelectSprite and SelectTextColors,
            // so each array needs two entries with the unselected one first.
            int numberIndex = Convert.ToInt32(selectStat);
            Tabs[i].image.sprite = SelectSprite[numberIndex];
            if (selectStat)
            {
                Tabs[i].rectTransform().sizeDelta = new Vector2(516.5f,121.4f);
            }
            else
            {
                Tabs[i].rectTransform().sizeDelta = new Vector2(415.3f, 116.1f);
            }
            TabTexts[i].color = SelectTextColors[numberIndex];
        }
        
        LoadTabInfo(tabIndex);
        // Resets the list scroll after the rows are rebuilt.
        ViewScrollbar.value = 0;
    }

    private void LoadTabInfo(int TabIndex)
    {
        infoObj.DestroyAll();
        var tabData = DataConvertBase<MissionDataManager>.Instance.GetLevelTab(TabIndex);
        // Keeps only the text before the first '.', so "A.B" shows "A"; a name without '.' is kept
        // whole.
        string tabName = tabData.tab_Name.Split('.')[0];

        List<MissionTable.LevelGroupNameList> levelGroups = DataConvertBase<MissionDataManager>.Instance.GetLevelGroupNameList();
        for (int i = 0; i < levelGroups.Count; i++)
        {
            // Builds one row for each level group of this tab. Its BtnID uses the
            // "hierarchy_group_id" prefix, so ClickInfoBtn drills down into the group.
            if (levelGroups[i].tab_Id == tabData.tab_Id)
            {
                var obj = infoObj.Create().GetComponent<DraBattleMenuInfoObj>();
                string levelName = levelGroups[i].hierarchy_Group_Name;
                obj.SetTabInfo(tabName,levelName);
                // Group rows hide the mission-complete mark and the clear mark.
                obj.SetMissionComplete(false);
                obj.SetClear(false);
                obj.BtnID = $"hierarchy_group_id {levelGroups[i].hierarchy_Group_Id}";
            }
        }
    }

    /// <summary>
    /// BtnID has the form "&lt;prefix&gt; &lt;number&gt;". The "hierarchy_group_id" prefix opens
    /// the group's battle list, and every other prefix, such as the "hierarchy_id" set by
    /// LoadLevelInfo, opens a battle. int.Parse throws on a non-numeric second part.
    /// </summary>
    public void ClickInfoBtn(string BtnID)
    {
        Debug.Log("Load btn info "+BtnID);
        var info = BtnID.Split(' ');
        if (info.Length!=2)
        {
            Debug.LogWarning("Error id : " + BtnID);
        }
        int ID = int.Parse(info[1]);
        
        if (info[0] == "hierarchy_group_id")
        {
            LoadLevelInfo(ID);
        }
        else
        {
            GoToBattle(ID);
        }
    }

    private void LoadLevelInfo(int hierarchy_group_id)
    {
        infoObj.DestroyAll();
        // Rows are the battles whose group ID matches, in the data's order.
        List<MissionTable.BattleNameList> battleNamelist = DataConvertBase<MissionDataManager>.Instance.GetBattleNameDictionary().Where(i => i.hierarchy_Group_Id == hierarchy_group_id).ToList();
        for (int i = 0; i < battleNamelist.Count; i++)
        {
            var obj = infoObj.Create().GetComponent<DraBattleMenuInfoObj>();
            if (hierarchy_group_id < 41) // chapter level - info
            {
                SetLevelInfo(obj,battleNamelist[i]);
            } 
            else // tougi level info
            {
                SetTougiInfo(obj,battleNamelist[i]);
            }
            // Battle rows carry the "hierarchy_id" prefix, so clicking them reaches GoToBattle.
            obj.BtnID = $"hierarchy_id {battleNamelist[i].hierarchy_ID}";
        }
        ViewScrollbar.value = 0;
    }

    private void SetLevelInfo(DraBattleMenuInfoObj info,MissionTable.BattleNameList battleNameList)
    {
        // Per-mission clear flags for this battle, which the row shows as stars.
        List<bool> missionRecords = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(battleNameList.hierarchy_ID);
        List<Sprite> bossSpriteList = new List<Sprite>();
        string missionLevelName = battleNameList.battle_Name;
        // Takes at most three monster icons, and fewer if the battle lists fewer.
        for (int i = 0; i < 3; i++)
        {
            if (i < battleNameList.monsterIcon.Count)
            {
                // Sprite IDs are zero-padded to three digits, so icon 7 gives "007"; longer
                // numbers stay unchanged.
                string bossSpriteID = battleNameList.monsterIcon[i].ToString().PadLeft(3, '0');
                Sprite bossSprite = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(bossSpriteID);
                bossSpriteList.Add(bossSprite);
            }
        }

        info.SetLevelInfo(missionLevelName,bossSpriteList,missionRecords);
    }

    private void SetTougiInfo(DraBattleMenuInfoObj info,MissionTable.BattleNameList battleNameList)
    {
        string battleName = battleNameList.battle_Name;
        // Uses only the first monster icon, so monsterIcon must not be empty here.
        string bossSpriteId = battleNameList.monsterIcon[0].ToString().PadLeft(3, '0');
        Sprite bossSprite = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(bossSpriteId);
        int highScore = UnityEngine.Random.Range(0, 10) > 5 ? UnityEngine.Random.Range(1000, 9999999) : 0;
        info.SetTougiInfo(battleName,bossSprite,highScore);
    }

    private void GoToBattle(int hierarchy_id)
    {
        MissionTable.BattleNameList battleList = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);
        BattleConfirmModalOption param = new BattleConfirmModalOption();
        
        // OK is enabled only when the shown party has at least one member; otherwise param keeps
        // its default.
        if (MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex)(nowTeamPage-1)].Count > 0)
        {
            param.OKBtnCouldClick = true;
        }
        param.LevelName = battleList.battle_Name;
        
        // The same group threshold as in LoadLevelInfo chooses the modal type and its contents.
        if (battleList.hierarchy_Group_Id < 41) // chapter level
        {
            SetMissionData(ref param,hierarchy_id);
        }
        else // tougi level
        {
            SetTeamRecordMessage(ref param);
        }
        
        AudioSystem.SwitchBgm("V3_BGM_075", true);
        
        // The modal resolves true on confirm; false restores the menu music that OnActivatePage
        // starts.
        Browser.ShowModal<bool>("DraBattleConfirmModal", new ModalOption() {Param = param}).Then((res) =>
        {
            if (res)
            {
                BattleData data = new BattleData();
                data.BattleScene = null;
                data.BattleWaveEnemyDatas = DataConvertBase<MissionDataManager>.Instance.GetBattleEnemyListByHierarchyID(hierarchy_id);
                // The enemies set up first are those stored under key 1 of the wave collection.
                data.EnemyDatas = data.BattleWaveEnemyDatas[1];
                data.hierarchyID = hierarchy_id;
                
                
                // Each stage mission goes with its stored clear flag, for tower and arena alike.
                for (int i = 0; i < battleList.missionList.Count; i++)
                {
                    // The record list must have at least as many entries as missionList, or the
                    // index throws.
                    data.MissionDatas.Add(battleList.missionList[i],MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(hierarchy_id)[i]);
                }
                int partyPage = nowTeamPage - 1;
                // Allies are the party currently shown, found by the same page-minus-one mapping.
                data.BattleAllieDatas = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex)partyPage];
                var battlePromise = Browser.ShowModal("BattleModal", new ModalOption()
                {
                    Param = data
                });
                // Whatever the result, finishing the battle modal opens DraMenu without a fade.
                battlePromise.Then((result) =>
                {
                    Browser.GoTo("DraMenu", new PageOption()
                    {
                        Fade = false,
                        ClearHistory = true
                    });
                    AudioSystem.SwitchBgm("V3_BGM_066", true);
                });
                // Runs right after the battle modal opens, not after it closes.
                AudioSystem.SwitchBgm("V3_BGM_079", true);
            }
            else
            {
                Debug.Log("No Battle Modal");
                AudioSystem.SwitchBgm("V3_BGM_074", true);
            }
        });
    }

    /// <summary>
    /// Fills the chapter-style modal with three mission lines and then the names of the elements
    /// enemies can drop. Both the record list and missionList must hold at least three entries.
    /// </summary>
    private void SetMissionData(ref BattleConfirmModalOption param,int hierarchy_id)
    {
        MissionTable.BattleNameList battleList = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);
        param.confirmModalType = ConfirmModalType.Tower;
        param.missionData = new LevelMissionData();
        param.missionData.missionMessages = new List<MissionMessage>();
        param.missionData.itemMessages = new List<string>();
                
        for (int i = 0; i < 3; i++)
        {
            param.missionData.missionMessages.Add(new MissionMessage() {clear = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(hierarchy_id)[i],missionText = battleList.missionList[i].mission_Description,rewardCount = UnityEngine.Random.Range(0,5)});
        }

        var battleEnemyList = DataConvertBase<MissionDataManager>.Instance.GetBattleEnemyListByHierarchyID(hierarchy_id);
        List<string> elementNames = new List<string>();
        // Collects each distinct element name that any enemy in any wave can drop, in first-seen
        // order. Contains skips repeats, so two enemies dropping the same element add its name
        // once.
        foreach (var wave in battleEnemyList)
        {
            for (var index = 0; index < wave.Value.Count; index++)
            {
                var enemy = wave.Value[index];
                foreach (var elementForm in enemy.ElementFallenRateDictionary)
                {
                    string elementName = DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementForm.Key).element_Name;
                    if (!elementNames.Contains(elementName))
                    {
                        elementNames.Add(elementName);
                    }
                }
            }
        }
        param.missionData.itemMessages = elementNames;
    }

    private void SetTeamRecordMessage(ref BattleConfirmModalOption param)
    {
        // Fills the arena-style modal with team records.
        param.confirmModalType = ConfirmModalType.Tougi;
        param.tougiTeamRecord = new List<TeamRecordMessage>();
        List<TeamRecordMessage> tougiTeamRecord = new List<TeamRecordMessage>();
        
        for (int i = 0; i < 20; i++)
        {
            List<Texture> teamMemberTexture = new List<Texture>();
            for (int j = 0; j < 4; j++)
            {
                string textureId = GetRandomCharacter().SpriteId.PadLeft(3,'0');
                Texture2D texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(textureId);
                teamMemberTexture.Add(texture);
            }
            tougiTeamRecord.Add(new TeamRecordMessage() {teamMemberTexture = teamMemberTexture,hightScore = UnityEngine.Random.Range(100000,99999999),battleValue = UnityEngine.Random.Range(1000,999999)});
        }

        // Records reach the modal sorted by score, highest first.
        param.tougiTeamRecord = tougiTeamRecord.OrderByDescending(c => c.hightScore).ToList();
    }

    public void OnClickGroupUpTeam()
    {
        Browser.GoTo("DraBattlePartyPage", new PageOption()
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void OnClickCreate()
    {
        Browser.GoTo("DraBattleCreatePage", new PageOption()
        {
            Fade = true,
            ClearHistory = true
        });
    }

    /// <summary>
    /// Moves the page by movePage and wraps it within 1 to 4. From 1, a step of -1 gives 0, which
    /// wraps to 4; from 4, a step of +1 gives 5, which wraps to 1. A larger step also lands on an
    /// end, so -2 from 1 gives 4. The page label, battle value and member icons are then refreshed.
    /// </summary>
    public void ChangeTeam(int movePage)
    {
        nowTeamPage += movePage;
        int maxPage = 4;
        if (nowTeamPage < 1)
        {
            nowTeamPage = maxPage;
        }
        else if (nowTeamPage > maxPage)
        {
            nowTeamPage = 1;
        }
        
        Debug.Log($"パーティ　ページ{nowTeamPage}を表示する。");
        TeamPage.text = $"パーティ{nowTeamPage}";

        int teamBattleValue = GetTeamBattleValue();
        string teamValueMessage = $"戦闘力：{teamBattleValue}";
        BattleValue.text = teamValueMessage;
        SetTeamMember();
    }

    /// <summary>
    /// Sums seven stats from each member's full property, so a member with every stat at 10 adds 70
    /// and an empty party yields 0. The dictionary indexer throws if the party key is absent.
    /// </summary>
    private int GetTeamBattleValue()
    {
        int partyIndex = nowTeamPage - 1;
        List<DRAUserData.CharacterIkuseiData> characterDatas = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex)partyIndex];

        int battleValue = 0;
        
        for (int i = 0; i < characterDatas.Count; i++)
        {
            var fullProperty = characterDatas[i].GetFullProperty(false);
            battleValue += fullProperty.GetHp() + fullProperty.GetStr() + fullProperty.GetVit() + fullProperty.GetInt() +
                           fullProperty.GetEnd() + fullProperty.GetAgi() + fullProperty.GetLck();
        }
        
        return battleValue;
    }

    /// <summary>
    /// Fills the four icon slots in party order; slots past the member count lose their texture and
    /// become fully transparent.
    /// </summary>
    private void SetTeamMember()
    {
        int partyIndex = nowTeamPage - 1;
        List<DRAUserData.CharacterIkuseiData> characterDatas = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex)partyIndex];
        for (int i = 0; i < 4; i++)
        {
            if (i >= characterDatas.Count)
            {
                TeamMember[i].texture = null;
                TeamMember[i].SetAlpha(0);
                continue;
            }
            string textureId = characterDatas[i].CharacterInfo.SpriteId.PadLeft(3, '0');
            Texture2D texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(textureId);
            TeamMember[i].texture = texture;
            TeamMember[i].SetAlpha(1);
        }
    }

    private void CreateRandomParty()
    {
        var battleData = MonoSingleton<DRAUserData>.Instance.BattleData;
        for (int j = 0; j < 4; j++)
        {
            if (battleData.PartyCharacterBattleDataDictionary.ContainsKey((DraIkuseiEnums.PartyIndex) j) &&
                battleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex) j].Count !=0)
            {
                Debug.Log($"party {j} count : {battleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex) j].Count}");
                continue;
            }
            List<DRAUserData.CharacterIkuseiData> characterDatas = new List<DRAUserData.CharacterIkuseiData>();
            for (int i = 0; i < 4; i++)
            {
                DRAUserData.CharacterIkuseiData characterData = new DRAUserData.CharacterIkuseiData();
                var character = GetRandomCharacter();
                int random_rank_num = UnityEngine.Random.Range(0,4);
                characterData.SetIkuseiCharacter(character.m_ID, (DraIkuseiEnums.CardRarity) random_rank_num);
                
                SetRandomSkill(characterData);
                SetRandomEquipment(characterData);
                
                characterDatas.Add(characterData);
            }
            battleData.SetParty((DraIkuseiEnums.PartyIndex) j,characterDatas);
        }
    }

    private void SetRandomSkill(DRAUserData.CharacterIkuseiData characterData)
    {
        characterData.LearnedSkills = new DraCharacterSkill.CharacterSkillPack();
        List<DraCharacterSkill.SkillNamePack> skillNames = new List<DraCharacterSkill.SkillNamePack>();
        int skillCount = UnityEngine.Random.Range(1, 6);
        for (int j = 0; j < skillCount; j++)
        {
            DraCharacterSkill.SkillNamePack skillNamePack = new DraCharacterSkill.SkillNamePack();
            DraCharacterSkill.CharacterSkillBase characterSkillBase = new DraCharacterSkill.CharacterSkillBase();

            List<DraIkuseiEnums.SkillId> skillList = DataConvertBase<SkillDataManager>.Instance.GetActiveSkillIDList();
            DraIkuseiEnums.SkillId skillId = skillList[UnityEngine.Random.Range(0, skillList.Count)];
            DraCharacterSkill.CharacterSkillBase baseData = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillId);
            while (baseData.m_PlayerEnable != 1)
            {
                skillId = skillList[UnityEngine.Random.Range(0, skillList.Count)];
                baseData = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillId);
            }
            
            characterSkillBase.Set(baseData);
            skillNamePack.Set(characterSkillBase);
            skillNames.Add(skillNamePack);
        }
        characterData.LearnedSkills.SetNewLeranedSkills(skillNames);
    }

    private void SetRandomEquipment(DRAUserData.CharacterIkuseiData characterData)
    {
        characterData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
        var battleData = MonoSingleton<DRAUserData>.Instance.BattleData;
        // Tries each slot from WEAPON to ACCESSORY, each with a 50% chance (6 to 10 of 1
        // to 10), taking a random bag item of that type.
        for (int j = (int) DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON; j < (int) DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR + 3; j++)
        {
            if (UnityEngine.Random.Range(1, 11) > 5 )
            {
                var eqList = battleData.EquipmentBag.Where(i => (int) i.EquipmentType == j).ToList();
                if (eqList.Count != 0)
                {
                    int randomIndex = UnityEngine.Random.Range(0, eqList.Count);
                    var e = eqList[randomIndex];
                    characterData.EquipmentInfo.SetEquipment(e);
                }
            }
        }
    }

    private CharacterGrothTable.CharacterList GetRandomCharacter()
    {
        var characterInfo = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        int random_index = UnityEngine.Random.Range(0,characterInfo.Count);
        return characterInfo[random_index];
    }

    private EnemyTable.EnemyList GetRandomEnemy()
    {
        var enemyInfo = DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary();
        int random_index = UnityEngine.Random.Range(0,enemyInfo.Count);
        return enemyInfo[random_index];
    }

    /// <summary>
    /// Polled every frame: the right shoulder moves one party forward and the left one party back.
    /// The right shoulder wins when both are reported.
    /// </summary>
    public void Update()
    {
        if (MyGamePad.HostPadState.RightShoulder)
        {
            ChangeTeam(1);
            AudioSystem.PlaySe("V3_SE_001");
        } 
        
        else if (MyGamePad.HostPadState.LeftShoulder)
        {
            ChangeTeam(-1);
            AudioSystem.PlaySe("V3_SE_001");
        }
    }
}
