/*
 * Drives the game end to end under xUnit, from a freshly built boot scene to the main menu and on
 * to the vending, gallery and option pages. Each test instance points persistent data at its own
 * temp folder and serves the repository's data over loopback, then Boot resets the engine loop and
 * download queues and clicks Start. GoTo runs a navigation action and pumps EngineLoop until the
 * browser's current page is named after the requested component type, so page names must equal
 * those class names. Draw, Press and OnPage drive buttons and read components on the current page
 * or the modal layer directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DraVending;
using Servers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Vending, gallery and coins, from the start's scene booted straight to the main menu.
/// </summary>
public class VendingTests : IDisposable
{
    readonly FileServer server_;
    /// <summary>
    /// A Guid in "N" format gives each test instance its own folder, so coins and prefs saved by
    /// one test are not read by another.
    /// </summary>
    readonly string dataDir_ = Path.Combine(Path.GetTempPath(), "vendingtests_" + Guid.NewGuid().ToString("N"));


    public VendingTests()
    {
        // Set before ServeData and any Boot, so everything the game saves during this test lands
        // in this instance's folder.
        Application.persistentDataPath = dataDir_;
        server_ = TestBoot.ServeData();
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
    }

    static GameObject Page() => Browser.Instance.CurrentPage;

    static T GoTo<T>(Action go) where T : Component
    {
        go();
        // The RunUntil call pumps up to 600 frames, and the assertion fails the test if the page
        // never arrives.
        Assert.True(EngineLoop.RunUntil(() => Page() != null && Page().name == typeof(T).Name, 600));
        // Twenty more frames let the new page finish setting itself up before its component is
        // read.
        EngineLoop.Run(20);
        return Page().GetComponent<T>();
    }

    /// <summary>
    /// A fresh start of the program: boots to the main menu.
    /// </summary>
    static DraMenu Boot()
    {
        // The download queues are static lists, so entries left by an earlier boot in the same
        // process are cleared here.
        EngineLoop.Reset();
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        InitializeScene.StartUrl = "DraMenu";
        var scene = BootScene.Build();
        // Ten frames let the title selector build its StartButton before it is looked up.
        EngineLoop.Run(10);
        return GoTo<DraMenu>(() => scene.TitleSelector.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null));
    }

    static IEnumerable<T> OnPage<T>() where T : Component => Page().GetComponentsInChildren<T>();

    /// <summary>
    /// Presses a draw button and taps through the cards shown one at a time; gives their names.
    /// </summary>
    static List<string> Draw(string button)
    {
        var machine = Browser.Instance.PageTop.GetComponentInChildren<DraGachaMonoMachineModal>();
        machine.transform.Find(button).GetComponent<Button>().OnPointerClick(null);
        var shown = new List<string>();
        // Each pass waits up to 30 frames for a drawn-card modal, and the loop ends on the first
        // wait that times out. A one-turn draw therefore shows one card and then stops, and a
        // ten-turn draw yields ten names.
        while (EngineLoop.RunUntil(() => Browser.ExistModal("DraGachaShowDrawnCardModal"), 30))
        {
            var cards = Browser.Instance.PageTop.GetComponentsInChildren<DraGachaShowDrawnCardModal>();
            Assert.Single(cards);
            EngineLoop.Run(2);
            var name = cards[0].debugCardInfoText.text;
            // The pattern is the rarity letter, or "present", followed by a three-digit id. Only
            // non-present cards must also carry a sprite of the same name.
            Assert.Matches("^card_(n|r|s|u|present)_0\\d\\d$", name);
            if (!name.StartsWith("card_present")) Assert.Equal(name, cards[0].CardImg.sprite.name);
            shown.Add(name);
            // Tapping the full-screen button dismisses this card, so the next wait sees only the
            // following one.
            cards[0].FullScreenBtn.OnPointerClick(null);
            EngineLoop.Run(2);
        }
        return shown;
    }

    [Fact]
    public void MonoMachineShowsOneThenTenDrawsInTurn()
    {
        var vending = GoTo<DraVendingPage>(Boot().GoToShop);
        vending.OnSelect(vending.MachineButtons[0].gameObject);
        Assert.True(Browser.ExistModal("DraGachaMonoMachineModal"));
        Assert.Single(Draw("oneTurnBtn"));
        Assert.Equal(10, Draw("tenTurnBtn").Count);
    }

    static void Press(Transform root, string path) => root.Find(path).GetComponent<Button>().OnPointerClick(null);

    [Fact]
    public void MachinesCloseAndVendingAndOptionLeadBackToTheMenu()
    {
        var vending = GoTo<DraVendingPage>(Boot().GoToShop);
        foreach (var machine in vending.MachineButtons)
        {
            vending.OnSelect(machine.gameObject);
            EngineLoop.Run(2);
            // Selecting any machine opens exactly one modal, and closing it leaves the modal layer
            // empty.
            Assert.Equal(1, Browser.Instance.PageTop.childCount);
            Press(Browser.Instance.PageTop.GetChild(0), "CloseButton");
            EngineLoop.Run(2);
            Assert.Equal(0, Browser.Instance.PageTop.childCount);
        }
        GoTo<DraMenu>(() => Press(vending.transform, "Side/BackButton")).GoToOption();
        Assert.True(EngineLoop.RunUntil(() => Page()?.name == "DraOption", 600));
        GoTo<DraMenu>(() => Press(Page().transform, "BackButton"));
    }

    [Fact]
    public void EachRarityIsShownWithItsOwnPicture()
    {
        Boot();
        var names = new List<string>();
        // One RewardID, 7, is used for every rarity, so only the prefix differs in the expected
        // "_007" names.
        foreach (var r in new[] { RewardType.REWARD_CARD_N, RewardType.REWARD_CARD_R, RewardType.REWARD_CARD_S, RewardType.REWARD_CARD_U, RewardType.REWARD_PRESENT })
        {
            Browser.ShowModal("DraGachaShowDrawnCardModal", new ModalOption { Param = new Reward { Rarity = r, RewardID = 7 } });
            EngineLoop.Run(2);
            var card = Browser.Instance.PageTop.GetComponentInChildren<DraGachaShowDrawnCardModal>();
            names.Add(card.debugCardInfoText.text);
            card.OnCheck();
            EngineLoop.Run(2);
        }
        Assert.Equal(new[] { "card_n_007", "card_r_007", "card_s_007", "card_u_007", "card_present_007" }, names);
    }

    [Fact]
    public void OddsMakeTheSamePoolInAnyCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        // German culture writes decimals with a comma, which tests that the fractional odds are
        // handled independently of culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var machine = new GameObject("Machine").AddComponent<DraGachaMachineSystem>();
            // The odds add up to 100, and 10000 slots means 100 slots per percent, so each 0.01
            // entry gets exactly one slot.
            machine.CreateProbabilitySlotList(new List<float> { 80, 15, 0.01f, 0.01f, 4.98f });
            Assert.Equal(10000, machine.TotalSlotAmount);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void GalleryShowsTheChosenEventsPortraits()
    {
        var menu = GoTo<DraEventGalleryMenu>(Boot().GoToEventGallery);
        menu.SetUpViewData("V3");
        EngineLoop.Run(1);
        var cards = OnPage<DraEventGalleryCharacterCard>().ToList();
        Assert.Equal(new[] { "Gen", "Haru", "Iroha" }, cards.Select(c => c.characterData.NameShort));
        var view = GoTo<DraEventGalleryView>(cards[1].CardClick);
        Assert.Equal("Haru", view.transform.Find("Header/Name").GetComponent<TextMeshProUGUI>().text);
        var events = OnPage<DraEventGalleryViewDataObject>().ToList();
        Assert.Equal(new[] { "Case file", "Clue" }, events.Select(e => e.thisObjData.GalleryShowUpString));
        var pictures = Page().transform.Find("Pictures").GetComponentsInChildren<Image>();
        // Only the first two pictures carry thumbnails, one per event listed.
        Assert.Equal(new[] { "NCardThumbnail007", "NCardThumbnail008" }, pictures.Take(2).Select(p => p.sprite.name));
        events[1].OnPointerClick(null);
        Assert.Equal("NCardThumbnail008", pictures[1].sprite.name);
        // After the second event is clicked, its thumbnail stays while the first and third
        // pictures are fully transparent.
        Assert.Equal(new[] { 0f, 0f }, new[] { pictures[0].color.a, pictures[2].color.a });

        menu = GoTo<DraEventGalleryMenu>(view.GoToDraEventGalleryMenu);
        menu.SetUpViewData("ZZS");
        EngineLoop.Run(1);
        GoTo<DraEventGalleryView>(OnPage<DraEventGalleryCharacterCard>().First().CardClick);
        // This event has no entries for its first character, so the view lists none.
        Assert.Empty(OnPage<DraEventGalleryViewDataObject>());
    }

    [Fact]
    public void CoinsShowOnMenuAndVendingAlsoAfterRestart()
    {
        var menu = Boot();
        var amounts = new[] { 120, 30, 7, 2 };
        // Casting 0 to 3 to CoinType gives one amount per coin type, in the order the vending page
        // lists them.
        for (int i = 0; i < amounts.Length; i++) DRACoinManager.Instance.AddDataByEnum((CoinType)i, amounts[i]);
        Assert.Equal(new[] { "120", "30", "7", "2" }, GoTo<DraVendingPage>(menu.GoToShop).CoinCountTmUis.Select(t => t.text));

        // Same folder under another name: the prefs are read back from disk.
        Application.persistentDataPath = Path.Combine(dataDir_, ".");
        menu = Boot();
        // The menu shows only the first three coin types, while vending shows all four.
        Assert.Equal(new[] { "120", "30", "7" }, new[] { menu.MonokumaShirubaCoin, menu.MonokumaKiniroCoin, menu.MonomiCoin }.Select(t => t.text));
        Assert.Equal(new[] { "120", "30", "7", "2" }, GoTo<DraVendingPage>(menu.GoToShop).CoinCountTmUis.Select(t => t.text));
    }
}
