/*
 * Runs the battle screen's UI. On activation it reads the BattleData passed as the modal
 * parameter, lays out the enemy and ally slots, and wires their click handlers so a chosen target
 * goes to the BattleSystem state machine. It then queues that machine's initialize state. After
 * that, the state machine and the buttons call back in to toggle target-selection areas, switch
 * between the manual command panel and the auto-strategy panel, open the skill list and append
 * battle log lines. The back button's behaviour depends on the machine's last state and on its
 * ActionIndex compared with TurnStartActionIndexDefault.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BattleModal : Modal
{
    public BattleSystem stateMachine;

    public List<BattleCharacterSlot> BattleEnemySlots;

    public PoolBehaviour CharacterSlotObj;

    public List<BattleCharacterSlot> BattleCharacterSlots;

    public RectTransform CharacterAOESkillCenterMark;

    /// <summary>
    /// OnActivateWidget overwrites this with 480 before any ally slot is placed, so the Inspector
    /// value never reaches the ally layout.
    /// </summary>
    [Header("キャラSlotの作成のX間隔")]
    public float perSpace;

    public Button[] OptionButtons;

    public Button[] StrategyButtons;

    public GameObject AutoConnandGroup;

    public GameObject ConnandOptionGroup;

    public GameObject SkillGroup;

    public Button NormalAttackBtn;

    public Button SkillBtn;

    public Button KakuseiBtn;

    public TextMeshProUGUI KakuseiBtnText;

    public Button BackToLastBtn;

    public TextMeshProUGUI CurrentTurnCharacterName;

    public TextMeshProUGUI CurrentStrategyName;

    public Sprite[] CharacterTypeSprites;

    public PoolBehaviour SkillSlotObj;

    public GameObject SkillDescriptionContainer;

    public TextMeshProUGUI SkillDescriptionText;

    public GameObject BattleLogContainer;

    public PoolBehaviour BattleLogObj;

    /// <summary>
    /// Keeps every accepted message, while BattleLog holds only the on-screen log objects, which
    /// AddBattleMessage trims to two.
    /// </summary>
    public Queue<string> BattleLogMessage = new Queue<string>();

    public Queue<GameObject> BattleLog = new Queue<GameObject>();

    public BattleData BattleData;

    public BattleOptionType CurrentOptionType;

    public BattleAutoStrategy CurrentAutoStrategy;

    /// <summary>
    /// Set from the option's "DebugWin" parameter on each activation.
    /// </summary>
    private bool useDebugWin = false;

    public bool GetDebugWin => useDebugWin;

    public bool ShowEnemyStatus = false;

    public List<BattleCharacterSkillInfo> CharacterSkills = new List<BattleCharacterSkillInfo>();

    public string lastBgm;

    public Image BattleBackground;

    /// <summary>
    /// Only read as the key into BattleWaveEnemyDatas during activation; nothing in this class
    /// changes it.
    /// </summary>
    public int waveIndex = 1;

    BattleResultData _battleResultData;
    /// <summary>
    /// The setter also writes ModalResult, so whatever object is stored here is what the caller of
    /// the modal receives.
    /// </summary>
    public BattleResultData BattleResultData
    {
        get { return _battleResultData; }
        set { _battleResultData = value; ModalResult = value; }
    }

    /// <summary>
    /// The subset of CharacterSkills shown for the current character. OpenSkill rebuilds it each
    /// time, and SetAllSkillUnSelect walks only this list.
    /// </summary>
    List<BattleCharacterSkillInfo> currentActiveSkillInfo = new List<BattleCharacterSkillInfo>();
    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        // Read before SwitchBgm below replaces the playing track, so it holds the track that was
        // playing before the battle.
        lastBgm = MonoSingleton<AudioSystem>.Instance.Bgm.clip.name;
        BattleResultData = new BattleResultData();
        perSpace = 480f;
        var emergencyClose = false;

        BattleLogMessage = new Queue<string>();

        BattleLog = new Queue<GameObject>();

        useDebugWin = Option.GetBoolParam("DebugWin", false);

        ShowEnemyStatus = Option.GetBoolParam("DebugDetial", false);

        // With a null Param neither setup nor the emergency close runs, and the modal stays open
        // with no slots filled.
        if (Option.Param != null)
        {
            BattleData = (BattleData)Option.Param;

            BattleResultData.IsDoubleResult = BattleData.isDoubleResult;

            // Either side being empty aborts the battle. The enemy side counts as empty only when
            // both the normal and the ikusei lists are empty, and the same holds for the allies.
            if ((BattleData.EnemyDatas.Count == 0 && BattleData.IkuseiEnemyDatas.Count == 0) ||
                (BattleData.IkuseiAllieDatas.Count == 0 && BattleData.BattleAllieDatas.Count == 0))
            {
                //緊急終了
                emergencyClose = true;
            }
            else
            {

                // The emptiness check above ran on the EnemyDatas held before this replacement.
                if (BattleData.BattleWaveEnemyDatas.Count > 0) {
                    // The waves are keyed by their wave number from the sheet, and waveIndex starts
                    // at 1, the first wave.
                    BattleData.EnemyDatas = BattleData.BattleWaveEnemyDatas[waveIndex];
                }
                if (BattleData.EnemyDatas.Count > 0)
                {
                    // The background image is enabled only in this branch, not for ikusei enemies.
                    SetEnemySlot(BattleData.EnemyDatas.Select(item => item.GetBattleUiData(false)).ToList());
                    BattleBackground.enabled = true;
                }
                if (BattleData.IkuseiEnemyDatas.Count > 0)
                {
                    // When both enemy lists have entries, this second SetEnemySlot call hides
                    // every slot again, so the ikusei enemies are the ones left shown.
                    SetEnemySlot(BattleData.IkuseiEnemyDatas.Select(item => item.GetBattleUiData(BattleData.isNPCBattle)).ToList());
                }


                if (BattleData.IkuseiAllieDatas.Count > 0)
                {
                    for (int i = 0; i < BattleData.IkuseiAllieDatas.Count; i++)
                    {
                        var slot = CharacterSlotObj.Create(null);
                        // Slots step right by perSpace from x = -16, so three allies sit at -16,
                        // 464 and 944.
                        slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(-16 + i * perSpace, 0);
                        BattleCharacterSlots.Add(slot.GetComponent<BattleCharacterSlot>());
                    }

                    // Relies on BattleCharacterSlots holding only the slots just created, so that
                    // index i lines up with IkuseiAllieDatas[i].
                    for (int i = 0; i < BattleCharacterSlots.Count; i++)
                    {
                        // The type icon is picked by casting the character's InclinationType to an
                        // index into CharacterTypeSprites. The fourth argument is true here and
                        // false for battle allies.
                        BattleCharacterSlots[i].SetData(BattleData.IkuseiAllieDatas[i], CharacterTypeSprites[(int)BattleData.IkuseiAllieDatas[i].CharacterInfo.InclinationType], i, true, TurnSet.PLAYER);

                        // Built inside the loop so each listener captures its own slot's Position,
                        // not the last one.
                        var tmpSelect = new List<int> { (int)BattleCharacterSlots[i].Position };

                        // Only ikusei allies get a click handler. A click hides the ally selection
                        // areas and passes that single position to the state machine as the
                        // target.
                        BattleCharacterSlots[i].SelectArea.onClick.AddListener(() =>
                        {
                            AudioSystem.PlaySe("V3_SE_207");
                            ControlCharacterSelectArea(false, false);
                            stateMachine.SetTarget(tmpSelect);
                        });
                    }
                }
                if (BattleData.BattleAllieDatas.Count > 0)
                {
                    for (int i = 0; i < BattleData.BattleAllieDatas.Count; i++)
                    {
                        var slot = CharacterSlotObj.Create(null);
                        slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(-16 + i * perSpace, 0);
                        BattleCharacterSlots.Add(slot.GetComponent<BattleCharacterSlot>());
                    }
                    for (int i = 0; i < BattleCharacterSlots.Count; i++)
                    {
                        BattleCharacterSlots[i].SetData(BattleData.BattleAllieDatas[i], CharacterTypeSprites[(int)BattleData.BattleAllieDatas[i].CharacterInfo.InclinationType], i, false, TurnSet.PLAYER);
                    }
                }

                for (int i = 0; i < StrategyButtons.Length; i++)
                {
                    // Copied because a C# for-loop variable is shared by every lambda. Without the
                    // copy, every button would pass StrategyButtons.Length.
                    var id = i;
                    StrategyButtons[i].onClick.AddListener(() =>
                    {
                        ChangeBattleStrategy(id);
                    });
                }
                // Starts in whichever BattleOptionType has the value 0, and also hides the skill
                // group.
                ChangeOptionType(0);

                Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=1.75", (ModalOption)null);
                AudioSystem.SwitchBgm("V3_BGM_079", true);
                AudioSystem.PlaySe("V3_SE_206");

                // Queued only after all slots and handlers exist, because the initialize state
                // works on this UI.
                stateMachine.AddStateChangeStack(BattleSystemState.BattleSystemStates.BattleSystemInitialize);
            }
        }

        if (emergencyClose)
        {
            // A single-button dialog reports the bad data, and the modal closes immediately with
            // the empty BattleResultData created at the start of activation.
            var yesnoOption = new YesNoDialogueOption();
            yesnoOption.UesSizeMockup = YesNoSzieType.X800_Y360;
            yesnoOption.OnlyYes = true;
            yesnoOption.UseFullScreenButton = true;
            yesnoOption.Message = "バトルデータ異常！";
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = yesnoOption });

            ModalResult = BattleResultData;
            Close(null);
        }
    }

    public void SetEnemySlot(List<BattleUiEnemyData> enemyDatas)
    {
        // Row num-1 gives the slot indices to use. One enemy goes to slot 1, two go to slots 0 and
        // 2, and three fill slots 0, 1 and 2. The map has only three rows, so num must be 1 to 3,
        // and zero enemies places nothing.
        var AlligenedMap = new int[3][] { new[] { 1 }, new[] { 0, 2 }, new[] { 0, 1, 2 } };

        var num = enemyDatas.Count;

        // Every slot is hidden and its status panel set to ShowEnemyStatus before placement, so
        // slots left from earlier enemies do not stay visible.
        for (int i = 0; i < BattleEnemySlots.Count; i++)
        {
            BattleEnemySlots[i].SetVisiable(false);
            BattleEnemySlots[i].StatusContainer.SetActive(ShowEnemyStatus);
        }

        for (int i = 0; i < num; i++)
        {
            var alligIndex = AlligenedMap[num - 1][i];
            ReplaceNewEnemy(enemyDatas[i], alligIndex);
        }
    }

    /// <summary>
    /// Sizes an enemy by the native height of its sprite. For example, a 600-high sprite is raised
    /// to y 120 with a 480-wide shadow, and its status panel drops to y -240 if it sat above 0. A
    /// 300-high sprite grows 1.2 times to 360, sits at y 80 and gets a 576-wide shadow. A 200-high
    /// sprite grows 1.4 times to 280, sits at y -30 and gets a 336-wide shadow.
    /// </summary>
    public void ReplaceNewEnemy(BattleUiEnemyData data, int index)
    {
        var newIndex = index;
        Debug.Log("index => " + newIndex);

        BattleEnemySlots[newIndex].SetVisiable(true);
        BattleEnemySlots[newIndex].CharacterImage.sprite = data.Sprite;
        BattleEnemySlots[newIndex].CharacterImage.SetNativeSize();
        var CharacterImageRect = BattleEnemySlots[newIndex].CharacterImage.GetComponent<RectTransform>();
        // This scale applies on top of the sizeDelta changes below; it does not replace them.
        if (BattleData.isNPCBattle)
        {
            CharacterImageRect.localScale = Vector3.one * 1.2f;
        }
        else
        {
            CharacterImageRect.localScale = Vector3.one;
        }

        var ShadowImageRect = BattleEnemySlots[newIndex].Shadow.GetComponent<RectTransform>();

        if (CharacterImageRect.sizeDelta.y > 512)
        {
            var statusRect = BattleEnemySlots[newIndex].StatusContainer
                .GetComponent<RectTransform>();

            if(statusRect.anchoredPosition.y > 0)
            {
                statusRect.anchoredPosition = new Vector2(statusRect.anchoredPosition.x, -240);
            }

            CharacterImageRect.anchoredPosition = new Vector2(0, 120);
            ShadowImageRect.sizeDelta = new Vector2(480, ShadowImageRect.sizeDelta.y);
        }
        else if (CharacterImageRect.sizeDelta.y > 256)
        {
            CharacterImageRect.anchoredPosition = new Vector2(0, 80);
            CharacterImageRect.sizeDelta =
                new Vector2(CharacterImageRect.sizeDelta.x * 1.2f, CharacterImageRect.sizeDelta.y * 1.2f);
            ShadowImageRect.sizeDelta = new Vector2(576, ShadowImageRect.sizeDelta.y);
        }
        else
        {
            CharacterImageRect.anchoredPosition = new Vector2(0, -30);
            CharacterImageRect.sizeDelta =
                new Vector2(CharacterImageRect.sizeDelta.x * 1.4f, CharacterImageRect.sizeDelta.y * 1.4f);
            ShadowImageRect.sizeDelta = new Vector2(336, ShadowImageRect.sizeDelta.y);
        }

        BattleEnemySlots[newIndex].SetData(data, TurnSet.ENEMY);
        var tmpSelect = new List<int> { (int)BattleEnemySlots[newIndex].Position };

        // Slots are reused when enemies are replaced, so old handlers are cleared first. Otherwise
        // one click would send several targets.
        BattleEnemySlots[newIndex].SelectArea.onClick.RemoveAllListeners();
        BattleEnemySlots[newIndex].SelectArea.onClick.AddListener(() =>
        {

            AudioSystem.PlaySe("V3_SE_207");
            ControlEnemySelectArea(false);
            stateMachine.SetTarget(tmpSelect);
        });
    }

    /// <summary>
    /// Despite the name, it acts on enemy slots, and only on those still alive. Dead enemies keep
    /// their current visibility.
    /// </summary>
    public void SetAlieVisiabele(bool isVisable)
    {
        for (int i = 0; i < BattleEnemySlots.Count; i++)
        {
            if (BattleEnemySlots[i].IsAlive())
            {
                BattleEnemySlots[i].SetVisiable(isVisable);
            }
        }
    }

    public void ControlEnemySelectArea(bool isShow)
    {
        for (int i = 0; i < BattleEnemySlots.Count; i++)
        {
            BattleEnemySlots[i].SetSelectAbleAreaVisiable(isShow);
        }
    }

    /// <summary>
    /// Skips the slot whose Position equals the acting character's ActionIndex.
    /// </summary>
    public void ControlCharacterSelectAreaDeadOnly()
    {
        for (int i = 0; i < BattleCharacterSlots.Count; i++)
        {
            if ((int)BattleCharacterSlots[i].Position != stateMachine.ActionIndex)
            {
                BattleCharacterSlots[i].SetSelectAbleAreaVisiableOnlyDead();
            }
        }
    }

    /// <summary>
    /// When withOutSelf is true, the acting character's slot is left unchanged. When it is false,
    /// every ally slot is switched.
    /// </summary>
    public void ControlCharacterSelectArea(bool isShow, bool withOutSelf)
    {
        for (int i = 0; i < BattleCharacterSlots.Count; i++)
        {
            if (!withOutSelf || (int)BattleCharacterSlots[i].Position != stateMachine.ActionIndex)
            {
                BattleCharacterSlots[i].SetSelectAbleAreaVisiable(isShow);
            }
        }
    }

    public void ChangeOptionType(int newOption)
    {
        CurrentOptionType = (BattleOptionType)newOption;
        switch (CurrentOptionType)
        {
            // The command panel appears only on a player turn whose last state was GetCommand.
            // Otherwise both panels stay hidden until the machine asks for a command.
            case BattleOptionType.MANUAL:
                stateMachine.AutoPlayState = BattleAutoPlay.MANUAL;
                if (stateMachine.TempActionMessage.turnSet == TurnSet.PLAYER && stateMachine.state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemGetCommand.ToString())
                {
                    ConnandOptionGroup.SetActive(true);
                    AutoConnandGroup.SetActive(false);
                    SGPC.BindDefaultButtonAndAutoSelect(NormalAttackBtn, waitTime: 0.25f);
                }
                else
                {
                    ConnandOptionGroup.SetActive(false);
                    AutoConnandGroup.SetActive(false);
                }
                break;
            case BattleOptionType.AUTO:
                // Only a MANUAL state is promoted to AUTO, so any other non-manual auto-play state
                // already set is kept.
                if (stateMachine.AutoPlayState == BattleAutoPlay.MANUAL)
                {
                    stateMachine.AutoPlayState = BattleAutoPlay.AUTO;
                }
                ConnandOptionGroup.SetActive(false);
                AutoConnandGroup.SetActive(true);

                // Gamepad focus goes to the button of the strategy now in use.
                SGPC.BindDefaultButtonAndAutoSelect(StrategyButtons[(int)CurrentAutoStrategy], waitTime: 0.25f);
                break;
        }
        SkillGroup.SetActive(false);
    }

    /// <summary>
    /// Refocuses the current option button, then re-applies that option to rebuild the panels, for
    /// example after leaving the skill list.
    /// </summary>
    public void UpdateOptionType()
    {
        SGPC.BindDefaultButtonAndAutoSelect(OptionButtons[(int)CurrentOptionType], waitTime: 0.25f);
        ChangeOptionType((int)CurrentOptionType);
    }


    /// <summary>
    /// The previous strategy's button is re-enabled before the new one is disabled, so only the
    /// active strategy is non-interactable. At first the default CurrentAutoStrategy value is the
    /// one re-enabled.
    /// </summary>
    public void ChangeBattleStrategy(int newStrategy)
    {
        CurrentStrategyName.text = StrategyButtons[newStrategy].GetComponentInChildren<TextMeshProUGUI>().text;

        StrategyButtons[(int)CurrentAutoStrategy].interactable = true;

        CurrentAutoStrategy = (BattleAutoStrategy)newStrategy;

        StrategyButtons[(int)CurrentAutoStrategy].interactable = false;
    }

    /// <summary>
    /// Skill entries are pooled. Every entry is closed first, then the first N are reused, and new
    /// ones are created only when the character has more skills than entries exist.
    /// </summary>
    public void OpenSkill()
    {
        if (CharacterSkills.Count > 0)
        {
            foreach (var item in CharacterSkills)
            {
                item.DoClose();
            }
        }
        ConnandOptionGroup.SetActive(false);
        SkillBtn.interactable = false;
        currentActiveSkillInfo = new List<BattleCharacterSkillInfo>();

        // The list comes from the slot at ActionIndex with passive skills removed. The cost check
        // below reads the slot at TempActionMessage.partyIndex instead.
        var filterSkillList = BattleCharacterSlots[stateMachine.ActionIndex]
            .UsableSkillList.Where(item => item.m_SystemType != DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_PASSIVE)
            .ToList();

        for (int i = 0; i < filterSkillList.Count; i++)
        {

            BattleCharacterSkillInfo skillInfo = null;
            if (i >= CharacterSkills.Count)
            {
                var info = SkillSlotObj.Create(null);
                skillInfo = info.GetComponent<BattleCharacterSkillInfo>();
                currentActiveSkillInfo.Add(skillInfo);
                CharacterSkills.Add(skillInfo);
            }

            if (skillInfo == null)
            {
                skillInfo = CharacterSkills[i].GetComponent<BattleCharacterSkillInfo>();
                currentActiveSkillInfo.Add(skillInfo);
            }

            // skillInfo is declared inside the loop, so each click shows the description of its
            // own skill.
            skillInfo.SetData(filterSkillList[i], () =>
            {
                SetAllSkillUnSelect();
                ShowSkillDescription(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, skillInfo.SkillDescription));
            });

            // The cost text must hold an integer, since int.Parse reads it. For example, with 20
            // CP and a cost of 30 the cost turns red. In kakusei state the cost shows as 0
            // whatever the CP is.
            if (!BattleCharacterSlots[(int)stateMachine.TempActionMessage.partyIndex].Property.isKakusei
                && BattleCharacterSlots[(int)stateMachine.TempActionMessage.partyIndex].Property.GetBP().GetCp() < int.Parse(skillInfo.MpCost.text))
            {
                skillInfo.MpCost.color = Color.red;
            }
            else
            {
                if (BattleCharacterSlots[(int)stateMachine.TempActionMessage.partyIndex].Property.isKakusei)
                {

                    skillInfo.MpCost.text = "0";
                }
                skillInfo.MpCost.color = Color.white;
            }

        }

        SkillGroup.SetActive(true);

        BackToLastBtn.gameObject.SetActive(true);
    }

    public void ShowSkillDescription(string skillDescription)
    {
        AudioSystem.PlaySe("V3_SE_005");
        SkillDescriptionContainer.SetActive(true);
        // Converts literal backslash-n sequences from the language data into real line breaks.
        SkillDescriptionText.text = skillDescription.Replace(@"\n", "\n");
    }

    public void AddBattleMessage(string message)
    {
        // Empty messages are dropped without sound or a log entry.
        if (message.Length < 1)
        {
            return;
        }

        Debug.Log("Got Message:" + message);

        BattleLogMessage.Enqueue(message);

        var messageLog = BattleLogObj.Create(null);
        AudioSystem.PlaySe("V3_SE_212");

        messageLog.GetComponent<TextMeshProUGUI>().text = message;

        BattleLog.Enqueue(messageLog);

        // The oldest entry is released when the count reaches three. After the third message
        // arrives only the second and third remain, so at most two lines are shown.
        if (BattleLog.Count >= 3)
        {
            BattleLogObj.Release(BattleLog.Dequeue());
        }

        if (!BattleLogContainer.activeInHierarchy)
        {
            BattleLogContainer.SetActive(true);
        }
    }

    public void SetAllSkillUnSelect()
    {
        if (currentActiveSkillInfo.Count > 0)
        {
            for (int i = 0; i < currentActiveSkillInfo.Count; i++)
            {
                currentActiveSkillInfo[i].UnSelect();
            }
        }
    }

    /// <summary>
    /// Sets ModalResult directly rather than through BattleResultData, so that property keeps its
    /// earlier object.
    /// </summary>
    public void DebugWin()
    {
        ModalResult = new BattleResultData()
        {
            IsBattleWin = true
        };
        Close(null);
    }

    /// <summary>
    /// Checks three cases in order. If the machine is selecting a target, it returns to command
    /// input. Otherwise, if the skill list is open, it closes the list and restores the panels.
    /// Otherwise, on a player turn, it steps back to the previous actor. The back button hides once
    /// ActionIndex is back at TurnStartActionIndexDefault, because there is nothing earlier to
    /// return to.
    /// </summary>
    public void DoBack()
    {
        if (stateMachine.state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemSelectTarget.ToString())
        {
            stateMachine.state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
            if (stateMachine.ActionIndex == stateMachine.TurnStartActionIndexDefault)
            {
                BackToLastBtn.gameObject.SetActive(false);
            }
        }
        else if (SkillGroup.activeInHierarchy)
        {
            SkillGroup.SetActive(false);
            SkillBtn.interactable = true;
            UpdateOptionType();
            if (stateMachine.ActionIndex == stateMachine.TurnStartActionIndexDefault)
            {
                BackToLastBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (stateMachine.TempActionMessage.turnSet == TurnSet.PLAYER)
            {
                if (stateMachine.ActionIndex != stateMachine.TurnStartActionIndexDefault)
                {
                    stateMachine.ActionStepBack();
                }
                else
                {
                    BackToLastBtn.gameObject.SetActive(false);
                }
            }
        }
    }

    public void DOCLOSE()
    {
        Close(null);
    }
}
