/*
 * Boots the scene built by BootScene against a file server that serves the data folder, then
 * follows the start: sheet checks with progress text, the title pages, cached sheets and a
 * StartUrl that skips the title. The constructor and Dispose reset static state between tests: the
 * engine, the download queues, StartUrl and Game.G's .pb index. BootTo presses Start and records
 * each page name the browser shows, and pages_ keeps that record for the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Servers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Boots the start's scene against the file server stand-in serving data/.
/// </summary>
public class StartTests : IDisposable
{
    /// <summary>
    /// Not readonly, because the cache test stops the server and starts a new one.
    /// </summary>
    FileServer server_;
    readonly List<string> pages_ = new List<string>();


    public StartTests()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "starttests_" + Guid.NewGuid().ToString("N"));
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        // A null StartUrl means the boot goes through the title pages.
        InitializeScene.StartUrl = null;
        ForgetPbIndex();
        server_ = TestBoot.ServeData();
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
        ForgetPbIndex();
    }

    /// <summary>
    /// G indexes the .pb files once a process: another test's pack must not be seen through it.
    /// </summary>
    static void ForgetPbIndex() => typeof(Game.G).GetField("filenameDict_", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

    /// <summary>
    /// Gives null both before the Browser exists and while it shows no page.
    /// </summary>
    string Page() => Browser.HasInstance && Browser.Instance.CurrentPage != null ? Browser.Instance.CurrentPage.name : null;

    static void Click(Component root, string name) => root.transform.Find(name).GetComponent<Button>().OnPointerClick(null);

    /// <summary>
    /// Presses Start on the title selector and runs until the page is shown, noting the pages passed.
    /// </summary>
    void BootTo(InitializeScene scene, string page, Action eachFrame = null)
    {
        Click(scene.TitleSelector, "StartButton");
        Assert.True(EngineLoop.RunUntil(() =>
        {
            // Runs the caller's check each frame before this frame's page is read.
            eachFrame?.Invoke();
            // A name is added only when it differs from the last one added, so a page shown over
            // many frames appears once.
            if (Page() != null && pages_.LastOrDefault() != Page()) pages_.Add(Page());
            return Page() == page;
        }, 3000));
        // Waits 60 more frames after reaching the page, so errors raised while it settles are
        // caught by the next line.
        EngineLoop.Run(60);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BootWaitsForStartLoadsEverySheetThenTitleLeadsToMenuWithCoins()
    {
        var scene = BootScene.Build();
        // Start has not been pressed, so after 120 frames the debug view shows, the selector is
        // locked and every sheet manager is queued.
        EngineLoop.Run(120);
        Assert.True(scene.DebugView.gameObject.activeSelf);
        Assert.True(scene.TitleSelector.Locked);
        Assert.Equal(BootScene.SheetManagers.Length, DataDownloader.InitializeDownloadQueue.Count);
        // The coin is set before the boot goes on, and the DraMenu at the end must show it as
        // "120".
        DRACoinManager.Instance.SetDataByEnum(CoinType.Monokuma, 120);

        var steps = new List<string>();
        var gauge = new List<float>();
        BootTo(scene, "DraTitle", () =>
        {
            // Guards the callback once the scene object reads as null.
            if (scene == null) return;
            if (steps.LastOrDefault() != scene.ProgressText.text) steps.Add(scene.ProgressText.text);
            gauge.Add(scene.ProgressSlider.value);
        });
        foreach (var t in BootScene.SheetManagers)
            Assert.Contains(steps, s => s.StartsWith($"Initializing (Checking {t.Name.Replace("Manager", "").Replace("Ikusei", "")} data)"));
        // Every sheet check must finish before the GamePages loading step begins.
        Assert.True(steps.FindLastIndex(s => s.StartsWith("Initializing")) < steps.FindIndex(s => s.StartsWith("Loading GamePages")));
        Assert.Contains(steps, s => s.StartsWith("Loading DraViews"));
        // The gauge must take more distinct values than there are sheets, so it moves by more than
        // one step per sheet.
        Assert.True(gauge.Distinct().Count() > BootScene.SheetManagers.Length);
        Assert.Equal(new[] { "TitlePage", "DraTitle" }, pages_);

        Click(Browser.Instance.CurrentPage.transform, "StartButton");
        Assert.True(EngineLoop.RunUntil(() => Page() == "DraMenu", 600));
        EngineLoop.Run(10);
        Assert.Equal("120", Browser.Instance.CurrentPage.GetComponent<DraMenu>().MonokumaShirubaCoin.text);
    }

    [Fact]
    public void EveryManagersSheetsAreLoadedAfterBoot()
    {
        BootTo(BootScene.Build(), "DraTitle");
        var character = CharacterDataManager.Instance.GetCharacterById(1);
        Assert.Equal("Akira", CommonTextManager.Instance.GetCharacterName(character.Name));
        var skill = SkillDataManager.Instance.GetSkillBySkillId(DraIkuseiEnums.SkillId.SKILL_ID_TOSSHIN_1);
        Assert.Equal("Charge", CommonTextManager.Instance.GetSkillName(skill.m_skillName));
        Assert.Equal("Slime", EnemyDataManager.Instance.GetEnemyByID(1).name);
        Assert.Equal("Move_1", IkuseiCardDataManager.Instance.GetCardListByCardId(1).m_ItemName);
    }

    [Fact]
    public void CachedSheetsAreNotTakenFromABootWithoutTheServer()
    {
        // Builds a scene and, after one frame, turns on the toggle that allows cached sheet data.
        InitializeScene CachingOn()
        {
            var scene = BootScene.Build();
            EngineLoop.Step();
            scene.TitleSelector.transform.Find("AllowGoogleDataCatchToggle").GetComponent<Toggle>().isOn = true;
            return scene;
        }
        // With the server stopped, this first boot with caching on cannot download anything.
        server_.Stop();
        Click(CachingOn().TitleSelector, "StartButton");
        EngineLoop.Run(300);

        // The engine and queues are reset by hand because the second boot runs inside the same
        // test.
        EngineLoop.Reset();
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        server_ = TestBoot.ServeData();
        BootTo(CachingOn(), "DraTitle");
        // The second boot must load the enemy sheet from the server rather than use anything
        // stored by the boot that had no server.
        Assert.Equal("Slime", EnemyDataManager.Instance.GetEnemyByID(1).name);
    }

    [Fact]
    public void UrlOptionBootsStraightToTheMainMenu()
    {
        InitializeScene.StartUrl = "DraMenu";
        var scene = BootScene.Build();
        EngineLoop.Run(10);
        BootTo(scene, "DraMenu");
        // Only DraMenu is recorded and is the only history entry, so no title page was shown on
        // the way.
        Assert.Equal(new[] { "DraMenu" }, pages_);
        Assert.Equal(new[] { "DraMenu" }, Browser.Instance.GetHistory());
    }
}
