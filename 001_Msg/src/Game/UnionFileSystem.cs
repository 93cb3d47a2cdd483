/*
 * Presents several file systems as one. find scans them from the last to the first and returns the
 * first that reports the path. Reads and lookups go to that file system, while GetFiles joins the
 * names from all of them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Game
{
    /// <summary>
    /// Several file systems seen as one; for a path held by more than one, the later entry wins.
    /// </summary>
    public class UnionFileSystem : IFileSystem
    {
        private readonly IFileSystem[] fileSystems_;

        public UnionFileSystem(IFileSystem[] fileSystems)
        {
            fileSystems_ = fileSystems;
        }

        private IFileSystem find(string path)
        {
            // Scanning from the end is what lets a later file system win over an earlier one for
            // the same path.
            for (int i = fileSystems_.Length - 1; i >= 0; i--)
            {
                if (fileSystems_[i].Exists(path))
                    return fileSystems_[i];
            }
            return null;
        }

        public IEnumerable<string> GetFiles()
        {
            // Duplicate names are removed, each kept at its first appearance.
            return fileSystems_.SelectMany(fs => fs.GetFiles()).Distinct();
        }

        public FileInfo GetFileInfo(string path)
        {
            var fs = find(path);
            // When no file system holds the path, GetFileInfo, OpenRead and ReadAllBytes all
            // return null.
            return fs == null ? null : fs.GetFileInfo(path);
        }

        public System.IO.Stream OpenRead(string path)
        {
            var fs = find(path);
            return fs == null ? null : fs.OpenRead(path);
        }

        public byte[] ReadAllBytes(string path)
        {
            var fs = find(path);
            return fs == null ? null : fs.ReadAllBytes(path);
        }

        public bool Exists(string path)
        {
            return find(path) != null;
        }
    }
}
