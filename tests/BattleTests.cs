/*
 * Drives battle mode through the game's own pages, starting from the boot scene. Each test's
 * constructor starts in a fresh save folder with the data server running and waits until the main
 * menu is up. A test then saves a party, opens a tower stage through the battle menu and its
 * confirm modal, and steps the engine loop until the result modal appears. Fight checks the battle
 * state machine every frame and calls the command callback only while it waits for a command. The
 * helpers are internal static so BoardTests can run battles after a training run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DraIkuseiEnums;
using Servers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Battle mode from the start's scene: the menu, the confirm modal, the battle and its result.
/// </summary>
public class BattleTests : IDisposable
{
    /// <summary>
    /// Started per test by the constructor and stopped in Dispose.
    /// </summary>
    readonly FileServer server_;


    public BattleTests()
    {
        // The loop is static, so it is reset before anything else is built.
        EngineLoop.Reset();
        // A fixed seed makes the battle rolls repeat from run to run.
        UnityEngine.Random.InitState(7);
        // A new GUID folder per test keeps saves written by other tests out of sight.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "battletests_" + Guid.NewGuid().ToString("N"));
        // The download queues are static and would otherwise keep entries from the previous test.
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        server_ = TestBoot.ServeData();
        // Must be set before BootScene.Build so that Start leads to DraMenu.
        InitializeScene.StartUrl = "DraMenu";
        var scene = BootScene.Build();
        // Lets the boot scene start before its button is clicked.
        EngineLoop.Run(10);
        scene.TitleSelector.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        Assert.True(EngineLoop.RunUntil(() => Page() == "DraMenu", 3000));
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
        InitializeScene.StartUrl = null;
    }

    /// <summary>
    /// Yields null when there is no browser or no page yet, so name comparisons in wait conditions
    /// are simply false.
    /// </summary>
    static string Page() => Browser.HasInstance && Browser.Instance.CurrentPage != null ? Browser.Instance.CurrentPage.name : null;

    /// <summary>
    /// Searches the whole scene and returns null when nothing matches; Fight relies on that null to
    /// keep waiting.
    /// </summary>
    static T Front<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>
    /// Saves finished training runs of the characters with the skills, and party 1 of them, as the
    /// game saves them.
    /// </summary>
    internal static void SaveParty(int stats, params SkillId[] skills)
    {
        // Characters 1, 2 and 3, each with hp = stats × 3 (stats 60 gives 180) and a cp of 4.
        var party = new List<DRAUserData.CharacterIkuseiData>();
        foreach (var id in new[] { 1, 2, 3 })
        {
            var c = new DRAUserData.CharacterIkuseiData();
            c.SetIkuseiCharacter(id);
            var p = c.Property.BaseProperty;
            p.m_hp = p.m_currentHp = stats * 3;
            p.m_cp = 4;
            p.m_str = p.m_vit = p.m_int = p.m_end = p.m_agi = p.m_lck = stats;
            // The skill ids are turned into the name packs the learned-skill list stores.
            c.LearnedSkills.SetNewLeranedSkills(skills.Select(s => SkillDataManager.Instance.GetSkillBySkillId(s).GetNamePack()).ToList());
            c.DoSave(false);
            party.Add(c);
        }
        // The party is saved and then cleared from memory, so the battle gets it only from what
        // SavePartyData wrote.
        DRAUserData.Instance.BattleData.SetParty(PartyIndex.PARTY_01, party);
        DRAUserData.Instance.BattleData.SavePartyData();
        DRAUserData.Instance.BattleData.ClearParty(PartyIndex.PARTY_01);
    }

    /// <summary>
    /// Opens the battle menu, the tower group and stage hierarchy, and starts it from the confirm modal.
    /// </summary>
    internal static BattleModal StartStage(int group, int hierarchy)
    {
        Browser.Instance.CurrentPage.GetComponent<DraMenu>().GoToBattle();
        Assert.True(EngineLoop.RunUntil(() => Page() == "DraBattleMenu", 600));
        var menu = Browser.Instance.CurrentPage.GetComponent<DraBattleMenu>();
        // The group is chosen first and the hierarchy inside it second, both as text commands.
        menu.ClickInfoBtn("hierarchy_group_id " + group);
        menu.ClickInfoBtn("hierarchy_id " + hierarchy);
        // Two frames let the confirm modal open before its level name is read.
        EngineLoop.Run(2);
        // The modal must show the mission data's name for this hierarchy.
        Assert.Equal(MissionDataManager.Instance.GetBattleNameList(hierarchy).battle_Name, Front<DraBattleConfirmModal>().LevelName.text);
        Front<DraBattleConfirmModal>().StartBattle();
        // One frame lets the battle modal exist before it is looked up.
        EngineLoop.Run(1);
        return Front<BattleModal>();
    }

    /// <summary>
    /// True only while the state machine waits for a command; callers give commands only then,
    /// never during actions.
    /// </summary>
    internal static bool InputWanted(BattleModal modal) => modal.stateMachine.state_.LastState == "BattleSystemGetCommand";

    /// <summary>
    /// Runs the battle, giving each command through choose, until the result modal opens.
    /// </summary>
    internal static DraBattleConfirmModal Fight(BattleModal modal, Action choose)
    {
        // The result-modal check comes first, so choose is never called once the battle is over. A
        // null choose just waits, as in auto mode.
        Assert.True(EngineLoop.RunUntil(() =>
        {
            if (Front<DraBattleConfirmModal>() != null) return true;
            if (InputWanted(modal) && choose != null) choose();
            return false;
        }, 30000));
        return Front<DraBattleConfirmModal>();
    }

    internal static void ClickFirstLivingEnemy(BattleModal modal)
    {
        // One frame lets the target areas become clickable after a command is chosen. First throws
        // if no enemy is alive.
        EngineLoop.Run(1);
        modal.BattleEnemySlots.First(s => s.IsAlive()).SelectArea.OnPointerClick(null);
    }

    static BattleCharacterSkillInfo OpenSkill(BattleModal modal, SkillId id)
    {
        modal.OpenSkill();
        // Only active entries count; First throws if the skill is not shown.
        return modal.CharacterSkills.First(s => s.gameObject.activeSelf && s.Data.m_SkillID == id);
    }

    /// <summary>
    /// Closes the result modal and expects the main menu again.
    /// </summary>
    internal static void CloseResult(DraBattleConfirmModal result)
    {
        result.BattleResultBtnClick();
        Assert.True(EngineLoop.RunUntil(() => Page() == "DraMenu", 600));
    }

    [Fact]
    public void WinningTheTowerStageWithAttacksAndSkillsRecordsItAndAddsTheDrops()
    {
        // Stats of 60 with Charge learned; with cp 4, Charge is used whenever cp is at least 3.
        SaveParty(60, SkillId.SKILL_ID_TOSSHIN_1);
        var modal = StartStage(1, 1);
        var system = modal.stateMachine;
        var result = Fight(modal, () =>
        {
            if (system.TempActionMessage.currentCharacterProperty.GetBP().GetCp() >= 3) OpenSkill(modal, SkillId.SKILL_ID_TOSSHIN_1).UseSkill();
            else system.SetSelectedNormalAttack();
            ClickFirstLivingEnemy(modal);
        });
        // The stage is cleared on wave index 2.
        Assert.Equal(2, modal.waveIndex);
        Assert.True(modal.BattleResultData.IsBattleWin);
        Assert.Contains("You win!", modal.BattleLogMessage);
        Assert.Contains(modal.BattleLogMessage, m => m.EndsWith("attacks with Charge!"));
        var user = DRAUserData.Instance.BattleData;
        // The bag's total matches the number of drops both in memory and after LoadAllData, so the
        // drops were saved.
        Assert.Equal(modal.BattleData.GotElements.Count, user.ElementBag.Values.Sum());
        user.LoadAllData();
        Assert.Equal(modal.BattleData.GotElements.Count, user.ElementBag.Values.Sum());
        Assert.True(user.BattleMissionClearRecord.ContainsKey(1));
        CloseResult(result);
    }

    [Fact]
    public void AFallenPartyLosesAndGainsNothing()
    {
        // Stats of 1 give an hp of 3 and no skills, so the party falls.
        SaveParty(1);
        var modal = StartStage(1, 1);
        var result = Fight(modal, () =>
        {
            modal.stateMachine.SetSelectedNormalAttack();
            ClickFirstLivingEnemy(modal);
        });
        Assert.False(modal.BattleResultData.IsBattleWin);
        Assert.Contains("You lose...", modal.BattleLogMessage);
        Assert.True(modal.BattleCharacterSlots.All(s => !s.IsAlive()));
        Assert.Empty(DRAUserData.Instance.BattleData.ElementBag);
        CloseResult(result);
    }

    [Fact]
    public void AutoModeFightsTheBattleToItsEnd()
    {
        SaveParty(60);
        var modal = StartStage(1, 1);
        Assert.True(EngineLoop.RunUntil(() => InputWanted(modal), 600));
        // The option type is set before auto mode starts; after that, Fight only waits.
        modal.ChangeOptionType(1);
        modal.stateMachine.StartAUTO_MODE();
        var result = Fight(modal, null);
        Assert.True(modal.BattleResultData.IsBattleWin);
        Assert.True(modal.stateMachine.TurnCounter >= 2);
        CloseResult(result);
    }

    [Fact]
    public void ASkillCostingMoreCpThanTheMemberHasCannotBeChosenBackUndoesACommandAndEnemiesAlwaysHaveTargets()
    {
        SaveParty(60, SkillId.SKILL_ID_RAIMEI_1, SkillId.SKILL_ID_TOSSHIN_1);
        var modal = StartStage(1, 1);
        Assert.True(EngineLoop.RunUntil(() => InputWanted(modal), 600));
        // Thunder costs more than the member's cp, so its cost is drawn in red.
        var thunder = OpenSkill(modal, SkillId.SKILL_ID_RAIMEI_1);
        Assert.Equal(Color.red, thunder.MpCost.color);
        // Using it anyway leaves the state in command input with the skill group still open.
        thunder.UseSkill();
        EngineLoop.Run(2);
        Assert.True(InputWanted(modal));
        Assert.True(modal.SkillGroup.activeSelf);
        OpenSkill(modal, SkillId.SKILL_ID_TOSSHIN_1).UseSkill();
        EngineLoop.Run(2);
        Assert.Equal("BattleSystemSelectTarget", modal.stateMachine.state_.LastState);

        // Back from the next member undoes the first one's command.
        ClickFirstLivingEnemy(modal);
        // ActionIndex 1 means the second member is now choosing.
        Assert.True(EngineLoop.RunUntil(() => InputWanted(modal) && modal.stateMachine.ActionIndex == 1, 120));
        modal.DoBack();
        Assert.Equal(0, modal.stateMachine.ActionIndex);
        Assert.Empty(modal.stateMachine.TurnActionMessage);

        // Back passes over a fallen member before the one left.
        modal.BattleCharacterSlots[1].Property.GetBP().SetCurrentHp(0);
        modal.stateMachine.SetSelectedNormalAttack();
        ClickFirstLivingEnemy(modal);
        Assert.True(EngineLoop.RunUntil(() => InputWanted(modal) && modal.stateMachine.ActionIndex == 2, 120));
        modal.DoBack();
        Assert.Equal(0, modal.stateMachine.ActionIndex);

        // A confused enemy's attack always has a target, and an enemy's self skill targets itself.
        var system = modal.stateMachine;
        // Random action makes the target random, so 20 tries cover several outcomes.
        modal.BattleEnemySlots[0].Property.ForceRandomAction = true;
        for (int i = 0; i < 20; i++)
        {
            var attack = new BattleMessage { system = system, currentCharacterProperty = modal.BattleEnemySlots[0].Property, actionType = ActionType.ATTACK };
            system.EnemyAttackAction(ref attack);
            Assert.Single(attack.targetsProperty);
        }
        // PARTY_02 is the enemy side; a self skill must target the user on its own side.
        var self = new BattleMessage { system = system, partyIndex = PartyIndex.PARTY_02, currentCharacterProperty = modal.BattleEnemySlots[1].Property };
        system.SetSelectedSkill(SkillDataManager.Instance.GetSkillBySkillId(SkillId.SKILL_ID_NETSUITAME_1), TurnSet.ENEMY, self);
        Assert.Equal(TargetGroup.ENEMY, self.targetGroup);
        Assert.Same(modal.BattleEnemySlots[1].Property, self.targetsProperty.Single());
    }
}
