/*
 * Manages one downloadable package on disk: a folder under persistentDataPath named after the
 * package type and title, plus sibling ".version" and ".finish" mark files. The version mark ties
 * the folder to InitializeDownloadPanel.InitialPackVersion. When the mark is older, the folder and
 * finish mark are deleted before use. CreateDownloader gives a CFS downloader the package's file
 * list, and its finish callback writes the finish mark that IsDownloaded checks.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using DG.Tweening;

using RSG;

public class PackDownloadHelper
{
    public enum PackageType
    {
        Initialpack,
        UltimateGallery,
        ChracterGallery,

        AdditionalJp,
        AdditionalUs,
        AdditionalZh,
    }

    private Cfs.CfsDownloader downloader_;
    private PackageType type_;

    private string platform_;
    private string title_;

    private string downloadDir_;
    private string versionMarkPath_;
    private string finishMarkPath_;

    private string[] files_;

    public string[] Files
    {
        get{ return files_; }
    }

    public PackDownloadHelper(PackageType type)
    {
        type_ = type;


        platform_ = ResourceCache.PlatformDir().ToLowerInvariant();
        title_ = AppUtil.TitleToDir();

        // For AdditionalJp and title dir "t" this is persistentDataPath/additionaljp-t, with
        // additionaljp-t.version and additionaljp-t.finish beside it.
        downloadDir_ = Path.Combine(Application.persistentDataPath, type_.ToString().ToLowerInvariant() + "-" + title_);

        versionMarkPath_ = downloadDir_ + ".version";
        finishMarkPath_ = downloadDir_ + ".finish";

        // Computed once here; Files returns this same array.
        files_ = GetFileList(type_, platform_, title_);
    }

    /// <summary>
    /// Only Ja, En and ZhTw have additional packs; En maps to the Us pack, and any other language
    /// throws.
    /// </summary>
    static public PackageType AdditionalPackageTypeFromLang(Master.LangType lang)
    {
        switch (lang)
        {
            case Master.LangType.Ja:
                return PackageType.AdditionalJp;
            case Master.LangType.En:
                return PackageType.AdditionalUs;
            case Master.LangType.ZhTw:
                return PackageType.AdditionalZh;
            default:
                throw new ArgumentException();
        }
    }

    private static string[] GetFileList(PackageType type, string platform, string title)
    {
        // Platform packs are named "<platform>-<title>-…", while common packs use
        // "common-<title>-…".
        var platform_title = platform + "-" + title + "-";
        switch (type)
        {
            case PackageType.Initialpack:
                return new string[]
                {
                        // プロジェクト固有
				            "common-" + title + "-all.tp",

                    // プロジェクト依存。drv3_data
				            "common-" + title + "-drv3_data.tp",

                        // プロジェクト依存
				            platform_title + "all.tp",
				            platform_title + "jp.tp",
				            platform_title + "zh.tp",
				            platform_title + "us.tp",

				            platform_title + "flash_event_all.tp",
				            platform_title + "flash_event_jp.tp",
				            platform_title + "flash_event_us.tp",
				            platform_title + "flash_event_zh.tp",

				            platform_title + "movie_all.tp",
				            platform_title + "movie_jp.tp",
				            platform_title + "movie_us.tp",
				            platform_title + "movie_zh.tp",

                        platform_title + "sound_all.tp",
                        platform_title + "sound_jp.tp",
                        platform_title + "sound_us.tp",
                        platform_title + "sound_zh.tp",

                        platform_title + "model.tp",
                };

            case PackageType.ChracterGallery:
                return new string[]
                {
                        // プロジェクト依存 
				            "common-" + title + "-character_g.tp",
				};

            case PackageType.UltimateGallery:
                return new string[]
                {
                        // プロジェクト依存 
				            "common-" + title + "-ultimate_g.tp",
				};

            case PackageType.AdditionalJp:
                return new string[]
                {
                            platform_title + "additional_jp.tp",
                            platform_title + "additional_all.tp",
				};

            case PackageType.AdditionalUs:
                return new string[]
                {
                            platform_title + "additional_us.tp",
                            platform_title + "additional_all.tp",
				};

            case PackageType.AdditionalZh:
                return new string[]
                {
                            platform_title + "additional_zh.tp",
                            platform_title + "additional_all.tp",
				};
        }

        // Reached only for a value outside the six named types.
        throw new Exception();
    }

    public Cfs.CfsDownloader CreateDownloader()
    {
        validateVersionMark();

        // The tag gets the "-initialpack" suffix for every package type, and the filter lets
        // through only names in files_.
        return new Cfs.CfsDownloader(new Cfs.CfsDownloader.DownloadParam
        {
            LocalRoot = downloadDir_,
            Tag = GameSetting.CfsTag + "-initialpack",
            BaseUrl = GameSetting.CfsUrl,
            FilenameFilter = (string f) => { return files_.Contains(f); },
            FinishCallback = finish,
            Downloader = MonoSingleton<Cfs.Downloader>.Instance,
            CacheTagFile = true,
        });

    }

    private void finish()
    {
        // An empty file; only its existence is checked.
        File.WriteAllText(finishMarkPath_, "");
    }

    /// <summary>
    /// Reading this also runs the version check, so it can delete a stale pack and write the
    /// version mark.
    /// </summary>
    public bool IsDownloaded
    {
        get
        {
            validateVersionMark();

            return File.Exists(finishMarkPath_);
        }
    }

    /// <summary>
    /// Afterwards IsDownloaded is false, and the next version check writes a fresh mark.
    /// </summary>
    public void DeletePack()
    {
        if (Directory.Exists(downloadDir_))
        {
            Directory.Delete(downloadDir_, true);
        }

        if (File.Exists(finishMarkPath_))
        {
            File.Delete(finishMarkPath_);
        }

        if (File.Exists(versionMarkPath_))
        {
            File.Delete(versionMarkPath_);
        }

    }

    private void validateVersionMark()
    {
        if (File.Exists(versionMarkPath_))
        {
            var fileVersion = 0;
            int result;
            // Non-numeric contents count as version 0.
            if (int.TryParse(File.ReadAllText(versionMarkPath_), out result))
            {
                fileVersion = result;
            }

            // Up to date: nothing is deleted and the mark stays as it is.
            if (fileVersion >= InitializeDownloadPanel.InitialPackVersion)
            {
                return;
            }

            if (Directory.Exists(downloadDir_))
            {
                Directory.Delete(downloadDir_, true);
            }

            if (File.Exists(finishMarkPath_))
            {
                File.Delete(finishMarkPath_);
            }
        }

        // Reached when the mark is missing or stale; a missing mark only writes the version and
        // deletes nothing.
        File.WriteAllText(versionMarkPath_, "" + InitializeDownloadPanel.InitialPackVersion);

    }


}
