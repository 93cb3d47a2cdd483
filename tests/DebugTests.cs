/*
 * Drives the debug menu, the Usami flower page and the logic link through the real boot scene. The
 * constructor gives each test its own persistentDataPath and a running FileServer, and Dispose
 * stops the server and resets the engine loop. Boot imitates a fresh process by clearing the
 * static download queues and the UsamiManager singleton, building the scene, pressing Start and
 * waiting for a named page. Choose and VisitFlowersAndBack click through pages by name. Static
 * settings a test changes are restored in finally blocks, because every class shares them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Servers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game debug menu, Usami flowers and the logic link, booted from the start's scene.
/// </summary>
public class DebugTests : IDisposable
{
    readonly FileServer server_;


    public DebugTests()
    {
        // The folder is never created here and stays for the test's lifetime, so a second Boot in
        // the same test sees the saved data.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "debugtests_" + Guid.NewGuid().ToString("N"));
        server_ = TestBoot.ServeData();
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
    }

    /// <summary>
    /// Gives null before any Browser exists, so the RunUntil lambdas can poll it from the first
    /// frame.
    /// </summary>
    static GameObject Page() => Browser.HasInstance ? Browser.Instance.CurrentPage : null;

    /// <summary>
    /// A fresh process: the scene, the sheet queue and the Usami singleton start anew; files stay.
    /// </summary>
    static void Boot(string url, string page)
    {
        EngineLoop.Reset();
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        // Clearing the private static _instance forces a new UsamiManager on the next boot, so
        // saved flower progress is read back from disk rather than kept in memory.
        typeof(UsamiManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        InitializeScene.StartUrl = url;
        var scene = BootScene.Build();
        EngineLoop.Run(10);
        scene.TitleSelector.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        // The result of RunUntil is asserted, so the boot must reach the named page within the
        // 3000-frame bound.
        Assert.True(EngineLoop.RunUntil(() => Page()?.name == page, 3000));
        EngineLoop.Run(30);
    }

    internal static void Choose(string prefix)
    {
        // The first item whose name starts with the prefix wins. A prefix that matches nothing
        // gives index -1, no "Item:-1" child is found, and the click fails instead of hitting
        // another item.
        var i = DebugMenu.CurrentItems.ToList().FindIndex(item => item.Name.StartsWith(prefix));
        DebugMenu.Instance.OnItemClick(DebugMenu.Instance.MenuPanel.transform.Find("Item:" + i).gameObject);
    }

    /// <summary>
    /// Visits the Usami flower page and comes back to the main menu; gives the Monokuma and Monomi counts shown.
    /// </summary>
    static (string, string) VisitFlowersAndBack()
    {
        // The counts are read only after coming back, because the main menu shows the rewards that
        // the flower page granted.
        Page().GetComponent<DraMenu>().GoToUsamiFollower();
        Assert.True(EngineLoop.RunUntil(() => Page()?.name == "DraUsamiFollower", 600));
        EngineLoop.Run(30);
        Page().transform.Find("BackButton").GetComponent<Button>().OnPointerClick(null);
        Assert.True(EngineLoop.RunUntil(() => Page()?.name == "DraMenu", 600));
        EngineLoop.Run(30);
        var menu = Page().GetComponent<DraMenu>();
        return (menu.MonokumaShirubaCoin.text, menu.MonomiCoin.text);
    }

    [Fact]
    public void GameDebugMenuUnlocksAFlowerWhoseRewardTheMainMenuShows()
    {
        Boot("DraMenu", "DraMenu");
        Assert.Equal("0", Page().GetComponent<DraMenu>().MonokumaShirubaCoin.text);
        DebugMenu.Instance.OnMenuButtonClick();
        // Each choice opens the next submenu, down to the unlock entry for flower id 8001.
        Choose("テスト");
        Choose("クァンテスト");
        Choose("Unlock 注射プロパチを全種類開けた id 8001");
        // The unlock pays 100 into the first count and nothing into the second.
        Assert.Equal(("100", "0"), VisitFlowersAndBack());
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void RecordedFlowerPaysOnceAndKeepsItsProgressAfterRestart()
    {
        Boot("DraMenu", "DraMenu");
        // Ten event squares in a run (EventMasu), then the run ends.
        for (int i = 0; i < 10; i++) UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(26, 1);
        // Reading the record turns the ten recorded squares into flower progress and pays the
        // reward.
        UsamiManager.Instance.ReadIkuseiUsamiRecord();
        Assert.Equal("50", VisitFlowersAndBack().Item2);

        // The second boot reloads from the same folder. Progress 10, the reward flag and a total
        // that is still 50 show the reward was paid only once.
        Boot("DraMenu", "DraMenu");
        var flower = UsamiManager.Instance.UsamiList.Single(u => u.ID == 26001);
        Assert.Equal(10, flower.NowProgress);
        Assert.True(flower.RewardBeenGetted);
        Assert.Equal("50", VisitFlowersAndBack().Item2);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SystemMenuShowsFpsCounterAndLogAndFpsOptionForcesTheRate()
    {
        // --fps 30 as CommandLineParser.Parse leaves it (the test process has its own arguments).
        CommandLineParser.TargetFps = 30;
        try
        {
            Boot("DraMenu", "DraMenu");
            // The forced rate is applied during boot.
            Assert.Equal(30, Application.targetFrameRate);
            Assert.DoesNotContain("fps counter", Program.Describe());
            DebugMenu.Instance.OnMenuButtonClick();
            Choose("システム");
            Choose("FPS表示");
            // Choosing the FPS item adds the counter to Program.Describe, showing the forced 30.
            Assert.Contains("== fps counter: 30 fps", Program.Describe());
            var log = DebugMenu.Instance.Log.transform.parent.gameObject;
            // The log item toggles the log panel's parent, so two choices show it and then hide it
            // again.
            Choose("ログ表示");
            Assert.True(log.activeInHierarchy);
            Choose("ログ表示");
            Assert.False(log.activeInHierarchy);
            Program.Click("MenuButton");
            Assert.Empty(EngineLoop.Errors);
        }
        finally
        {
            // Put back to 60 because CommandLineParser is static and shared by the later tests.
            CommandLineParser.TargetFps = 60;
        }
    }

    [Fact]
    public void LinkCarriesOmakeJumpAndVirtualPadPressInTheNextFrame()
    {
        // The peer's real port is read back after Start(0) and given to the game through
        // GameSetting.LogicPort before boot.
        var peer = new LogicPeer();
        peer.Start(0);
        GameSetting.LogicPort = peer.Port;
        GameSetting.DllEnabled = true;
        try
        {
            // The omake=rpg query lands on DraTitle and sends one jump request for the RPG mode.
            Boot("TitlePage?omake=rpg", "DraTitle");
            var jump = peer.ReceivedMessages.Single(m => m.Name == "Msg.DebugSceneJumpRequest");
            Assert.Equal(Msg.Progress.Types.ePROGRESS.ProgressRpgMode, Msg.DebugSceneJumpRequest.ParseFrom(jump.Body).DebugStartOmakeGame);

            // Frames sent before the press are counted, so only later frames are checked.
            var before = peer.ReceivedMessages.Count(m => m.Name == "Msg.UpdateFrameData");
            var cancel = AppBrowser.Instance.ViewHolder.GetComponentInChildren<PushCancel>();
            cancel.OnClick(cancel.gameObject);
            // The test waits for at least four new frame messages. Sleeping 1 ms a frame gives the
            // link time to deliver them.
            Assert.True(EngineLoop.RunUntil(() => { System.Threading.Thread.Sleep(1); return peer.ReceivedMessages.Count(m => m.Name == "Msg.UpdateFrameData") >= before + 4; }, 5000));
            // Frames already on their way carry nothing; the press rides in one frame only.
            var sent = peer.ReceivedMessages.Where(m => m.Name == "Msg.UpdateFrameData").Skip(before)
                .Select(m => Msg.UpdateFrameData.ParseFrom(m.Body).MouseButtonData).ToList();
            // Exactly one frame carries the Cancel bit (1 shifted by the command's index), and
            // every later frame carries 0.
            var pressed = sent.FindIndex(v => v != 0);
            Assert.Equal(1 << (int)VirtualInputManager.Command.Cancel, sent[pressed]);
            Assert.All(sent.Skip(pressed + 1), v => Assert.Equal(0, v));
            Assert.Empty(EngineLoop.Errors);
        }
        finally
        {
            // Restored so later tests boot without the link.
            GameSetting.DllEnabled = false;
            peer.Stop();
        }
    }
}
