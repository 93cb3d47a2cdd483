/*
 * Prepares and runs a download of the files listed in a tag's buckets. doSetup creates the local
 * root and builds the Cfs from the tag's bucket hashes in initCfsCoroutine. It then lets the
 * Downloader read the bucket indices and chooses the files to fetch. Setup runs only that phase
 * and reports a size. Run first runs setup if it has not been done, then hands the chosen files to
 * the Downloader. It waits frame by frame for the Downloader's completion callback before calling
 * FinishCallback.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Debug = UnityEngine.Debug;
using RSG;

namespace Cfs
{
    public class CfsDownloader
    {
        public Cfs Cfs
        {
            get
            {
                return cfs_;
            }
        }
        public class DownloadParam
        {
            public string LocalRoot;
            public string Tag;
            public string BaseUrl;
            public Predicate<string> FilenameFilter;
            public Predicate<FileInfo> DownloadFilter;
            public Downloader Downloader;
            public Action FinishCallback;
            public bool CacheTagFile;
        }

        public CfsDownloader(DownloadParam param)
        {
            param_ = param;
        }

        public IEnumerator Run(Action<float> progressCallback = null)
        {
            // setup phase. create Cfs etc.
            if (!isSetup_)
            {
                yield return doSetup();
            }

            bool finish = false;
            var totalSize = downloadFiles_.Sum(f => (double)f.Size);
            double downloadedSize = 0;
            Action<FileInfo, float> startCallback = (fi, progress) =>
            {
                if (progressCallback != null)
                {
                    // A progress above 1 marks the file as done: its Size is added to
                    // downloadedSize and the file adds nothing more. For example, with files of
                    // 100 and 200 bytes, the second at 0.5 after the first has finished gives (100
                    // + 100) / 300.
                    if (progress > 1.0f)
                    {
                        downloadedSize += fi.Size;
                        progress = 0;
                    }
                    var p = (downloadedSize + fi.Size * progress) / totalSize;
                    progressCallback((float)p);
                }
            };
            param_.Downloader.Download(downloadFiles_.Select(f => Tuple.Create(f.Filename, f.OrigSize)).ToArray(),
                () =>
                {
                    finish = true;
                }, startCallback);

            // Yields one frame at a time until the Downloader calls the completion action.
            while (!finish)
            {
                yield return null;
            }

            if (param_.FinishCallback != null)
            {
                param_.FinishCallback();
            }
        }

        public Promise<int> Setup()
        {
            var p = new Promise<int>();
            // doSetup resolves p with the size in whole megabytes and sets isSetup_, so a later
            // Run skips setup.
            doSetup(p).AsPromise();
            return p;
        }

        IEnumerator doSetup(Promise<int> beginPromise = null)
        {
            // create dirctory if not exist
            if (!Directory.Exists(param_.LocalRoot))
            {
                Directory.CreateDirectory(param_.LocalRoot);
            }
            yield return initCfsCoroutine();
            // Init needs cfs_, which initCfsCoroutine has just assigned.
            param_.Downloader.Init(cfs_);
            yield return param_.Downloader.DownloadIndex(() =>
            {
            });
            if (param_.DownloadFilter != null)
            {
                downloadFiles_ = cfs_.Bucket.Files.Values.Where(f => param_.DownloadFilter(f)).ToArray();
            }
            else
            {
                downloadFiles_ = cfs_.Bucket.Files.Values.ToArray();
            }
            // Entries whose OrigSize is not positive are never downloaded.
            downloadFiles_ = downloadFiles_.Where(f => f.OrigSize > 0).ToArray();

            if (beginPromise != null)
            {
                // Each file's size is truncated to whole megabytes before summing, so files of 1.5
                // MB and 0.7 MB report 1.
                var size = downloadFiles_.Sum(f => (int)(f.OrigSize / (1024 * 1024.0f)));
                Debug.Log(string.Format("size: {0}", size));
                beginPromise.Resolve(size);
            }

            isSetup_ = true;
        }

        public IPromise<string> httpGet(string url)
        {
            Debug.Log("WWW get from " + url);
            // A WWW error is turned into an exception and logged here; initCfsCoroutine treats a
            // null text as a missing tag.
            var getter = url.StartWWW()
                .Then(www => www.error == null ? www.text : throw new Exception(url + ": " + www.error))
                .Catch(ex =>
                {
                    Debug.LogException(ex);
                });
            return getter;
        }

        public IEnumerator initCfsCoroutine()
        {
            string hashStr = null;
            var tagPath = Path.Combine(param_.LocalRoot, "tag");
            // The tag file is read from disk only when CacheTagFile is set. The URL is built by
            // plain concatenation, so BaseUrl must end with a slash.
            if (param_.CacheTagFile && File.Exists(tagPath))
            {
                hashStr = File.ReadAllText(tagPath);
            }
            else
            {
                yield return httpGet(param_.BaseUrl + "tag/" + param_.Tag)
                    .Then(txt =>
                    {
                        if (txt == null) return;
                        hashStr = txt.Trim();
                        if (param_.CacheTagFile)
                        {
                            File.WriteAllText(tagPath, hashStr);
                        }
                    }).AsCoroutine();
            }

            // A tag the server does not have stops the download here, before anything is marked done.
            if (hashStr == null) throw new Exception("CFS tag not found: " + param_.Tag);
            // The text holds one hash per line; surrounding spaces and blank lines are dropped, so
            // "a\n\nb " yields a and b.
            var hashs = hashStr.Split('\n').Select(s => s.Trim()).Where(s => s != "").ToArray();
            cfs_ = new Cfs(param_.LocalRoot, new Uri(param_.BaseUrl), hashs);
            cfs_.Filter = param_.FilenameFilter;
        }

        DownloadParam param_;
        FileInfo[] downloadFiles_;
        bool isSetup_ = false;

        bool stop_ = false;
        Cfs cfs_;
    }
}
