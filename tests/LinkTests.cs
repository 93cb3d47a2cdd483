/*
 * Two engine tests. The first starts a loopback TCP listener whose background thread plays the
 * remote peer. It pushes encoded sprite, text, post-effect and event frames, then answers each
 * decoded input frame with a Ready frame and queues that input, so the test can check what the
 * boot scene drew and what input came back. The second lays out a tag, bucket and object tree on
 * disk and serves it over HTTP. It runs a Cfs download until its finish callback fires, then reads
 * the file through RogueFileSystem.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Game;
using UnityEngine;
using Xunit;

/// <summary>
/// The "Engine" collection keeps xUnit from running these tests in parallel with other classes in
/// it, which matters because both tests change static state such as EngineLoop and GameSetting.
/// </summary>
[Collection("Engine")]
public class LinkTests
{
    /// <summary>
    /// Resets the engine, points views at the repository's views folder and gives
    /// persistentDataPath a new GUID-named temp folder, so files from one run are not seen by the
    /// next.
    /// </summary>
    static void Boot()
    {
        EngineLoop.Reset();
        EngineLoop.ViewsDir = Path.Combine(TestBoot.RepoRoot(), "views");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "linktests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
    }

    /// <summary>
    /// UnicomBase.Encode turns the message into one byte frame, which is sent in a single Write.
    /// </summary>
    static void Write(Stream s, Google.ProtocolBuffers.Message msg)
    {
        var frame = UnicomBase.Encode(msg);
        s.Write(frame, 0, frame.Length);
    }

    /// <summary>
    /// The event name travels as a list of character codes, one int per char, so "c01" becomes 99,
    /// 48, 49.
    /// </summary>
    static Msg.DraEventDrama.Types.EventPair Event(string name, int hash)
    {
        var e = new Msg.DraEventDrama.Types.EventPair { Hash = hash };
        e.DraEvent.Name.Codes.AddRange(name.Select(c => (int)c));
        return e;
    }

    /// <summary>
    /// The peer's part: sends a sprite, a text and a Ready frame listing two events, then answers each
    /// frame of input with a plain Ready frame, keeping the input received.
    /// </summary>
    static void Peer(TcpListener listener, ConcurrentQueue<Msg.UpdateFrameData> received)
    {
        // Blocks until the game connects; the using closes the client when Peer returns, including
        // after the read loop ends.
        using var client = listener.AcceptTcpClient();
        var s = client.GetStream();
        var sprites = new Msg.SpriteList();
        // Corners (x, y, u, v) in native pixels: a 200 x 100 quad centred at (200, 250).
        var sprite = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "t_title", FilePath = "logo" };
        // Sixteen floats make four corners of four values each; x spans 100..300 and y 200..300,
        // which the test expects as a mesh 2 wide and 1 high, so 100 native pixels make one unit.
        sprite.Pos.AddRange(new float[] { 100, 200, 0, 0, 300, 200, 1, 0, 100, 300, 0, 1, 300, 300, 1, 1 });
        sprites.Sprites.Add(sprite);
        // A triangle (three corners) is drawn as well; a sprite of two corners is left out.
        var triangle = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "t_title", FilePath = "corner" };
        triangle.Pos.AddRange(new float[] { 100, 200, 0, 0, 300, 200, 1, 0, 100, 300, 0, 1 });
        var broken = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "t_title", FilePath = "broken" };
        // Only eight floats, two corners, so the test expects no drawn object named broken.
        broken.Pos.AddRange(new float[] { 100, 200, 0, 0, 300, 200, 1, 0 });
        sprites.Sprites.Add(triangle);
        sprites.Sprites.Add(broken);
        Write(s, sprites);
        var texts = new Msg.TextList();
        // Two characters, each a box (left, top, right, bottom) and an upper and lower colour.
        var text = new Msg.TextList.Types.TextInfo();
        text.Codes.AddRange(new uint[] { 'H', 'i' });
        // Boxes (100,100,140,150) and (140,100,180,150); the first centre (120,125) becomes x
        // 120/100 = 1.2 and y (1080 - 125)/100 = 9.55 in the test.
        text.Pos.AddRange(new float[] { 100, 100, 140, 150, 140, 100, 180, 150 });
        text.Vcolor.AddRange(new uint[] { 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF });
        texts.Texts.Add(text);
        Write(s, texts);
        // Fast noise: power, top and bottom of the lower band, then of the upper band.
        var noise = new Msg.PostEffectFilter();
        var filter = new Msg.PostEffectFilter.Types.PostEffectFilterInfo { Command = Msg.PostProcessCommand.PostProcessFastNoize, State = 1 };
        // The test later reads the upper band as _up_sin_y_max 0.9 and _up_sin_y_min 0.1, and the
        // lower band as _down 0.8 and 0.2.
        filter.F.AddRange(new float[] { 1, 0.8f, 0.2f, 2, 0.9f, 0.1f });
        noise.Filters.Add(filter);
        Write(s, noise);
        // This event-less Ready frame is the reply reused for every input; the two-event frame
        // below is sent only once.
        var ready = new Msg.UpdateFrame { DraEventDrama = new Msg.DraEventDrama { Mode = Msg.DraEventDrama.Types.Mode.Ready } };
        var events = new Msg.UpdateFrame { DraEventDrama = new Msg.DraEventDrama { Mode = Msg.DraEventDrama.Types.Mode.Ready } };
        events.DraEventDrama.EventsData.Add(Event("c01_prologue", 11));
        events.DraEventDrama.EventsData.Add(Event("c01_night", 12));
        Write(s, events);
        var len = new byte[4];
        try
        {
            // Each input frame is a 4-byte length, read with BitConverter in machine byte order,
            // then that many bytes; with throwOnEndOfStream false, a closed connection returns
            // fewer than 4 bytes and ends the loop.
            while (s.ReadAtLeast(len, 4, false) == 4)
            {
                var frame = new byte[BitConverter.ToInt32(len, 0)];
                s.ReadExactly(frame);
                // Only UpdateFrameData messages are queued and answered; any other decoded message
                // gets no reply.
                if (UnicomBase.Decode(frame) is Msg.UpdateFrameData data)
                {
                    received.Enqueue(data);
                    Write(s, ready);
                }
            }
        }
        catch (IOException) { }
    }

    [Fact]
    public void PeerSpritesTextsNoiseAndEventsAreDrawnInTheBootSceneAndPadPressesGoBack()
    {
        var server = TestBoot.ServeData();
        // Port 0 lets the OS pick a free port, read back from LocalEndpoint so the game connects
        // to this listener.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var received = new ConcurrentQueue<Msg.UpdateFrameData>();
        // A background thread, so a peer still blocked in accept or read does not keep the test
        // process alive.
        new Thread(() => Peer(listener, received)) { IsBackground = true }.Start();
        GameSetting.LogicHost = "127.0.0.1";
        GameSetting.LogicPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        GameSetting.DllEnabled = true;
        try
        {
            EngineLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "linktests_" + Guid.NewGuid().ToString("N"));
            // Static download queues and the start URL are cleared so the boot scene starts the
            // same way whatever ran earlier.
            DataDownloader.InitializeDownloadQueueName.Clear();
            DataDownloader.InitializeDownloadQueue.Clear();
            InitializeScene.StartUrl = null;
            BootScene.Build();
            EngineLoop.Run(10);
            Program.Click("Start");
            // The peer answers on its own thread: frames run at real pace, up to five seconds.
            Assert.True(EngineLoop.RunUntil(() => { Thread.Sleep(1); return received.Count > 5; }, 5000));
            var view = GameManager.Instance.GetGameView<DraEventDramaUiView>();

            var drawn = SpriteManager.Instance.ObjectPlaces.GetComponentsInChildren<SpriteInfo>();
            // Sorting the paths makes the check independent of the order in which children are
            // returned.
            Assert.Equal(new[] { "corner", "logo" }, drawn.Select(o => o.filePath).OrderBy(p => p));
            var obj = drawn.Single(o => o.filePath == "logo");
            Assert.Equal("logo", obj.filePath);
            // The logo centre (200, 250) becomes x 200/100 = 2.0 and y (1080 - 250)/100 = 8.3.
            Assert.Equal(2.0f, obj.transform.localPosition.x, 4);
            Assert.Equal(8.3f, obj.transform.localPosition.y, 4);
            Assert.Equal(2.0f, obj.MeshFilter.mesh.bounds.size.x, 4);
            Assert.Equal(1.0f, obj.MeshFilter.mesh.bounds.size.y, 4);
            var glyphs = TextManager.Instance.ObjectPlaces.GetComponentsInChildren<TextInfo>();
            Assert.Equal(2, glyphs.Length);
            // Each glyph sits at the centre of its box, y flipped from 1080 and scaled by 1/100.
            Assert.Equal(new Vector3(1.2f, 9.55f, 0), glyphs[0].transform.localPosition);
            Assert.Equal(new[] { "c01_prologue", "c01_night" }, view.DraEventList.GetComponentsInChildren<DraEventListItem>().Select(i => i.Name.text));
            // The description shows each event as name and hash, here hash 12 from
            // Event("c01_night", 12).
            Assert.Contains("[c01_night:12]", Program.Describe());
            var effect = CameraManager.Instance.CameraPostEffect.material;
            Assert.Equal(new[] { 0.9f, 0.1f, 0.8f, 0.2f }, new[] { "_up_sin_y_max", "_up_sin_y_min", "_down_sin_y_max", "_down_sin_y_min" }.Select(effect.GetFloat));

            Program.Call("Kettei.OnClick Kettei");
            // Taken after the click, so Skip(before) examines only input that arrived afterwards,
            // and at least four more frames must come in.
            var before = received.Count;
            Assert.True(EngineLoop.RunUntil(() => { Thread.Sleep(1); return received.Count > before + 3; }, 5000));
            // Equality means some frame carried the Triangle bit (1 shifted by its enum value)
            // with no other button bit set.
            Assert.Contains(received.Skip(before), d => d.MouseButtonData == 1 << (int)VirtualInputManager.Command.Triangle);
            Assert.Empty(EngineLoop.Errors);
        }
        finally
        {
            // Runs even when an assertion fails, so later tests in the collection do not inherit
            // the enabled setting, the engine state or the open ports.
            GameSetting.DllEnabled = false;
            EngineLoop.Reset();
            listener.Stop();
            server.Stop();
        }
    }

    [Fact]
    public void CfsBucketDownloadedByTagIsReadThroughRogueFileSystem()
    {
        Boot();
        var body = Encoding.UTF8.GetBytes("dependency list");
        // Bytes 1..16; the bucket row below stores them as the hex string
        // 0102030405060708090A0B0C0D0E0F10.
        var hash = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        var root = Path.Combine(Application.persistentDataPath, "server");
        Directory.CreateDirectory(Path.Combine(root, "tag"));
        Directory.CreateDirectory(Path.Combine(root, "bucket"));
        Directory.CreateDirectory(Path.Combine(root, "object"));
        // The chain the download follows: tag dra-test names bucket b0, whose row maps
        // static/dependency.txt to object o1.
        File.WriteAllText(Path.Combine(root, "tag", "dra-test"), "b0\n");
        // Fields: path, the size twice (15 bytes for "dependency list"), hex hash, object name.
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

            // A single CfsFileSystem over the downloaded store, so every read below resolves
            // through the data just fetched.
            RogueFileSystem.Init(new IFileSystem[] { new CfsFileSystem(cfsDownloader.Cfs) });
            Assert.Equal("dependency list", RogueFileSystem.Instance.ReadAllText("static/dependency.txt"));
            var info = RogueFileSystem.Instance.GetFileInfo("static/dependency.txt");
            Assert.Equal(body.Length, info.Size);
            // Hash128 is built from the same 16 bytes written into the bucket row, so this checks
            // that the hash was parsed back.
            Assert.Equal(new Cfs.Hash128(hash, 0, 16), info.Hash);
        }
        finally
        {
            server.Stop();
        }
    }
}
