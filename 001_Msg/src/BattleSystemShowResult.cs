/*
 * Ends a battle and shows its result, taking one of two routes depending on which enemy list is
 * filled. With training enemies, the leader's HP is written back to user data, rewards are paid on
 * a non-NPC win, a dialog is shown and the modal closes at once. With stage enemies, dropped items
 * and mission results are gathered into a confirm modal that closes the battle when dismissed.
 */
using System.Collections.Generic;
using System.Linq;

public class BattleSystemShowResult : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;

        if(state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Count > 0)
        {
            // Slot 0's current HP is saved whatever the outcome, so the damage carries over after
            // the battle.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.SetCurrentHp(
                    state_.host_.battleModal.BattleCharacterSlots[0]
                    .Property.GetBP().GetCurrentHp());

            if (state_.host_.battleModal.BattleResultData.IsBattleWin)
            {
                // NPC battles pay no reward and show no dialog here; only the HP copy and the
                // close happen.
                if (!state_.host_.battleModal.BattleData.isNPCBattle)
                {
                    AudioSystem.PlaySe("V3_SE_226");

                    // Exp and gold are summed over all enemies. For example, enemies worth 10 and
                    // 15 exp give 25, or 50 when IsDoubleResult is set.
                    int totalExp = state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Select(item => item.Exp).Sum();
                    int totalG = state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Select(item => item.FallenG).Sum();

                    if (state_.host_.battleModal.BattleResultData.IsDoubleResult)
                    {
                        totalExp *= 2;
                        totalG *= 2;
                    }

                    DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, totalG);
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(totalExp);

                    DRAGameMaster.Instance.Player.AnimationManager.DoHappy();

                    YesNoDialogueOption option = new YesNoDialogueOption();
                    option.yesNoWindowType = YesNoWindowType.Rectangle;
                    option.UseFullScreenButton = true;
                    option.Message = string.Format("{0} の経験値を獲得！\n{1}ゴールドを 手に入れた！", totalExp, totalG);

                    // The callback restores the previous BGM and idles the player once the dialog
                    // is answered; DOCLOSE below does not wait for it.
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = option }).Then(res =>
                    {
                        AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm, true);
                        DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
                        TalentPlanGame.Instance.UpdateAllUi();
                    });
                }
                
            }
            else
            {
                AudioSystem.PlaySe("V3_SE_225");
                DRAGameMaster.Instance.Player.AnimationManager.DoSad();

                YesNoDialogueOption option = new YesNoDialogueOption();
                option.yesNoWindowType = YesNoWindowType.Rectangle;
                option.UseFullScreenButton = true;
                option.Message = DataConvertBase<CommonTextManager>.Instance.GetBattleMessage(("battle_end_lose"));

                Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = option }).Then(res =>
                {
                    AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm, true);
                    AudioSystem.PlaySe("V3_SE_159");
                    DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
                    TalentPlanGame.Instance.UpdateAllUi();
                });
            }

            // Runs right after the dialog opens, in the win, NPC and loss cases alike.
            state_.host_.battleModal.DOCLOSE();

        }
        else if(state_.host_.battleModal.BattleData.EnemyDatas.Count > 0)
        {
            var param = new BattleConfirmModalOption();
            param.OKBtnCouldClick = true;
            param.confirmModalType = ConfirmModalType.Result;
            param.missionData = new LevelMissionData()
            {
                missionMessages = new List<MissionMessage>(),
                itemMessages = new List<string>()
            };

            // In debug win mode, each mission not already cleared passes when Range(1,101) returns
            // 51 to 100, which is half of its 100 possible values. Drops are also rolled for every
            // enemy of every wave instead of using GotElements.
            if (state_.host_.battleModal.GetDebugWin)
            {
                Dictionary<MissionTable.MissionList, bool> temp = new Dictionary<MissionTable.MissionList, bool>();
                foreach (var item in state_.host_.battleModal.BattleData.MissionDatas)
                {
                    bool result = item.Value;
                    if(!result)
                    {
                        result = UnityEngine.Random.Range(1,101) > 50;
                    }
                    temp.Add(item.Key, result);
                }
                state_.host_.battleModal.BattleData.MissionDatas = temp;

                param.missionData.itemMessages = DebugWinKillAllEnemy(state_.host_.battleModal.BattleData.BattleWaveEnemyDatas);
            }
            else
            {
                param.missionData.itemMessages = CheckItem(state_.host_.battleModal.BattleData.GotElements);
            }

            // Runs after the items are chosen and uses the mission results, which may have been
            // rerolled.
            CheckMission(ref param, state_.host_.battleModal.BattleData.MissionDatas, state_.host_.battleModal.BattleData.hierarchyID);

            Browser.ShowModal<bool>("DraBattleConfirmModal",
                    new ModalOption() { Param = param }).Then(res =>
                    {
                        state_.host_.battleModal.DOCLOSE();
                    });
        }
    }

    /// <summary>
    /// Fills three mission rows from the dictionary's keys and values at positions 0 to 2; the two
    /// lists line up because both come from the same dictionary. Fewer than three entries throws.
    /// Each row gets a random reward count from 0 to 4, and the clear flags are saved under
    /// hierarchyID.
    /// </summary>
    private void CheckMission(ref BattleConfirmModalOption param, Dictionary<MissionTable.MissionList, bool> missions, int hierarchyID)
    {
        for (int i = 0; i < 3; i++)
        {
            param.missionData.missionMessages.Add(new MissionMessage()
            {
                clear = missions.Values.ToList()[i],
                missionText = missions.Keys.ToList()[i].mission_Description,
                rewardCount = UnityEngine.Random.Range(0, 5)
            });
        }

        var result = param.missionData.missionMessages.Select(i => i.clear).ToList();
        MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleMissionRecord(hierarchyID, result);
    }

    /// <summary>
    /// Adds one of each listed element ID to user data and returns the element names. A repeated ID
    /// is added and listed again, and an empty input gives an empty list.
    /// </summary>
    private List<string> CheckItem(List<int> gotElements)
    {
        List<string> items = new List<string>();

        for (int i = 0; i < gotElements.Count; i++)
        {
            MonoSingleton<DRAUserData>.Instance.BattleData.AddElement(gotElements[i], 1);
            items.Add(DataConvertBase<ElementDataManager>.Instance.GetElementByID(gotElements[i]).element_Name);
        }

        return items;
    }

    /// <summary>
    /// Rolls every enemy's element drop rates. A drop happens when Range(1,101) is below the rate,
    /// so a rate of 30 passes on rolls 1 to 29, which is 29 chances in 100.
    /// </summary>
    private List<string> DebugWinKillAllEnemy(Dictionary<int, List<EnemyTable.EnemyList>> allEnemy)
    {
        List<int> allEnemyElements = new List<int>();

        foreach (var item in allEnemy)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                foreach (var element in item.Value[i].ElementFallenRateDictionary)
                {
                    if(UnityEngine.Random.Range(1,101) < element.Value)
                    {
                        allEnemyElements.Add(element.Key);
                    }
                }
                
            }
        }

        return CheckItem(allEnemyElements);
    }

    public override void Update(StateSetter setter)
    {

    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;
    }
}
