/*
 * Tests the core storage layers, each building its input in memory or in a fresh temporary folder.
 * The hash test checks the FNV helpers against fixed digests. The pack test writes .tp images with
 * Pack, reads them alone and then layered through RogueFileSystem. The Cabinet test commits,
 * dumps, reloads and corrupts a key-value store in memory and on disk. The PlayerPrefs test boots
 * a minimal scene twice on one folder to show what a flush keeps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ElneVex;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// Each call makes its own GUID-named directory, so two calls never share files, even with the
    /// same name.
    /// </summary>
    static string Tmp(string name) { var d = Path.Combine(Path.GetTempPath(), "coretests_" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(d); return Path.Combine(d, name); }

    /// <summary>
    /// H64 and H32 read the first 8 or 4 digest bytes as one integer in machine byte order, so they
    /// can be compared with hex literals.
    /// </summary>
    static ulong H64(FNVHash h, string s) { return BitConverter.ToUInt64(h.ComputeHash(Encoding.ASCII.GetBytes(s)), 0); }
    static uint H32(FNVHash h, string s) { return BitConverter.ToUInt32(h.ComputeHash(Encoding.ASCII.GetBytes(s)), 0); }

    [Fact]
    public void FnvHashesGivePublishedValues()
    {
        // Empty input mixes in no byte, so the 32-bit result is the FNV offset basis itself.
        Assert.Equal(0x811C9DC5u, StringLib.GenHashLite("").Hash32());
        // GenHashLite gives the FNV-1 value for "a" (multiply, then xor), while FNV1aHash32 below
        // gives the FNV-1a value (xor, then multiply).
        Assert.Equal(0x050C5D7Eu, StringLib.GenHashLite("a").Hash32());
        Assert.Equal(0x050C5D7Eu, StringLib.GenHashLiteBytes(new byte[] { (byte)'a' }));
        Assert.Equal(0xE40C292Cu, H32(new FNV1aHash32(), "a"));
        Assert.Equal(0xAF63BD4C8601B7BEul, H64(new FNV1Hash64(), "a"));
        Assert.Equal(0xAF63DC4C8601EC8Cul, H64(new FNV1aHash64(), "a"));
    }

    // .tp pack: 'T' 'P' 1, reserved, count, entries (nameLen, name, offset, size, 16-byte hash), bodies.
    static byte[] Pack(params (string name, string body)[] files)
    {
        var names = files.Select(f => Encoding.UTF8.GetBytes(f.name)).ToArray();
        // The header is 11 bytes: 'T', 'P', version 1, a 4-byte reserved int and a 4-byte count.
        // Each entry then takes a length byte, the name, two 4-byte ints and 16 hash bytes, so the
        // first body starts right after the table. For a.txt and b.txt each entry is 1+5+8+16 = 30
        // bytes, so pos = 11+60 = 71: alpha sits at 71 and beta at 76.
        int pos = 11 + names.Sum(n => 1 + n.Length + 8 + 16);
        var ms = new MemoryStream(); var w = new BinaryWriter(ms);
        w.Write((byte)'T'); w.Write((byte)'P'); w.Write((byte)1); w.Write(0); w.Write(files.Length);
        for (int i = 0; i < files.Length; i++)
        {
            int size = Encoding.UTF8.GetByteCount(files[i].body);
            // BinaryWriter writes ints little-endian, and the name length fits in one byte.
            w.Write((byte)names[i].Length); w.Write(names[i]); w.Write(pos); w.Write(size);
            // Entry i gets the bytes i..i+15 as its hash, so the first entry's hash prints as
            // 000102…0f in the assertion on a.txt below.
            w.Write(Enumerable.Range(i, 16).Select(x => (byte)x).ToArray());
            // Bodies are written in table order, so each offset is the previous offset plus the
            // previous size.
            pos += size;
        }
        foreach (var f in files) w.Write(Encoding.UTF8.GetBytes(f.body));
        return ms.ToArray();
    }

    [Fact]
    public void PacksReadFromMemoryAndFileAndLaterPackWins()
    {
        var mem = new PackFileSystem(Pack(("a.txt", "alpha"), ("b.txt", "beta")));
        var path = Tmp("over.tp");
        File.WriteAllBytes(path, Pack(("b.txt", "BETA2"), ("c/d.txt", "delta")));
        var file = new PackFileSystem(path);

        Assert.Equal("alpha", Encoding.UTF8.GetString(mem.ReadAllBytes("a.txt")));
        Assert.Null(mem.OpenRead("zz"));
        Assert.Equal("delta", new StreamReader(file.OpenRead("c/d.txt")).ReadToEnd());
        Assert.Equal("BETA2", Encoding.UTF8.GetString(file.ReadAllBytes("b.txt")));
        var range = file.GetRange("c/d.txt");
        Assert.Equal(5, range.Size);

        // The file pack is listed after the memory pack, so its b.txt ("BETA2") shadows the memory
        // one ("beta").
        RogueFileSystem.Init(new Game.IFileSystem[] { mem, file });
        var fs = RogueFileSystem.Instance;
        // The listing is the union of both packs, with b.txt once.
        Assert.Equal(new[] { "a.txt", "b.txt", "c/d.txt" }, fs.GetFiles().OrderBy(x => x).ToArray());
        Assert.Equal("BETA2", Encoding.UTF8.GetString(fs.ReadAllBytes("b.txt")));
        // The shadowing entry reports the pack file it came from.
        Assert.Equal(path, fs.GetFileInfo("b.txt").PackFilePath);
        Assert.True(fs.GetFileInfo("b.txt").IsBlock);
        Assert.Equal("000102030405060708090a0b0c0d0e0f", fs.GetFileInfo("a.txt").Hash.ToString());
        Assert.False(fs.Exists("zz"));
    }

    static ByteSpan Span(string s) { var b = Encoding.UTF8.GetBytes(s); return new ByteSpan(b, 0, b.Length, false); }
    static string Str(ByteSpan s) { return s.RawData == null ? null : Encoding.UTF8.GetString(s.RawData, s.Start, s.Length); }

    [Fact]
    public void CabinetKeepsValuesAcrossCommitAndReload()
    {
        var c = new Cabinet();
        c.Put("k1", Span("v1"));
        c.Commit();
        var bytes = ((Cabinet.MemoryStorage)c.Storage).Dump();
        // The first commit's dump is pinned byte for byte, so any change to the storage format
        // fails here.
        Assert.Equal("5443010BEF1F0731" + "01036B31037631", Convert.ToHexString(bytes));

        c.Put("k2", Span("v2")); c.Put("p:a", Span("A")); c.Put("p:b", Span("B")); c.Put(2, Span("two")); c.Put(3, Span("three"));
        c.Delete("k1");
        c.Commit();
        // GetPrefixed returns only the keys that start with "p:", here in the order A, B.
        Assert.Equal(new[] { "A", "B" }, c.GetPrefixed(new CabinetKey("p:")).Select(kv => Str(kv.Data)).ToArray());

        var d1 = ((Cabinet.MemoryStorage)new Cabinet(bytes).Storage).Dump();
        Assert.Equal(1, Cabinet.SplitChunks(d1).Single().CommitId);
        // Appending d1 without its first three bytes repeats commit 1 where commit 2 is expected,
        // so SplitChunks throws with "expect 2".
        Assert.Contains("expect 2", Assert.Throws<Exception>(() => Cabinet.SplitChunks(d1.Concat(d1.Skip(3)).ToArray())).Message);

        // c holds commits 1 and 2, and m adds commit 3, which is why m2.CommitId is 3.
        var m = new Cabinet(((Cabinet.MemoryStorage)c.Storage).Dump());
        m.Put("k3", Span("v3")); m.Commit();
        var m2 = new Cabinet(((Cabinet.MemoryStorage)m.Storage).Dump());
        Assert.False(m2.IsRecovered);
        Assert.Equal(3, m2.CommitId);
        // k1 was deleted in commit 2 and stays absent after two reloads.
        Assert.Null(Str(m2.Get("k1")));
        Assert.Equal("v3", Str(m2.Get("k3")));
        // Integer keys 2 and 3 round-trip alongside the string keys.
        Assert.Equal("two", Str(m2.Get(2)));
        Assert.Equal("three", Str(m2.Get(3)));

        var path = Tmp("cab.bin");
        // Three commits on disk: x=1; then x=2 and y=Y; then y is deleted.
        using (var fs = new Cabinet.FileStorage(path)) { var f = new Cabinet(fs); f.Put("x", Span("1")); f.Commit(); f.Put("x", Span("2")); f.Put("y", Span("Y")); f.Commit(); f.Delete("y"); f.Commit(); }
        using (var fs = new Cabinet.FileStorage(path)) { var f = new Cabinet(fs); Assert.Equal("2", Str(f.Get("x"))); Assert.False(f.Exist("y")); Assert.Equal(3, f.CommitId); }

        // Flipping the last byte damages the final commit (the delete of y). Reloading therefore
        // recovers to commit 2, where y is still "Y".
        var broken = File.ReadAllBytes(path); broken[broken.Length - 1] ^= 0xFF; File.WriteAllBytes(path, broken);
        using (var fs = new Cabinet.FileStorage(path)) { var f = new Cabinet(fs); Assert.True(f.IsRecovered); Assert.Equal(2, f.RecoveryInfo.CommitId); Assert.Equal("Y", Str(f.Get("y"))); }
    }

    static void Boot(string dir)
    {
        // Resetting the loop first gives each Boot a fresh scene on the same folder, so a second
        // Boot reads only what the first flushed.
        EngineLoop.Reset();
        Application.persistentDataPath = dir;
        new GameObject("PlayerSlot", typeof(FileSystemWrapper), typeof(PlayerSlot));
        EngineLoop.Run(2);
    }

    [Fact]
    public void PlayerPrefsSurviveFlushAndReload()
    {
        var dir = Path.GetDirectoryName(Tmp("x"));
        Boot(dir);
        Assert.True(PrefsFormatter.Initialized);
        // The string carries a newline and a backslash to check that they survive the text file
        // written by Flush.
        PlayerSlot.SetInt("counter", 7); PlayerSlot.SetBool("pad", true); PlayerSlot.SetString("url", "http://h/?a=b\nx\\y");
        PlayerSlot.Flush();
        Assert.True(File.Exists(Path.Combine(dir, "PlayerPrefs.txt")));
        // This change is never flushed, so the reboot below reads the flushed 7.
        PlayerSlot.SetInt("counter", 8);

        Boot(dir);
        Assert.Equal(7, PlayerSlot.GetInt("counter", 0));
        Assert.True(PlayerSlot.GetBool("pad", false));
        Assert.Equal("http://h/?a=b\nx\\y", PlayerSlot.GetString("url", ""));
        Assert.Equal("none", PlayerSlot.GetString("missing", "none"));
        // A freshly loaded store reports no pending changes.
        Assert.False(PlayerSlot.IsChanged);
    }
}
