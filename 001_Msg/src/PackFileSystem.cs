/*
 * Reads a pack, held either as a byte array or as a file on disk, whose header lists every packed
 * entry with its byte offset, size and hash. Each constructor parses the header once into Files.
 * Later calls look entries up there and read the bytes from the kept array or by reopening the
 * file. Offsets count from the start of the pack, header included, and unknown paths give null.
 */
using Cfs;
using Game;
using System;
using System.Collections.Generic;
using System.IO;

public class PackFileSystem : IFileSystem
{
    public enum DataType
    {
        Memory,
        File,
    }

    // ファイルの情報。
    public class FileInfo
    {
        public string Filename;     
		public int Position;        
        public int Size;            
        public Hash128 Hash;        
    }

	public class RangeInfo
	{
		public string FilePath;     
		public int Position;        
		public int Size;            
	}

    // パック化されたファイルのみを返す。
    public Dictionary<string, FileInfo> Files { get; private set; }
    public DataType Type { get; private set; }
    public byte[] Data { get; private set; }
    public string FilePath { get; private set; }

    public PackFileSystem(byte[] data)
    {
        Type = DataType.Memory;
        Data = data;
        using(var mem = new MemoryStream(data)) {
            parseHeader(mem);
        }
    }

    public PackFileSystem(string path)
    {
        Type = DataType.File;
        FilePath = path;
        using(var s = File.OpenRead(path)) {
            parseHeader(s);
        }
    }

    void parseHeader(Stream s)
    {
        // Layout, little-endian as BinaryReader reads it: 'T', 'P', a version byte that must be 1,
        // a reserved int32 and an int32 entry count. Each entry then holds a length byte, that
        // many UTF-8 name bytes, an int32 offset, an int32 size and a 16-byte hash.
        var b = new BinaryReader(s);
        var t = b.ReadByte(); // Type "TP"
        var p = b.ReadByte(); // Type "TP"
        if( t != 'T' || p != 'P' ) {
            throw new System.Exception("Invalid TP header");
        }
        var version = b.ReadByte(); //Version
        if (version != 1) {
            throw new Exception(string.Format("Invalid version {0}", version));
        }

        b.ReadInt32(); //Reserved
        var count = b.ReadInt32(); // Count
        if (count < 0) {
            throw new System.Exception("Invalid file count " + count);
        }

        // A length byte is at most 255, so this one 256-byte buffer fits any name.
        var nameData = new byte[256];

		Files = new Dictionary<string, FileInfo>(count);

		for (int i = 0; i < count; i++) {
            var nameLength = b.ReadByte();
            // A short read of the name means the header ends early.
            if (b.Read(nameData, 0, nameLength) != nameLength) {
                throw new System.Exception("Invalid file size");
            }
            var path = System.Text.Encoding.UTF8.GetString(nameData, 0, nameLength);
            var position = b.ReadInt32();
            var size = b.ReadInt32();
            var hashbin = new byte[16];
            b.Read(hashbin, 0, 16);
            // Dictionary.Add throws on a repeated path, so a pack with duplicate names fails to
            // load.
            Files.Add(path,
                new FileInfo()
                {
                    Filename = path,
                    Position = position,
                    Size = size,
                    Hash = new Hash128(hashbin, 0, 16),
                });
        }
    }

    public IEnumerable<string> GetFiles()
    {
        return Files.Keys;
    }

    public Game.FileInfo GetFileInfo(string path)
    {
        FileInfo fo;
        if (Files.TryGetValue(path, out fo)) {
            return new Game.FileInfo()
            {
                Path = fo.Filename,
                FileType = FileType.Packed,
                PackFilePath = FilePath,
                Position = fo.Position,
                Size = fo.Size,
                Hash = fo.Hash,
            };
        }
        return null;
    }

    public Stream OpenRead(string path)
    {
        if( Type == DataType.Memory ) {
            var bytes = ReadAllBytes(path);
            // Memory packs return a stream over a copy of the entry's bytes.
            return bytes == null ? null : new MemoryStream(bytes);
        }
        FileInfo fo;
        if (Files.TryGetValue(path, out fo)) {
            // Each call opens its own file handle, seeks to the entry's offset and limits reading
            // to its size; the caller must dispose the result.
            var s = File.OpenRead(FilePath);
            s.Seek(fo.Position, SeekOrigin.Begin);
            return new LimitedInputStream(s, fo.Size);
        }
        return null;
    }

    public byte[] ReadAllBytes(string path)
    {
        FileInfo fo;
        if (Files.TryGetValue(path, out fo)) {
            // Example: an entry at offset 40 with size 100 copies Data[40] through Data[139].
            var ret = new byte[fo.Size];
            if( Type == DataType.Memory ) {
                Array.Copy(Data, fo.Position, ret, 0, fo.Size);
            } else {
                using(var s = OpenRead(path)) {
                    s.Read(ret, 0, fo.Size);
                }
            }
            return ret;
        }
        return null;
    }

    public RangeInfo GetRange(string path)
	{
        // Ranges exist only for file-backed packs.
        if( Type != DataType.File) {
            throw new NotImplementedException();
        }
		FileInfo fo;
		if (Files.TryGetValue(path, out fo)) {
			return new RangeInfo()
			{
				FilePath = FilePath,
				Position = fo.Position,
				Size = fo.Size,
			};
		}
		return null;
    }

    public bool Exists(string path)
    {
        return Files.ContainsKey(path);
    }
}
