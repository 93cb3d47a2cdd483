using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Game;
using Servers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Boots with GameSetting.EnableDownload on against the file server stand-in's CFS data (data/tag,
/// data/bucket, data/object).
/// </summary>
public class DownloadTests : IDisposable
{
    readonly FileServer server_;
    readonly string dir_ = Path.Combine(Path.GetTempPath(), "downloadtests_" + Guid.NewGuid().ToString("N"));


    public DownloadTests()
    {
        Application.persistentDataPath = dir_;
        // A null StartUrl leaves the boot on its default route, which the tests expect to end on
        // DraTitle.
        InitializeScene.StartUrl = null;
        server_ = TestBoot.ServeData();
        // An empty tag makes the boot use its default tag unless a test sets one.
        GameSetting.CfsTag = "";
        GameSetting.EnableDownload = true;
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
        GameSetting.EnableDownload = false;
        GameSetting.CfsTag = "";
        CommandLineParser.CfsTag = null;
        CommandLineParser.DownloadOnly = false;
        // QuitRequested is reset because the download-only test sets it.
        Application.QuitRequested = false;
    }

    /// <summary>
    /// A fresh process on the same data folder: builds the boot scene and presses Start; gives whether
    /// the title page was reached and the gauge texts shown.
    /// </summary>
    static (bool, List<string>) Boot(Action<InitializeScene> beforeStart = null, int frames = 3000)
    {
        EngineLoop.Reset();
        // Both queues are static and would carry entries from an earlier Boot.
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        var scene = BootScene.Build();
        EngineLoop.Run(10);
        // The hook runs after the scene is built but before Start is pressed.
        beforeStart?.Invoke(scene);
        scene.TitleSelector.transform.Find("StartButton").GetComponent<Button>().OnPointerClick(null);
        var steps = new List<string>();
        var ok = EngineLoop.RunUntil(() =>
        {
            // A text is added only when it differs from the last one, so frames reading "A", "A",
            // "B" record ["A", "B"].
            if (scene != null && steps.LastOrDefault() != scene.ProgressText.text) steps.Add(scene.ProgressText.text);
            return Browser.Instance.CurrentPage?.name == "DraTitle";
        }, frames);
        return (ok, steps);
    }

    [Fact]
    public void BootDownloadsPacksAndCfsCopiesNativeDataOnce()
    {
        var (ok, steps) = Boot();
        Assert.True(ok);
        Assert.Empty(EngineLoop.Errors);
        Assert.True(File.Exists(Path.Combine(dir_, "initialpack-dra.finish")));
        // After download, G.FileSystem is the RogueFileSystem built from the fetched packs.
        Assert.Same(RogueFileSystem.Instance, G.FileSystem);
        Assert.Equal("scene c00\n", G.FileSystem.ReadAllText("drv3_data/wrd/c00.txt"));
        // The CFS copy differs from the packed one and wins; the gzipped object arrives unpacked.
        Assert.Equal("ui_title ui_common ui_font\n", G.FileSystem.ReadAllText("static/dependency.txt"));
        Assert.Equal("1000 model/chara_000\n", G.FileSystem.ReadAllText("static/fbx_list.txt"));
        // Native data is also copied as plain files into the data folder.
        Assert.Equal("scene c00\n", File.ReadAllText(Path.Combine(dir_, "wrd", "c00.txt")));
        Assert.Equal("start=title\n", File.ReadAllText(Path.Combine(dir_, "init.txt")));
        // A DataSetup step appears on the first boot, when the copy runs.
        Assert.Contains(steps, s => s.StartsWith("DataSetup"));

        File.Delete(Path.Combine(dir_, "init.txt"));
        (ok, steps) = Boot();
        Assert.True(ok);
        // The second boot neither copies again nor restores the deleted file, so the copy happens
        // only once per folder.
        Assert.False(File.Exists(Path.Combine(dir_, "init.txt")));
        Assert.DoesNotContain(steps, s => s.StartsWith("DataSetup"));
    }

    [Fact]
    public void LinkStartReadsTheDownloadedDependencyLists()
    {
        var peer = new LogicPeer();
        peer.Start(0);
        GameSetting.LogicPort = peer.Port;
        GameSetting.DllEnabled = true;
        try
        {
            var (ok, _) = Boot();
            Assert.True(ok);
            Assert.Empty(EngineLoop.Errors);
            // static/fbx_list.txt of the CFS files, read by GameManager.Init after static/dependency.txt.
            Assert.Equal("model/chara_000", PkgResourceManager.Instance.FindByAddress(0x1000, false).PkgObject.Name);
        }
        finally
        {
            GameSetting.DllEnabled = false;
            peer.Stop();
        }
    }

    [Fact]
    public void ServerChosenInTheSelectorIsDownloadedNextBoot()
    {
        EngineLoop.Reset();
        var scene = BootScene.Build();
        EngineLoop.Run(10);
        scene.TitleSelector.transform.Find("SelectServerButton").GetComponent<Button>().OnPointerClick(null);
        // Waits up to 60 frames for the server list to show a third item.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Item:2") != null, 60));
        Assert.Equal("develop", GameObject.Find("Item:2").GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
        // Choosing the item stores the server choice, which the next Boot turns into the tag
        // dra-develop.
        scene.TitleSelector.ServerSelector.OnItemClick(GameObject.Find("Item:2"));

        var (ok, _) = Boot();
        Assert.True(ok);
        Assert.Equal("dra-develop", GameSetting.CfsTag);
        // The develop tag's dependency list carries one extra entry, which shows its files were
        // fetched.
        Assert.Equal("ui_title ui_common ui_font ui_develop\n", G.FileSystem.ReadAllText("static/dependency.txt"));
    }

    [Fact]
    public void CfsTagOptionIsDownloadedAndDownloadOnlyQuitsThen()
    {
        CommandLineParser.CfsTag = "dra-develop";
        CommandLineParser.DownloadOnly = true;
        // The frame limit is shorter because download-only never reaches the title.
        var (ok, _) = Boot(frames: 600);
        Assert.False(ok);
        Assert.True(Application.QuitRequested);
        // No page is opened: the boot stops after the download and asks to quit.
        Assert.Null(Browser.Instance.CurrentPage);
        Assert.Equal("dra-develop", GameSetting.CfsTag);
        Assert.Equal("ui_title ui_common ui_font ui_develop\n", G.FileSystem.ReadAllText("static/dependency.txt"));
    }

    [Fact]
    public void TagTheServerLacksStopsTheBoot()
    {
        GameSetting.CfsTag = "dra-staging";
        var (ok, _) = Boot(frames: 600);
        Assert.False(ok);
        // The missing tag is reported with the -initialpack suffix appended.
        Assert.Contains(EngineLoop.Errors, e => e.Message == "CFS tag not found: dra-staging-initialpack");
        // Neither the finish marker nor the tag file is written, so a failed boot does not leave
        // the data marked as complete.
        Assert.False(File.Exists(Path.Combine(dir_, "initialpack-dra.finish")));
        Assert.False(File.Exists(Path.Combine(dir_, "initialpack-dra", "tag")));
    }
}
