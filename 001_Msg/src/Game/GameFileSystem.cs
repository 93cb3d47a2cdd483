/*
 * Declares file storage kinds and a read-only file system contract for listing, inspecting,
 * checking and reading files by path.
 */
using System.Collections.Generic;

namespace Game
{
    public enum FileType
    {
        File = 0,
        Packed = 1,
        Stream = 2,
        Block = 3,
    }

    public interface IFileSystem
    {
        IEnumerable<string> GetFiles();
        FileInfo GetFileInfo(string path);
        System.IO.Stream OpenRead(string path);
        byte[] ReadAllBytes(string path);
        bool Exists(string path);
    }
}
