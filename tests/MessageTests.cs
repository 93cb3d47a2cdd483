/*
 * Checks that generated protocol buffer messages survive a write and a read, and that master
 * tables load from .pb files stored in a .tp pack. U turns a .NET string into a UnicodeString.
 * PbTable and Pack build the table and pack bytes in memory. The pack is handed to PackFileSystem,
 * then to RogueFileSystem, then to Game.G, which loads every table from it.
 */
using System.IO;
using System.Linq;
using System.Text;
using Google.ProtocolBuffers;
using Msg;
using Xunit;

public class MessageTests
{
    /// <summary>
    /// Each UTF-16 char is stored as one int code, so "アイ" becomes two codes and the test turns
    /// them back into chars.
    /// </summary>
    static UnicodeString U(string s) { var u = UnicodeString.CreateInstance(); u.Codes.AddRange(s.Select(c => (int)c)); return u; }

    [Fact]
    public void MessageRoundTripsAndSkipsUnknownFields()
    {
        var src = ExtraTop.CreateInstance();
        src.Mode = ExtraTop.Types.Mode.EStatusMain;
        src.Names.Add(U("アイ"));
        src.Names.Add(U("B"));
        src.FlashAnim.Label = "fl_in_2";
        // A negative value must come back unchanged as -1.
        src.SelectCursor = -1;
        src.NewFlag.AddRange(new[] { true, false });
        var bytes = src.ToByteArray();
        // SerializedSize must give the exact number of bytes that ToByteArray writes.
        Assert.Equal(src.SerializedSize, bytes.Length);

        var unknown = new MemoryStream();
        var o = CodedOutputStream.CreateInstance(unknown);
        o.WriteString(15, "skip me");
        o.WriteFloat(16, 1.5f);
        o.Flush();
        // Fields 15 and 16 are put in front of the real message. ParseFrom must skip them and
        // still read every known field that follows.
        var back = ExtraTop.ParseFrom(unknown.ToArray().Concat(bytes).ToArray());

        Assert.Equal(ExtraTop.Types.Mode.EStatusMain, back.Mode);
        Assert.Equal(new[] { "アイ", "B" }, back.Names.Select(n => new string(n.Codes.Select(c => (char)c).ToArray())));
        Assert.Equal("fl_in_2", back.FlashAnim.Label);
        Assert.Equal(-1, back.SelectCursor);
        Assert.Equal(new[] { true, false }, back.NewFlag);
    }

    static byte[] PbTable(params Message[] rows)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // A fixed header: the byte 'C', the byte 2 and a zero short. Each row after it is written
        // as a 4-byte length followed by that row's message bytes.
        w.Write((byte)'C'); w.Write((byte)2); w.Write((short)0);
        foreach (var r in rows) { var b = r.ToByteArray(); w.Write(b.Length); w.Write(b); }
        return ms.ToArray();
    }

    // .tp pack: 'T' 'P' 1, reserved, count, entries (nameLen, name, offset, size, 16-byte hash), bodies.
    static byte[] Pack(params (string name, byte[] body)[] files)
    {
        var names = files.Select(f => Encoding.UTF8.GetBytes(f.name)).ToArray();
        // The header is 11 bytes: 'T', 'P' and 1, then a 4-byte reserved int and a 4-byte count.
        // Each entry adds 1 length byte, the name, 8 bytes for offset and size, and 16 bytes of
        // hash. For one file named "a" the first body starts at 11 + 1 + 1 + 8 + 16 = 37.
        int pos = 11 + names.Sum(n => 1 + n.Length + 8 + 16);
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write((byte)'T'); w.Write((byte)'P'); w.Write((byte)1); w.Write(0); w.Write(files.Length);
        for (int i = 0; i < files.Length; i++)
        {
            // The name length takes one byte, so each name must be shorter than 256 UTF-8 bytes.
            w.Write((byte)names[i].Length); w.Write(names[i]); w.Write(pos); w.Write(files[i].body.Length); w.Write(new byte[16]);
            // Bodies are laid out back to back, so each offset is the last offset plus the last
            // body's size.
            pos += files[i].body.Length;
        }
        // Bodies are written in entry order, which keeps the offsets worked out above correct.
        foreach (var f in files) w.Write(f.body);
        return ms.ToArray();
    }

    [Fact]
    public void MasterTablesLoadFromPbFilesInPack()
    {
        var menu = Master.DebugMenuInfo.CreateInstance();
        menu.Name = "*Log"; menu.Action = "DebugLog"; menu.Shortcut = "F2";
        var m1 = Master.I18nMessage.CreateInstance(); m1.Id = "title";
        var m2 = Master.I18nMessage.CreateInstance(); m2.Id = "ok";
        var m3 = Master.I18nMessage.CreateInstance(); m3.Id = "title";
        var pack = new PackFileSystem(Pack(("master/a_DebugMenuInfo.pb", PbTable(menu)), ("master/a_I18nMessage.pb", PbTable(m1, m2, m3))));
        RogueFileSystem.Init(new Game.IFileSystem[] { pack });
        Game.G.FileSystem = RogueFileSystem.Instance;
        // G indexes the .pb files once a process; forget an index an earlier test built.
        typeof(Game.G).GetField("filenameDict_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

        Game.G.LoadAll();

        var info = Assert.Single(Game.G.DebugMenuInfos);
        Assert.Equal(("*Log", "DebugLog", "F2"), (info.Name, info.Action, info.Shortcut));
        // There is no file for this table in the pack, so it loads as an empty list.
        Assert.Empty(Game.G.SpRemoteDebugs);
        Assert.Equal(3, Game.G.I18nMessages.Count);
        // Duplicate ids are all kept, so looking up "title" gives both rows.
        Assert.Equal(2, Game.G.FindI18nMessageById("title").Count);
        Assert.Equal("ok", Assert.Single(Game.G.FindI18nMessageById("ok")).Id);
        Assert.Empty(Game.G.FindI18nMessageById("none", false));
    }
}
