using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Game;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LinkTests
{
    static void Boot()
    {
        EngineLoop.Reset();
        EngineLoop.ViewsDir = Path.Combine(TestBoot.RepoRoot(), "views");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "linktests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        new GameObject("ResourceCache").AddComponent<ResourceCache>();
    }

    // A boot-scene object: the prefab of that name instantiated.
    static T Place<T>(string name) where T : Component
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(name)).GetComponent<T>();
    }

    [Fact]
    public void LogicLinkSendsFrameDataAndUpdateFrameReachesViews()
    {
        Boot();
        var peer = new Servers.LogicPeer();
        peer.Start(0);
        try
        {
            peer.UpdateFrameBody = new Msg.UpdateFrame { DraEventDrama = new Msg.DraEventDrama { Mode = Msg.DraEventDrama.Types.Mode.Ready } }.ToByteArray();
            GameSetting.LogicHost = "127.0.0.1";
            GameSetting.LogicPort = peer.Port;
            GameSetting.DllEnabled = true;
            Place<AppBrowser>("AppBrowser");
            var gm = Place<GameManager>("GameManager");
            gm.SelectNo = 7;
            if (GameSetting.DllEnabled) GameManager.Instance.Init(false);

            var view = gm.GetGameView<DraEventDramaUiView>();
            // The peer answers on its own thread: frames run at real pace, up to five seconds.
            Assert.True(EngineLoop.RunUntil(() => { System.Threading.Thread.Sleep(1); return view.GetMode() == Msg.DraEventDrama.Types.Mode.Ready; }, 5000));
            Assert.True(view.GetState().Active);
            var sent = peer.ReceivedMessages.First(m => m.Name == "Msg.UpdateFrameData");
            Assert.Equal(7, Msg.UpdateFrameData.ParseFrom(sent.Body).SelectNo);
            Assert.Empty(EngineLoop.Errors);
        }
        finally
        {
            GameSetting.DllEnabled = false;
            peer.Stop();
        }
    }

    [Fact]
    public void SpriteListBuildsSpriteAtMessagePositionAndSize()
    {
        Boot();
        new GameObject("ShaderManager").AddComponent<ShaderManager>();
        new GameObject("PkgResourceManager").AddComponent<PkgResourceManager>();
        var manager = Place<SpriteManager>("SpriteManager");

        // Corners (x, y, u, v) in native pixels: a 200 x 100 quad centred at (200, 250).
        var sprite = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "t_title", FilePath = "logo" };
        sprite.Pos.AddRange(new float[] { 100, 200, 0, 0, 300, 200, 1, 0, 100, 300, 0, 1, 300, 300, 1, 1 });
        // A triangle (three corners) in the same list is drawn too.
        var triangle = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "t_title", FilePath = "arrow" };
        triangle.Pos.AddRange(new float[] { 500, 100, 0, 0, 600, 100, 1, 0, 500, 200, 0, 1 });
        var list = new Msg.SpriteList();
        list.Sprites.Add(sprite);
        list.Sprites.Add(triangle);
        ((IMessageProcessor)list).Process();

        var objs = manager.ObjectPlaces.GetComponentsInChildren<SpriteInfo>();
        Assert.Equal(new[] { "logo", "arrow" }, objs.Select(o => o.filePath));
        var obj = objs[0];
        Assert.True(obj.gameObject.activeSelf);
        var pos = obj.transform.localPosition;
        Assert.Equal(2.0f, pos.x, 4);
        Assert.Equal(8.3f, pos.y, 4);
        var size = obj.MeshFilter.mesh.bounds.size;
        Assert.Equal(2.0f, size.x, 4);
        Assert.Equal(1.0f, size.y, 4);
    }

    [Fact]
    public void CfsBucketDownloadedByTagIsReadThroughRogueFileSystem()
    {
        Boot();
        var body = Encoding.UTF8.GetBytes("dependency list");
        var hash = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        var root = Path.Combine(Application.persistentDataPath, "server");
        Directory.CreateDirectory(Path.Combine(root, "tag"));
        Directory.CreateDirectory(Path.Combine(root, "bucket"));
        Directory.CreateDirectory(Path.Combine(root, "object"));
        File.WriteAllText(Path.Combine(root, "tag", "dra-test"), "b0\n");
        File.WriteAllText(Path.Combine(root, "bucket", "b0"), $"static/dependency.txt,{body.Length},{body.Length},{Convert.ToHexString(hash)},o1\n");
        File.WriteAllBytes(Path.Combine(root, "object", "o1"), body);
        var server = Servers.FileServer.Start(root, 0);
        try
        {
            var downloader = new GameObject("Downloader").AddComponent<Cfs.Downloader>();
            var done = false;
            var cfsDownloader = new Cfs.CfsDownloader(new Cfs.CfsDownloader.DownloadParam
            {
                LocalRoot = Path.Combine(Application.persistentDataPath, "cfs"),
                Tag = "dra-test",
                BaseUrl = $"http://127.0.0.1:{server.Port}/",
                Downloader = downloader,
                FinishCallback = () => done = true,
            });
            downloader.StartCoroutine(cfsDownloader.Run(null));
            Assert.True(EngineLoop.RunUntil(() => done, 600));

            RogueFileSystem.Init(new IFileSystem[] { new CfsFileSystem(cfsDownloader.Cfs) });
            Assert.Equal("dependency list", RogueFileSystem.Instance.ReadAllText("static/dependency.txt"));
            var info = RogueFileSystem.Instance.GetFileInfo("static/dependency.txt");
            Assert.Equal(body.Length, info.Size);
            Assert.Equal(new Cfs.Hash128(hash, 0, 16), info.Hash);
        }
        finally
        {
            server.Stop();
        }
    }
}
