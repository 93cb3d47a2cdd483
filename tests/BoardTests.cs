/*
 * Drives a training run from the main menu through the board page and its modals, as a player
 * would. The constructor only prepares a fresh save folder, cleared prefs and input, and the data
 * server. Each test calls StartRun to boot, optionally swap the main map for a small board, pick a
 * character and rarity, and wait for the board page. Helpers then throw fixed dice, click tiles by
 * their scene path, and answer yes/no and status-change modals every frame until the remaining
 * turn count falls. Until shows the loop's logged errors on timeout, and most tests end by
 * asserting no errors were logged.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Servers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The training run: from the main menu to the board scene the start builds, through the page and
/// modals as a player drives them.
/// </summary>
public class BoardTests : IDisposable
{
    /// <summary>
    /// Started per test by the constructor and stopped in Dispose.
    /// </summary>
    readonly FileServer server_;


    /// <summary>
    /// Unlike BattleTests, nothing is booted here; StartRun boots so that a map can be swapped in
    /// between boot and board.
    /// </summary>
    public BoardTests()
    {
        EngineLoop.Reset();
        Input.ResetState();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "boardtests_" + Guid.NewGuid().ToString("N"));
        // Run state sits in prefs (for example, the keys the archive test reads), so it is wiped
        // for each test.
        PlayerPrefs.DeleteAll();
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        InitializeScene.StartUrl = "DraMenu";
        server_ = TestBoot.ServeData();
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
    }

    static string Page() => Browser.HasInstance && Browser.Instance.CurrentPage != null ? Browser.Instance.CurrentPage.name : null;

    /// <summary>
    /// Looks only under the page top and takes the last match in hierarchy order; returns null when
    /// there is none.
    /// </summary>
    static T Modal<T>() where T : Component => Browser.Instance.PageTop.GetComponentsInChildren<T>().LastOrDefault();

    /// <summary>
    /// Waits 1200 frames unless told otherwise, and on timeout puts every logged error into the
    /// failure message.
    /// </summary>
    static void Until(Func<bool> cond, int frames = 1200) => Assert.True(EngineLoop.RunUntil(cond, frames), string.Join("\n", EngineLoop.Errors));

    /// <summary>
    /// Boots to the main menu, opens training, picks the character in its series tab at the rarity and
    /// confirms: the board scene loads and its page opens.
    /// </summary>
    static void StartRun(int characterId, DraIkuseiEnums.CardRarity rare, string[] mainMap = null)
    {
        var scene = BootScene.Build();
        scene.TitleSelector.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        Until(() => Page() == "DraMenu", 3000);
        // Runs after boot has loaded the map data and before training builds the board. Row i
        // becomes key i, and each row is split at commas into tile entries such as "Level_1|0".
        if (mainMap != null)
            MapDataManager.Instance.dataCore[MapName.MainMap] = mainMap.Select((r, i) => (r, i)).ToDictionary(x => x.i, x => x.r.Split(',').ToList());
        EngineLoop.Run(30);
        Browser.Instance.CurrentPage.GetComponent<DraMenu>().GoToTalentPlanMenu();
        Until(() => Page() == "TalentPlanMenu");
        var select = Browser.Instance.CurrentPage.GetComponent<SelectBaseCharacter>();
        var character = CharacterDataManager.Instance.GetCharacterById(characterId);
        // Series tabs start at zero, so the tab index is the character's tag minus one.
        select.ShowView((int)character.Tag - 1);
        var panel = select.AllCharacterButtons.First(p => p.gameObject.activeSelf && p.Data.m_ID == characterId);
        // The rarity's enum value picks the button inside the character's panel.
        panel.characterPack[(int)rare].button.OnPointerClick(null);
        Until(() => Modal<TalentDevelopConfirm>() != null);
        Modal<TalentDevelopConfirm>().Ok();
        Until(() => Page() == "TalentPlanGame" && TalentPlanGame.Instance != null);
        LoadingModal.Instance.CloseModal(); // the end of its closing animation
        // Lets the board settle before a test acts on it.
        EngineLoop.Run(30);
    }


    /// <summary>
    /// Clicks the tile as the console's press command does, by its island and name.
    /// </summary>
    static void ClickTile(Masu masu)
    {
        // The tile's grandparent is its island, so the path reads island/Tiles/tile.
        Program.Press(masu.transform.parent.parent.name + "/Tiles/" + masu.name);
        EngineLoop.Run(2);
    }

    /// <summary>
    /// Answers yes to stopping and closes each status change once its animation would have ended, until
    /// the turn is over.
    /// </summary>
    static void StopHere(int turnsBefore) => Until(() =>
    {
        // Each frame accepts and closes any yes/no modal and closes any status change, until the
        // turn count falls below the value taken before the move.
        var ask = Modal<YesNoDialogueModal>();
        if (ask != null) { ask.Yse(); ask.DoClose(); }
        Modal<CharacterStatusChangeModal>()?.DoClose();
        return DRAGameMaster.Instance.RemainTurn < turnsBefore;
    });

    /// <summary>
    /// The first tile of that type; throws if the board has none.
    /// </summary>
    static Masu Tile(MasuType type) => MasuSelecter.Instance.GetAllMasuList().First(m => m.masuType == type);

    /// <summary>
    /// Opens the dice dialog from the page and throws; the throw animation ends.
    /// </summary>
    static void ThrowDice(int result)
    {
        // Fixes the roll before the dialog opens.
        DRAGameMaster.Instance.DebugDiceResult = result;
        TalentPlanGame.Instance.GoThrowDice();
        EngineLoop.Run(5);
        ThrowDiceModal.Instance.DiceButton.OnPointerClick(null);
        // The throw animation is not played, so its end is called directly.
        ThrowDiceModal.Instance.Dice.AnimationEnd();
        EngineLoop.Run(5);
    }

    /// <summary>
    /// A single six-tile row ending in Start_1; tests swap one entry with Replace to put other tile
    /// types on it.
    /// </summary>
    const string SmallBoard = "Friend_1|0,Friend_1|0,Level_1|0,Event_1|0,Event_1|0,Start_1|0";

    [Fact]
    public void ChosenCharacterStartsAtLevelOneOnTheBoard()
    {
        // No map is given, so the default main map is used.
        StartRun(2, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_R);
        var data = DRAUserData.Instance.IkuseiData;
        Assert.Equal(2, data.CharacterInfo.m_ID);
        Assert.Equal(DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_R, data.CharacterInfo.CardRarity);
        Assert.Equal(1, data.Property.BaseProperty.m_Lv);
        Assert.Equal("Lv.1", TalentPlanGame.Instance.LevelText.text);
        Assert.Equal(MasuType.Start_1, DRAGameMaster.Instance.Player.currentStopMasu.masuType);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ABoardWithOneTileForRivalsPlacesOneRival()
    {
        // The board has no Friend tile, and its only tile holding a rival is the Level tile.
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { "Level_1|0,Event_1|0,Event_1|0,Start_1|0" });
        Assert.Equal(MasuType.Level_1, Assert.Single(MasuSelecter.Instance.GetAllMasuList(), m => m.GetNPCData() != null).masuType);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ThrownDiceMovesToALevelTileWhichRaisesTheLevelSpendsASavedTurnResumedAfterARestart()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { SmallBoard });
        var data = DRAUserData.Instance.IkuseiData;
        // Seven coins and two cards act as markers that must survive the restart.
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 7);
        data.CardBag.AddCard(IkuseiCardDataManager.Instance.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_Susumu_3).GetSimpleCard());
        data.CardBag.AddCard(IkuseiCardDataManager.Instance.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake).GetSimpleCard());
        int turns = DRAGameMaster.Instance.RemainTurn, hp = data.Property.BaseProperty.GetHp();
        ThrowDice(3);
        Assert.Equal(3, DRAGameMaster.Instance.canMoveAmount);
        var level = Tile(MasuType.Level_1);
        ClickTile(level);
        StopHere(turns);
        Assert.Same(level, DRAGameMaster.Instance.Player.currentStopMasu);
        Assert.True(data.Property.BaseProperty.GetLv() > 1);
        Assert.True(data.Property.BaseProperty.GetHp() > hp);
        int lv = data.Property.BaseProperty.GetLv(), uid = level.uId;

        // Quit and start again on the same save: "Go to main game" on the title selector, Start, and
        // Start on DraTitle reopen the board where the run stopped.
        EngineLoop.Reset();
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        InitializeScene.StartUrl = null;
        BootScene.Build();
        // One step lets the boot scene start before its buttons are clicked.
        EngineLoop.Step();
        Program.Click("GoMainGame");
        Program.Click("Start");
        Until(() => Page() == "DraTitle", 3000);
        // The map data is loaded again, so the small board is put back before Start rebuilds it;
        // otherwise the saved tile uid would not match.
        MapDataManager.Instance.dataCore[MapName.MainMap] = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> { [0] = SmallBoard.Split(',').ToList() };
        Program.Click("Start");
        Until(() => Page() == "TalentPlanGame" && DRAGameMaster.Instance != null && DRAGameMaster.Instance.Player != null);
        LoadingModal.Instance.CloseModal();
        EngineLoop.Run(30);
        // Exactly the one turn used before quitting is gone.
        Assert.Equal(turns - 1, DRAGameMaster.Instance.RemainTurn);
        Assert.Equal(uid, DRAGameMaster.Instance.Player.currentStopMasu.uId);
        Assert.Equal(MasuType.Level_1, DRAGameMaster.Instance.Player.currentStopMasu.masuType);
        Assert.Equal(lv, DRAUserData.Instance.IkuseiData.Property.BaseProperty.GetLv());
        Assert.Equal("7", TalentPlanGame.Instance.CoinText.text);
        Assert.Contains(DRAUserData.Instance.IkuseiData.CardBag.CardBag, c => c.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Susumu_3);
        // The fresh card has turns left after the restart.
        Assert.Contains(DRAUserData.Instance.IkuseiData.CardBag.CardBag, c => c.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake && c.m_EffectTime > 0);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void MoveCardMovesItsNumberWithoutTheDice()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { SmallBoard });
        var bag = DRAUserData.Instance.IkuseiData.CardBag;
        bag.AddCard(IkuseiCardDataManager.Instance.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_Susumu_3).GetSimpleCard());
        int turns = DRAGameMaster.Instance.RemainTurn;
        // Opens the bag, selects the only card, uses it and closes. The card sets the move amount
        // to 3 with no dice thrown.
        TalentPlanGame.Instance.OpenCardBag();
        EngineLoop.Run(2);
        var cards = Modal<CardItemBackpackModal>();
        cards.buttons[0].OnPointerClick(null);
        cards.OnUseCard();
        cards.DoClose();
        EngineLoop.Run(5);
        Assert.Empty(bag.GetCardBag());
        Assert.Equal(3, DRAGameMaster.Instance.canMoveAmount);
        var level = Tile(MasuType.Level_1);
        ClickTile(level);
        StopHere(turns);
        Assert.Same(level, DRAGameMaster.Instance.Player.currentStopMasu);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ShopSellsEquipmentForTheRunsCoinsAndRefusesWithTooFewAndPaysForTheChosenCardWhenSelling()
    {
        // The Level tile is replaced by an equipment shop.
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { SmallBoard.Replace("Level_1", "EquipmentShop_1") });
        ThrowDice(3);
        ClickTile(Tile(MasuType.EquipmentShop_1));
        // Stopping there asks a question before the shop opens.
        Until(() =>
        {
            var ask = Modal<YesNoDialogueModal>();
            if (ask != null) { ask.Yse(); ask.DoClose(); }
            Modal<CharacterStatusChangeModal>()?.DoClose();
            return Modal<IkuseEquipmentShopModal>() != null;
        });
        var shop = Modal<IkuseEquipmentShopModal>();
        // The first entry that is equipment, not a card; its price is read from its label.
        var item = shop.GetComponentsInChildren<IkuseEquipmentInfo>().First(i => !i.isCard);
        var name = item.EquipName.text;
        int price = int.Parse(item.Price.text);
        var gear = DRAUserData.Instance.IkuseiData.EquipmentInfo;
        // The names of the five equipped slots, read fresh on each call.
        string[] worn() => new[] { gear.Weapon, gear.HeadGear, gear.Armor, gear.Shoes, gear.Accessory }.Select(e => e.m_EquipmentName).ToArray();
        // One coin short: the buy is refused, coins are unchanged, and nothing is worn.
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, price - 1);
        item.OnClick();
        shop.OnBuyBtnClick();
        Assert.Equal(price - 1, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
        Assert.DoesNotContain(name, worn());

        // With price + 5 coins the buy goes through and leaves 5. The sold item leaves the list
        // after a frame, and the page's coin label follows.
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, price + 5);
        shop.OnBuyBtnClick();
        Assert.Equal(5, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
        Assert.Contains(name, worn());
        EngineLoop.Run(1);
        Assert.DoesNotContain(shop.GetComponentsInChildren<IkuseEquipmentInfo>(), i => i.EquipName.text == name);
        Assert.Equal("5", TalentPlanGame.Instance.CoinText.text);

        // Selling needs no coins and takes the chosen card, not an unusable one before it.
        var bag = DRAUserData.Instance.IkuseiData.CardBag;
        // The unusable card goes in before card 4. The sell tab lists just one card, which shows
        // that the unusable card is not offered.
        bag.CardBag.Clear();
        var unusable = IkuseiCardDataManager.Instance.GetCardListByCardId(3).GetSimpleCard();
        unusable.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE;
        bag.AddCard(unusable);
        bag.AddCard(IkuseiCardDataManager.Instance.GetCardListByCardId(4).GetSimpleCard());
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 0);
        shop.ClickTab(1);
        EngineLoop.Run(1);
        var card = shop.GetComponentsInChildren<IkuseEquipmentInfo>().Single(i => i.isCard);
        card.OnClick();
        shop.OnBuyBtnClick();
        // Starting from 0 coins, the whole 150 comes from the sale; only the unusable card stays
        // in the bag.
        Assert.Equal(150, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
        Assert.Equal(new[] { unusable }, bag.CardBag);
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Ends the run from the page's end button and confirms: the game goes back to DraTitle.
    /// </summary>
    static void EndRun()
    {
        // Ending from the page opens the status modal in its end-of-game mode. Then the end
        // button, then a yes.
        TalentPlanGame.Instance.EndGame();
        EngineLoop.Run(2);
        var status = Modal<CharacterStatusModal>();
        Assert.True(status.isGameEnd);
        status.EndIkusei();
        EngineLoop.Run(2);
        var ask = Modal<YesNoDialogueModal>();
        ask.Yse();
        ask.DoClose();
        // The game master is gone once the title page is back.
        Until(() => Page() == "DraTitle" && DRAGameMaster.Instance == null);
    }

    [Fact]
    public void EndedRunIsArchivedAndUnlockedForBattle()
    {
        StartRun(3, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S);
        EndRun();
        // The archive key is the lowercased rarity name and the character id, stored in a list
        // split by '|'.
        Assert.Contains("ikusei_card_rarity_s_3", PrefsFormatter.GetString("EndIkuseiChara", "").Split('|'));
        var archived = new DRAUserData.CharacterIkuseiData();
        archived.SetIkuseiCharacter(3, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S);
        // Returns true when the archived save is found, and the level read from it is checked.
        Assert.True(archived.DoLooadAll(false));
        Assert.Equal(1, archived.Property.BaseProperty.GetLv());
        // No run remains as the current one.
        Assert.Equal("", PrefsFormatter.GetString("CurrentIkuseiCharacter", ""));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BattlesAfterAnEndedRunAndAfterAnotherBattleAreWon()
    {
        StartRun(3, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S);
        EndRun();
        // The title page's Start leads back to the menu for battle mode.
        Browser.Instance.CurrentPage.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        Until(() => Page() == "DraMenu");
        BattleTests.SaveParty(60);
        var modal = BattleTests.StartStage(1, 1);
        var result = BattleTests.Fight(modal, () =>
        {
            modal.stateMachine.SetSelectedNormalAttack();
            BattleTests.ClickFirstLivingEnemy(modal);
        });
        Assert.True(modal.BattleResultData.IsBattleWin);
        BattleTests.CloseResult(result);

        // A second battle, this time in auto mode, must also be won after the first.
        modal = BattleTests.StartStage(1, 1);
        Until(() => BattleTests.InputWanted(modal));
        modal.ChangeOptionType(1);
        modal.stateMachine.StartAUTO_MODE();
        result = BattleTests.Fight(modal, null);
        Assert.True(modal.BattleResultData.IsBattleWin);
        BattleTests.CloseResult(result);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void DebugMenuAddsAMoveCardToTheRunsBagAndAnElementOfEachKindTheCraftingPageCounts()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N);
        DebugMenu.Instance.OnMenuButtonClick();
        // Walks the debug menu by its item labels, down to the entry that adds the move card.
        foreach (var item in new[] { "テスト", "SCテスト", "育成", "道具", "カード", "Move_3追加" }) DebugTests.Choose(item);
        TalentPlanGame.Instance.OpenCardBag();
        EngineLoop.Run(2);
        Assert.Equal(new[] { "Move_3" }, Modal<CardItemBackpackModal>().buttons.Select(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>().text));
        Modal<CardItemBackpackModal>().DoClose();
        EndRun();
        Browser.Instance.CurrentPage.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        Until(() => Page() == "DraMenu");

        var added = new System.Collections.Generic.List<string>();
        // For each of the six kinds, the first entry under that kind is chosen; its name before
        // '+' is the element name the crafting page lists.
        foreach (var kind in new[] { "牙", "眼", "肉", "皮", "毛", "魂" })
        {
            foreach (var item in new[] { "SCテスト", "バトル関連", "バトル素材", kind }) DebugTests.Choose(item);
            added.Add(DebugMenu.CurrentItems.First().Name.Split('+')[0]);
            DebugTests.Choose(DebugMenu.CurrentItems.First().Name);
        }
        Browser.Instance.CurrentPage.GetComponent<DraMenu>().GoToBattle();
        Until(() => Page() == "DraBattleMenu");
        Browser.Instance.CurrentPage.GetComponent<DraBattleMenu>().OnClickCreate();
        Until(() => Page() == "DraBattleCreatePage");
        var page = Browser.Instance.CurrentPage.GetComponent<DraBattleCreatePage>();
        var counts = new System.Collections.Generic.Dictionary<string, string>();
        // Every equipment tab and every equipment entry is opened, and each element row's name and
        // count label is recorded; later rows overwrite earlier ones for the same name.
        for (int tab = 0; tab < page.Tabs.Length; tab++)
        {
            page.OnEquipmentTabClick(tab);
            EngineLoop.Run(1);
            foreach (var equipment in page.GetComponentsInChildren<DraBattleCreateEquipmentInfo>())
            {
                equipment.OnClick();
                EngineLoop.Run(1);
                foreach (var row in page.GetComponentsInChildren<DraBattleCreateElementInfo>()) counts[row.elementName.text] = row.CountMessage.text;
            }
        }
        // Each added element's count label ends in "/ 10".
        Assert.All(added, name => Assert.EndsWith("/ 10", counts[name]));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SkillLevelIsLearnedForItsFragmentsAndNotWithTooFew()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N);
        TalentPlanGame.Instance.OpenCharacterStatus();
        EngineLoop.Run(2);
        Modal<CharacterStatusModal>().CharacterSkill();
        EngineLoop.Run(2);
        var modal = Modal<CharacterSkillModal>();
        var row = modal.CurrentSkillButtonList[0];
        // The next level's data sits at CurrentLevel + 1 and gives the fragment cost of each
        // colour.
        var next = row.AllLvData[row.CurrentLevel + 1];
        var colours = new[] { FragmentType.Red, FragmentType.Blue, FragmentType.Green };
        int[] cost = { next.m_FragmentRed, next.m_FragmentBlue, next.m_FragmentGreen };
        // Sets each colour to its cost plus extra, never below 0; for example, a cost of 0 with
        // extra −1 gives 0.
        void Give(int extra) { for (int i = 0; i < 3; i++) DRACoinManager.Instance.SetDataByEnum(colours[i], Math.Max(0, cost[i] + extra)); }
        // Waits for one yes/no modal, then accepts and closes it.
        void Answer() => Until(() => { var ask = Modal<YesNoDialogueModal>(); ask?.Yse(); ask?.DoClose(); return ask != null; });
        var learned = DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills;
        // The full cost is set before AddLevel and one less after it, so the shortfall is met only
        // at LearnSkill.
        Give(0);
        row.AddLevel();
        Give(-1);
        modal.LearnSkill();
        Answer();
        EngineLoop.Run(2);
        Assert.DoesNotContain(learned, s => s.GroupId == next.GroupId && s.GetSkillLevel() == next.m_Level);
        // The failed learn takes no fragments: red stays at cost − 1.
        Assert.Equal(cost[0] - 1, DRACoinManager.Instance.GetDataByEnum(FragmentType.Red));

        // With one extra of each colour, a successful learn leaves exactly 1 of each, which shows
        // the cost was taken once.
        Give(1);
        modal.SGPC.Y_ButtonDownAction(); // learn pressed on the pad
        Answer();
        EngineLoop.Run(2);
        Answer();
        Assert.Contains(learned, s => s.GroupId == next.GroupId && s.GetSkillLevel() == next.m_Level);
        Assert.All(colours, c => Assert.Equal(1, DRACoinManager.Instance.GetDataByEnum(c)));

        // A level added on top of the learned one and taken back leaves nothing to learn.
        row = modal.CurrentSkillButtonList[0];
        Assert.Equal(next.m_Level, row.CurrentLevel);
        // Plenty of fragments, so that AddLevel can add a preview level.
        Give(99);
        EngineLoop.Run(2);
        row.AddLevel();
        Assert.NotEmpty(modal.PreviewLeranList);
        row.DownLevel();
        Assert.Empty(modal.PreviewLeranList);
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Throws the dice, clicks the tile (no rival on it) and answers the dialogs until cond holds.
    /// </summary>
    static void Land(MasuType type, int dice, Func<bool> cond)
    {
        // The rival is removed from the tile first, so landing there starts no challenge.
        Tile(type).SetNPCData(null);
        ThrowDice(dice);
        ClickTile(Tile(type));
        Until(() =>
        {
            var ask = Modal<YesNoDialogueModal>();
            if (ask != null) { ask.Yse(); ask.DoClose(); }
            Modal<CharacterStatusChangeModal>()?.DoClose();
            return cond();
        });
    }

    [Fact]
    public void BattleTileWonAddsItsEnemiesExpAndGoldAndKeepsTheHpLeft()
    {
        // The Level tile is replaced by a battle tile.
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { SmallBoard.Replace("Level_1", "BattleZako_1") });
        var p = DRAUserData.Instance.IkuseiData.Property.BaseProperty;
        // Strong stats win the battle, while exp 3 and 7 coins serve as baselines for the sums
        // below.
        p.m_hp = p.m_currentHp = 500;
        p.m_str = p.m_vit = p.m_int = p.m_end = p.m_agi = p.m_lck = 200;
        p.m_exp = 3;
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 7);
        int turns = DRAGameMaster.Instance.RemainTurn;
        Land(MasuType.BattleZako_1, 3, () => Modal<BattleModal>() != null);
        var modal = Modal<BattleModal>();
        Until(() =>
        {
            if (modal.stateMachine.state_.LastState == "BattleSystemGetCommand")
            {
                modal.stateMachine.SetSelectedNormalAttack();
                EngineLoop.Run(1);
                modal.BattleEnemySlots.First(s => s.IsAlive()).SelectArea.OnPointerClick(null);
            }
            return Modal<BattleModal>() == null;
        }, 30000);
        StopHere(turns);
        var enemies = modal.BattleData.IkuseiEnemyDatas;
        Assert.True(modal.BattleResultData.IsBattleWin);
        // Coins and exp rise by the total over this battle's enemies, and the hp left in slot 0
        // carries back to the run.
        Assert.Equal(7 + enemies.Sum(e => e.FallenG), DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
        Assert.Equal(3 + enemies.Sum(e => e.Exp), p.GetExp());
        Assert.Equal(modal.BattleCharacterSlots[0].Property.GetBP().GetCurrentHp(), p.GetCurrentHp());
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AbilityFreeCardTreasureAndEntranceTilesGiveWhatTheyName()
    {
        // From Start_1, each one-step throw reaches the next tile: Ability, FreeCard,
        // RandomTreasure, then Entrance.
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { "Entrance_1|0,RandomTreasure_1|0,FreeCard_1|0,Ability|0,Start_1|0" });
        var bag = DRAUserData.Instance.IkuseiData.CardBag;
        int turns = DRAGameMaster.Instance.RemainTurn;

        // Ability: the chosen colour's fragments, the special throw times the tile's power.
        Land(MasuType.Ability, 1, () => Modal<AbilityMasuEventModal>() != null);
        var ability = Modal<AbilityMasuEventModal>();
        // Button 1 is the blue colour, as the asserts below show.
        ability.FragmentButtons[1].OnPointerClick(null);
        EngineLoop.Run(3);
        // The special throw is fixed at 4, so blue becomes 4 × the tile's power and red stays 0.
        DRAGameMaster.Instance.DebugDiceResult = 4;
        var dice = Modal<ThrowDiceModal>();
        dice.DiceButton.OnPointerClick(null);
        dice.Dice.AnimationEnd();
        dice.Dice.DoFadeOutEvent();
        Until(() => ability.CloseButton.activeSelf);
        Assert.Equal(4 * ability.GetFragmentPower, DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue));
        Assert.Equal(0, DRACoinManager.Instance.GetDataByEnum(FragmentType.Red));
        ability.DoClose();
        // Passes the count from before the move, then lowers the tracked count for the next
        // landing.
        StopHere(turns--);

        // Free cards: three drawn, but the bag holds five.
        for (int i = 0; i < 4; i++) bag.AddCard(IkuseiCardDataManager.Instance.GetCardListByCardId(1).GetSimpleCard());
        Land(MasuType.FreeCard_1, 1, () => DRAGameMaster.Instance.RemainTurn < turns);
        // Land already waited for the drop, so only the tracked count is lowered here.
        turns--;
        Assert.Equal(5, bag.CardBag.Count);

        // A treasure card into the full bag: one card has to go.
        Land(MasuType.RandomTreasure_1, 1, () => Modal<RandomTreasureChestModal>() != null);
        var chest = Modal<RandomTreasureChestModal>();
        UnityEngine.Random.InitState(9); // the arrow stops on slot 2, a card
        chest.TreasureBtn.OnPointerClick(null);
        Until(() => Modal<CardItemBackpackModal>() != null);
        var cards = Modal<CardItemBackpackModal>();
        // The first card is thrown out to make room for the treasure card.
        cards.buttons[0].OnPointerClick(null);
        cards.OnUseCard();
        cards.DoClose();
        Until(() => chest.Description.activeSelf);
        Assert.Equal(5, bag.CardBag.Count);
        Assert.Contains(bag.CardBag, c => c.m_ID == 13);
        chest.PlayClose();
        chest.DoClose(); // the end of its closing animation
        StopHere(turns--);

        // Entrance 1 leads into the Cottage map.
        Land(MasuType.Entrance_1, 1, () => DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.Cottage);
        EngineLoop.Run(60);
        Assert.StartsWith("Entrance", DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString());
        Assert.Contains(MasuSelecter.Instance.GetAllMasuList(), m => m.masuType == MasuType.BattleBoss_10);
        Assert.Empty(EngineLoop.Errors);
    }
    [Fact]
    public void BossWonOnABoardWithoutAbilityTilesBecomesOneAndFinishesTheMission()
    {
        // The Event tile before Start_1 becomes a boss tile.
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { SmallBoard.Replace("Event_1|0,Start", "BattleBoss_1|0,Start") });
        var p = DRAUserData.Instance.IkuseiData.Property.BaseProperty;
        p.m_hp = p.m_currentHp = 900;
        p.m_str = p.m_vit = p.m_int = p.m_end = p.m_agi = p.m_lck = 400;
        // Progress 1 must become 2 after the boss falls.
        DRAUserData.Instance.IkuseiData.MissionProgress = 1;
        int turns = DRAGameMaster.Instance.RemainTurn;
        // The game object is kept because the tile's type changes once the boss is won.
        var boss = Tile(MasuType.BattleBoss_1).gameObject;
        Land(MasuType.BattleBoss_1, 1, () => Modal<BattleModal>() != null);
        var modal = Modal<BattleModal>();
        Until(() =>
        {
            if (modal.stateMachine.state_.LastState == "BattleSystemGetCommand")
            {
                modal.stateMachine.SetSelectedNormalAttack();
                EngineLoop.Run(1);
                modal.BattleEnemySlots.First(s => s.IsAlive()).SelectArea.OnPointerClick(null);
            }
            return Modal<BattleModal>() == null;
        }, 30000);
        StopHere(turns);
        Assert.True(modal.BattleResultData.IsBattleWin);
        Assert.Equal(MasuType.Ability, boss.GetComponent<Masu>().masuType);
        Assert.Same(boss.GetComponent<Masu>(), DRAGameMaster.Instance.Player.currentStopMasu);
        Assert.Equal(2, DRAUserData.Instance.IkuseiData.MissionProgress);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void FriendCardShopAndTreasureTilesNameTheirTileAndPassTheTurn()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N, new[] { "Treasure_1|0,CardShop_1|0,Friend_1|0,Level_1|0,Level_1|0,Start_1|0" });
        // The first throw of 3 reaches Friend_1, three entries before Start_1; each later throw of
        // 1 reaches the next entry along.
        int turns = DRAGameMaster.Instance.RemainTurn, dice = 3;
        foreach (var (type, name) in new[] { (MasuType.Friend_1, "Friend Square"), (MasuType.CardShop_1, "Card Shop"), (MasuType.Treasure_1, "Treasure Square") })
        {
            Land(type, dice, () => Modal<MasuModal>() != null);
            Assert.Equal(name + " に止まりました", Modal<MasuModal>().Title.text);
            StopHere(turns--);
            // Closed only after the turn has passed.
            Modal<MasuModal>().CloseModal();
            EngineLoop.Run(30);
            dice = 1;
        }
        Assert.Empty(EngineLoop.Errors);
    }
    [Fact]
    public void ChallengeWonAtTheFootOffersRewardsAndTheCoinsAreAdded()
    {
        StartRun(1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N);
        var foot = MasuSelecter.Instance.GetMasuByuId(71); // the challenge tile
        // An existing rival is moved onto the foot tile.
        MasuSelecter.Instance.GetAllMasuList().First(m => m.GetNPCData() != null).SendNPCDataToNextMasu(foot);
        // The player is put on the first neighbour the foot tile has, so a throw of 1 reaches it.
        // The movement hints are then rebuilt for the new spot.
        DRAGameMaster.Instance.Player.SetToMasuPosition(new[] { foot.upPath, foot.downPath, foot.leftPath, foot.rightPath }.First(m => m != null));
        CharacterMoveDirectionHint.Instance.RemoveAllHint();
        CharacterMoveDirectionHint.Instance.CalculateNextMovableMasu(6);
        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 7);
        int turns = DRAGameMaster.Instance.RemainTurn;
        ThrowDice(1);
        ClickTile(foot);
        Until(() =>
        {
            var ask = Modal<YesNoDialogueModal>();
            if (ask != null) { ask.Yse(); ask.DoClose(); }
            Modal<CharacterStatusChangeModal>()?.DoClose();
            return Modal<BattleModal>() != null;
        });
        Assert.Contains(DRAUserData.Instance.IkuseiData.CardBag.CardBag, c => c.m_ID == 42);
        var modal = Modal<BattleModal>();
        Until(() =>
        {
            if (modal.stateMachine.state_.LastState == "BattleSystemGetCommand")
            {
                // Strength and agility are raised before each command so the party wins.
                var bp = modal.BattleCharacterSlots[0].Property.GetBP(); // the rival copies the base stats less one
                bp.m_str = bp.m_agi = 999;
                modal.stateMachine.SetSelectedNormalAttack();
                EngineLoop.Run(1);
                modal.BattleEnemySlots.First(s => s.IsAlive()).SelectArea.OnPointerClick(null);
            }
            return Modal<BattleModal>() == null;
        }, 30000);
        Until(() => Modal<NPCBattleRewardSelectModal>() != null);
        var reward = Modal<NPCBattleRewardSelectModal>();
        // The buttons show the reward list in order.
        Assert.Equal(reward.rewardList, reward.buttons.Select(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>().text));
        reward.buttons[2].OnPointerClick(null); // the coins: 500 at mission progress 0
        reward.DoClose(); // the end of its closing animation
        StopHere(turns);
        // 7 + 500, shown on the page as "507".
        Assert.Equal(7 + 500, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
        Assert.Equal("507", TalentPlanGame.Instance.CoinText.text);
        Assert.False(DRAGameMaster.Instance.Player.isGotChallengeCardState);

        // The level reward: five times the level tile's roll.
        Browser.ShowModal("NPCBattleRewardSelectModal");
        EngineLoop.Run(2);
        Modal<NPCBattleRewardSelectModal>().buttons[0].OnPointerClick(null);
        Until(() => Modal<CharacterStatusChangeModal>() != null);
        int lv = DRAUserData.Instance.IkuseiData.Property.BaseProperty.GetLv();
        // The level starts at 1 and rises by 5 × the roll; for example, a roll of 2 gives 11.
        Assert.True(lv > 1 && (lv - 1) % 5 == 0, "Lv " + lv);
        Assert.Empty(EngineLoop.Errors);
    }
}
