/*
 * Boot download step. The initial pack is fetched first into a static union file system, then the
 * CFS download pulls only files that pack lacks or holds with another hash. InitializeFileSystem
 * then stacks the initial pack, each other downloaded package and the CFS into RogueFileSystem,
 * while progress callbacks redraw the InitializeScene gauge. DownloadInitialPack must run before
 * DownloadCfs because both the filter and the stacking read packFs_.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cfs;
using Game;
using UnityEngine;
using UnityEngine.Networking;

public class InitializeDownloadPanel : MonoBehaviour
{
	// Obb 強制利用。
	public static bool UseEmbededFile = false;

	public static bool UseEmbededFileAsStreamingAsset = false;

	/// <summary>
	/// Static so that InitializeFileSystem, itself static, can reach the CFS set by DownloadCfs.
	/// </summary>
	static Cfs.Cfs cfs_;

	PackFileSystem[] packs_;
	string initialPackDir_ = null;
	Cfs.Cfs initialPackCfs_;
	static UnionFileSystem packFs_;

	public InitializeScene InitializeScene;

	public static int InitialPackVersion = 21;

	public static IEnumerator InitializeFileSystem()
	{
		var fsList = new List<IFileSystem>();
		// Packs in PackageType enum order, then the CFS last: later entries win, so the CFS files
		// downloaded because they differ from the initial pack replace the packed ones.

		if (GameSetting.EnableDownload)
		{
			var pkgtypes = Enum.GetValues(typeof(PackDownloadHelper.PackageType)) as PackDownloadHelper.PackageType[];
			foreach (var type in pkgtypes)
			{
				// The initial pack keeps its enum position in the stack instead of being loaded
				// again.
				if (type == PackDownloadHelper.PackageType.Initialpack)
				{
					fsList.Add(packFs_);
					continue;
				}
				PackDownloadHelper helper = new PackDownloadHelper(type);
				if (helper.IsDownloaded)
				{
					var marker = Marker.D("ダウンロード済み {0} を読み込みます");
					marker = marker.Format(type);
					Debug.Log(marker.Text);
					// Runs the package's downloader to obtain its Cfs, whose local paths feed one
					// PackFileSystem per file.
					var downloader = helper.CreateDownloader();
					yield return downloader.Run(null);
					foreach (var f in helper.Files)
					{
						var path = downloader.Cfs.LocalPathFromFile(f);
						Debug.Log("Add " + path + " to filesystem");
						fsList.Add(new PackFileSystem(path));
					}
				}
			}
		}

		fsList.Add(new CfsFileSystem(cfs_));
		RogueFileSystem.Init(fsList.ToArray());
	}

	public IEnumerator DownloadCfs()
	{
		if (UseEmbededFile)
		{
			Debug.LogWarning("Use obb files, not download");
			var fsList = packs_;
			RogueFileSystem.Init(fsList);
			yield break;
		}

		var title = AppUtil.TitleToDir();
		var param = new Cfs.CfsDownloader.DownloadParam();
		param.LocalRoot = Path.Combine(Application.persistentDataPath, "cfs");
		// The tag joins the server tag, the title directory and the lower-case platform, for
		// example "dra-master-{title}-{platform}".
		param.Tag = GameSetting.CfsTag + "-" + title + "-" + ResourceCache.PlatformDir().ToLowerInvariant();
		param.BaseUrl = GameSetting.CfsUrl;
		param.DownloadFilter = cfsDownloadFilter;
		param.Downloader = Cfs.Downloader.Instance;

		var downloader = new Cfs.CfsDownloader(param);
		if (GameSetting.EnableDownload)
		{
			yield return downloader.Run(cfsProgress);
			cfs_ = downloader.Cfs;
		}
		else
		{
			// ダウンロード抑止時はCFSを読み込まない
			cfs_ = new Cfs.Cfs("", new Uri("https://dummy"), new string[0]);
		}
		yield return InitializeFileSystem();
	}

	bool cfsDownloadFilter(Cfs.FileInfo f)
	{
		// Files whose hash matches the initial pack are skipped and later served from it, which is
		// why packFs_ must already exist.
		var file = packFs_.GetFileInfo(f.Filename);
		if (file == null)
		{
			// 見つからないのでダウンロード
			return true;
		}

		if (file.Hash != f.OrigHash)
		{
			// ハッシュが違うのでダウンロード
			return true;
		}

		return false;
	}

	void cfsProgress(float progress)
	{
		// Maps progress from 0–1 onto 0–100, truncating, so 0.456 shows as 45.
		this.InitializeScene.redrawGauge("Downloading files ", (int)(progress*100d), 100);
	}

	int prevProgress_ = 0;
	public IEnumerator DownloadInitialPack()
	{
		if (UseEmbededFile)
		{
			yield return downloadInitialPackEmbeded();
		}
		else
		{
			yield return downloadInitialPackCfs();
		}
	}

	IEnumerator downloadInitialPackCfs()
	{
		var title = AppUtil.TitleToDir();
		initialPackDir_ = Path.Combine(Application.persistentDataPath, "initialpack-" + title);

		var helper = new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack);
		var downloader = helper.CreateDownloader();

		yield return downloader.Run(initialpackProgress);

		initialPackCfs_ = downloader.Cfs;
		packs_ = helper.Files.Select(f => new PackFileSystem(initialPackCfs_.LocalPathFromFile(f))).ToArray();
		IFileSystem[] fsList = packs_;
		// This union is what cfsDownloadFilter consults and what InitializeFileSystem places in
		// the stack.
		packFs_ = new UnionFileSystem(fsList);
	}

	void initialpackProgress(float progress)
	{
		int prog = (int)(progress * 100d);
		// Redraws only when the whole percent changes, so callbacks within the same percent skip
		// the redraw.
		if (prog != prevProgress_)
		{
			this.InitializeScene.redrawGauge("Downloading initialpack", prog, 100);
			prevProgress_ = prog;
		}
	}

	IEnumerator downloadInitialPackEmbeded()
	{
		throw new Exception("OBB is enable for only windows or android!");
		yield return null;
	}
}
