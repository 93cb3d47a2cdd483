// CFS layout (under GameSetting.CfsUrl, cached under the local root):
//   tag/{tag}           bucket hashes, one a line (cached as <root>/tag by CfsDownloader)
//   bucket/{hash}       the bucket's index, UTF-8 text, one file a line:
//                       filename,size,origSize,origHashHex,objectName
//                       (size: stored bytes; origSize: bytes after unpacking; origHashHex: 32 hex
//                       digits; a stored object whose size differs from origSize is gzip data)
//                       cached as <root>/bucket/{hash}
//   object/{objectName} the stored file, kept unpacked as <root>/object/{objectName}
using System;
using System.Collections.Generic;
using System.IO;

using RSG;
using Debug = UnityEngine.Debug;

namespace Cfs
{
    public enum CfsState
    {
        None,
        DownloadingIndex,
        DownloadedIndex,
        DownloadingContents,
        Ready,
    }

    /// <summary>
    /// Flags, so one content can be both compressed and crypted. All combines both.
    /// </summary>
    [Flags]
    public enum ContentAttr
    {
        None = 0,
        Compressed = 1 << 0,
        Crypted = 1 << 1,
        All = Compressed | Crypted,
    }

    /// <summary>
    /// The files of the buckets a tag names, read from their indices (Downloader.DownloadIndex)
    /// and, once downloaded, from the local cache. Filter, when set, keeps only matching names.
    /// </summary>
    public class Cfs
    {
        public class BucketIndex
        {
            public Dictionary<string, FileInfo> Files = new Dictionary<string, FileInfo>();
        }

        public Predicate<string> Filter;
        public string LocalRoot { get; private set; }
        public Uri BaseUrl { get; private set; }
        public string[] Hashes { get; private set; }
        public BucketIndex Bucket { get; private set; }

        public Cfs(string localRoot, Uri baseUrl, string[] hashesFromTag)
        {
            LocalRoot = localRoot;
            BaseUrl = baseUrl;
            Hashes = hashesFromTag;
            Bucket = new BucketIndex();
        }

        /// <summary>
        /// Adds the entries of one bucket index; a later bucket's entry replaces an earlier one.
        /// </summary>
        public void LoadIndex(string text)
        {
            foreach (var raw in text.Split('\n'))
            {
                var cols = raw.Trim().Split(',');
                if (cols.Length < 5 || (Filter != null && !Filter(cols[0])))
                {
                    continue;
                }
                var hash = Convert.FromHexString(cols[3]);
                Bucket.Files[cols[0]] = new FileInfo
                {
                    Filename = cols[0],
                    Size = int.Parse(cols[1]),
                    OrigSize = int.Parse(cols[2]),
                    OrigHash = new Hash128(hash, 0, hash.Length),
                    ObjectName = cols[4],
                };
            }
        }

        public string LocalPathFromFile(string name)
        {
            FileInfo fi;
            return Bucket.Files.TryGetValue(name, out fi) ? Path.Combine(LocalRoot, "object", fi.ObjectName) : null;
        }

        public bool Exists(string name)
        {
            var path = LocalPathFromFile(name);
            return path != null && File.Exists(path);
        }

        public byte[] GetBytes(string name)
        {
            return File.ReadAllBytes(LocalPathFromFile(name));
        }

        public Stream GetStream(string name)
        {
            return File.OpenRead(LocalPathFromFile(name));
        }
    }
}
