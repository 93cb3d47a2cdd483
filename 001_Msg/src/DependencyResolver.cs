/*
 * Boot-time wiring: ResolveConfig reads the command line, loads the user config and hooks the
 * resource cache to the game's file system, while the coroutine settles which server tag to use.
 * LocalPathFromFile and GetAdditionalDependency serve as cache callbacks: the first turns bundle
 * names into pack offsets, the second adds per-language background textures. BackKeyHandler routes
 * the back key to the in-app browser.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using RSG;

public static class DependencyResolver
{
    public static void ResolveConfig()
    {
        getCommitId();
        // Parse has to come before the WindowPos check and Process, which read the values it fills
        // in.
        CommandLineParser.Parse();
        if (CommandLineParser.WindowPos != -1)
        {
            Screen.SetResolution(360, 540, false);
        }

        CommandLineParser.Process();

        Configure.UserConfigFilename = "ConfigDrs.txt";
        Configure.Init();

        MonoSingleton<CamScaler>.Instance.ResetAspect();
        Promise.UnhandledException += OnUnhandledException;

        // Enable cache
        ResourceCache.Init();
        // Assigned after ResourceCache.Init, so bundle loads are resolved to positions inside
        // RogueFileSystem packs rather than to separate files.
        ResourceCache.AssetBundleResource.LocalPathFromFile = LocalPathFromFile;
        ResourceCache.AssetBundleResource.GetAdditionalDependencyFunc = GetAdditionalDependency;
        // Runs after Process, so Application.targetFrameRate ends at 60 even when --fps gave
        // another value; only the FPS counter keeps the forced rate.
        Application.targetFrameRate = 60;
        ScreenLocker.PushBackKeyHandler(BackKeyHandler);
    }

    public static IEnumerator ResolveConfigCoroutine()
    {
        // A tag given on the command line, then a saved tag, take precedence, and the server lookup
        // runs only when neither is there.
        GameSetting.CfsTag = CommandLineParser.CfsTag ?? PrefsFormatter.GetString("CfsTag.2", GameSetting.CfsTag);
        if (string.IsNullOrEmpty(GameSetting.CfsTag))
        {
            yield return UpdateCfsFixedTag();
        }
    }

    private static void OnUnhandledException(object sender, ExceptionEventArgs ex)
    {
        if (ex != null)
        {
            Debug.LogException(ex.Exception);
        }
    }

    public static ResourceCache.FileInfo LocalPathFromFile(string path)
    {
        // Leaves exactly one trailing .ab, so "ui/title" and "ui/title.ab" both become
        // "ui/title.ab"; every ".ab" elsewhere in the path is removed as well.
        path = path.Replace(".ab", "").TrimEnd() + ".ab";

        // PackFilePath = {Platform}/filepath
        var fileInfo = RogueFileSystem.Instance.GetFileInfo($"{ResourceCache.PlatformDir()}/{path}");
        // A missing bundle is a hard error here, not a null result.
        if (fileInfo == null)
            throw new FileNotFoundException("file " + path + " not found");
        return new ResourceCache.FileInfo()
        {
            Path = fileInfo.PackFilePath,
            Hash = 0, // どうしても必要な状況が思いつかないので 0。気になる方はid.Hash も入れてください。
            UseWww = false,
            Position = fileInfo.Position,
            Size = fileInfo.Size,
        };
    }

    public static string[] GetAdditionalDependency(string abname)
    {
        // Extra textures are added only for non-Japanese languages and only for bundles under
        // /modelbg/; null means no extra dependency.
        if (GameSetting.Lang == Master.LangType.Ja)
        {
            return null;
        }

        if (!abname.Contains("/modelbg/"))
        {
            return null;
        }

        int bgindex;
        // Takes the three characters after "bg_": "bg_012_sky.ab" gives "012", index 12 and the
        // path ".../bgtexture/bg_012". A file name shorter than six characters throws here.
        var bgname = Path.GetFileName(abname).Substring("bg_".Length, 3);
        if (!int.TryParse(bgname, out bgindex))
        {
            return null;
        }

        var path = $"{AppUtil.GetTitleDir()}/data/{AppUtil.LangToDir(GameSetting.Lang)}/bgtexture/bg_{bgindex:000}";
        return new[] { path };
    }

    public static void BackKeyHandler()
    {
        // The app browser's own back button wins. Otherwise the browser steps back only when there
        // is an earlier page, so on its first page the key does nothing.
        if (AppBrowser.Instance.IsBackButton())
        {
            AppBrowser.Instance.OnBackButtonClick();
        }
        else if (Browser.Instance.GetHistory().Count > 1)
        {
            Browser.Back();
        }
    }

    public static IEnumerator UpdateCfsFixedTag()
    {
        string tagList = null;
        // The tag list is fetched only when a commit id is known; a failed request just logs and
        // falls through to the default.
        if (GameSetting.CommitId != "")
        {
            var url = $"{GameSetting.CfsUrl}res/dra-cfs-fixed.txt";
            using (var req = new UnityWebRequest(url))
            {
                var buf = new DownloadHandlerBuffer();
                req.downloadHandler = buf;
                yield return req.SendWebRequest();
                if (req.isNetworkError || req.isHttpError)
                {
                    Debug.LogError("Can't download dra-cfs-fixed.txt, err=" + req.error);
                }
                else
                {
                    tagList = buf.text;
                }
            }
        }
        if (!string.IsNullOrEmpty(tagList))
        {
            try {
                // Each line is "commitId tag" and the first line for a commit id wins. A line
                // without a space throws, which is caught here and leaves the tag as it was.
                var lines = tagList.Trim().Split('\n').Select(line => line.Trim()).ToArray();
                var dic = new System.Collections.Generic.Dictionary<string, string>();
                foreach (var line in lines)
                {
                    var tokens = line.Split(' ');
                    if (!dic.ContainsKey(tokens[0]))
                    {
                        dic.Add(tokens[0], tokens[1]);
                    }
                }
                string tag;
                if (dic.TryGetValue(GameSetting.CommitId, out tag))
                {
                    GameSetting.CfsTag = tag;
                }
            } catch (System.Exception ex)
            {
                Debug.LogError(ex);
            }
        }
        // Whatever happened above, the tag is not left empty.
        if (string.IsNullOrEmpty(GameSetting.CfsTag))
        {
            GameSetting.CfsTag = "dra-master";
        }
    }

	public static void getCommitId()
    {
    }
}
