/*
 * Adapts a Cfs archive to IFileSystem. Reads, stream opens and existence checks are forwarded to
 * it, and the file list is the key set of its bucket's file table.
 */
using System.Collections.Generic;
using System.IO;
using Cfs;
using Game;

// アセットバンドルファイルシステム
// １つのアセットバンドルから読んだ結果を統一する。
public class CfsFileSystem : IFileSystem
{
    public static RogueFileSystem Instance { get; private set; }
    public Cfs.Cfs Cfs { get; private set; }

    public CfsFileSystem(Cfs.Cfs cfs)
    {
        Cfs = cfs;
    }

    public IEnumerable<string> GetFiles()
    {
        return Cfs.Bucket.Files.Keys;
    }

    public Game.FileInfo GetFileInfo(string path)
    {
        Cfs.FileInfo fo;
        // Unknown paths yield null. A found entry reports the OrigSize and OrigHash values and the
        // type File, not Packed.
        if (Cfs.Bucket.Files.TryGetValue(path, out fo)) {
            return new Game.FileInfo()
            {
                Path = fo.Filename,
                FileType = FileType.File,
                PackFilePath = Cfs.LocalPathFromFile(path),
                Position = 0,       // Cfsに格納はあるが、公開してない。
                Size = fo.OrigSize,
                Hash = fo.OrigHash,
            };
        }
        return null;
    }
    public byte[] ReadAllBytes(string path)
    {
        return Cfs.GetBytes(path);
    }
    public Stream OpenRead(string path)
    {
        return Cfs.GetStream(path);
    }
    public bool Exists(string path)
    {
        return Cfs.Exists(path);
    }
}
