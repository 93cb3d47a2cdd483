/*
 * Brings a Cfs's remote bucket indices and file objects onto disk as Unity coroutines; Init must
 * run first, since both passes read the stored Cfs. DownloadIndex walks the bucket hashes, fetches
 * each index missing locally, and loads every one it has into the Cfs. Download then fetches each
 * listed file whose local copy is missing or has the wrong length, unpacking gzip objects before
 * writing. Both go through get, which polls one request per frame and hands over its bytes only on
 * success.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.Networking;

namespace Cfs
{
    /// <summary>
    /// Fetches a Cfs's bucket indices and files over HTTP into its local root (layout in Cfs.cs).
    /// Indices and files already in the cache are not fetched again.
    /// </summary>
    public class Downloader : MonoSingleton<Downloader>
    {
        Cfs cfs_;

        public void Init(Cfs cfs)
        {
            cfs_ = cfs;
        }

        public IEnumerator DownloadIndex(Action onDone)
        {
            foreach (var hash in cfs_.Hashes)
            {
                var path = Path.Combine(cfs_.LocalRoot, "bucket", hash);
                // Presence alone counts as cached; an existing index is never checked or
                // refreshed.
                if (!File.Exists(path))
                {
                    byte[] data = null;
                    yield return get("bucket/" + hash, null, d => data = d);
                    // A failed fetch leaves data null, so that hash is skipped and its index is
                    // not loaded, but onDone still runs.
                    if (data == null)
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, data);
                }
                cfs_.LoadIndex(File.ReadAllText(path));
            }
            onDone();
        }

        /// <summary>
        /// Starts fetching the files (name, unpacked size). progress gets each file's fraction while
        /// it loads and a value above 1 when it is done; onDone runs after the last file.
        /// </summary>
        public void Download(Tuple<string, int>[] files, Action onDone, Action<FileInfo, float> progress)
        {
            StartCoroutine(download(files, onDone, progress));
        }

        IEnumerator download(Tuple<string, int>[] files, Action onDone, Action<FileInfo, float> progress)
        {
            foreach (var file in files)
            {
                // The entry is looked up by name in the loaded bucket, so the indices must be
                // loaded before this pass.
                var fi = cfs_.Bucket.Files[file.Item1];
                var path = cfs_.LocalPathFromFile(file.Item1);
                // The local length is compared with the unpacked size. A 5000-byte file expected
                // at 5000 is reused, while one of 4000 bytes is fetched again.
                if (!File.Exists(path) || new System.IO.FileInfo(path).Length != file.Item2)
                {
                    byte[] data = null;
                    yield return get("object/" + fi.ObjectName, p => progress(fi, p), d => data = d);
                    if (data == null)
                    {
                        continue;
                    }
                    // A stored size that differs from the unpacked size marks a gzip-compressed
                    // object.
                    if (fi.Size != fi.OrigSize)
                    {
                        data = gunzip(data);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, data);
                }
                // 2.0 lies above any in-flight fraction, which stays within 0 to 1. A failed file
                // never reaches this line because the continue above skips it.
                progress(fi, 2.0f);
            }
            onDone();
        }

        IEnumerator get(string path, Action<float> progress, Action<byte[]> onDone)
        {
            var url = new Uri(cfs_.BaseUrl, path).AbsoluteUri;
            using (var req = UnityWebRequest.Get(url))
            {
                var op = req.SendWebRequest();
                // Yielding null resumes on the next frame, so progress is reported about once per
                // frame.
                while (!op.isDone)
                {
                    if (progress != null)
                    {
                        progress(req.downloadProgress);
                    }
                    yield return null;
                }
                if (req.result != UnityWebRequest.Result.Success)
                {
                    Debug.LogError($"CFS download failed: {url}: {req.error}");
                    // onDone is not called, so the caller's data variable stays null.
                    yield break;
                }
                onDone(req.downloadHandler.data);
            }
        }

        static byte[] gunzip(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
