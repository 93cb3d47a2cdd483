/*
 * Runs the whole boot sequence as one coroutine. It waits on the boot locker and the title
 * selector, then resolves config and downloads data. Next it preloads view scenes and copies
 * changed native data files into persistent storage. Finally it fades out, sends the browser to a
 * start page and destroys itself. Progress is reported through redrawGauge, mostly on a scale of
 * 30. The static flags are read from Start, so they must be set before this component starts.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Cysharp.Text;
using DG.Tweening;
using RSG;
using Game;

public class InitializeScene : MonoBehaviour
{

	public enum Mode
	{
		Initializing,
		WaitForTap,
	}

	public static bool IsImportDemoSaveData;
	/// <summary>
	/// Used as the start page when non-empty, unless a URL scheme supplies one; see getStartUrl.
	/// </summary>
	public static string StartUrl = null;
	public static int DataVersion = 0;
	public static string DataCommitId = "        ";
	public static int DataVersionBcat = 0;
	public static string DataCommitIdBcat = "        ";
	/// <summary>
	/// When true and the last play did not unlock it, Start waits frame by frame for BootLocker;
	/// when false the locker is unlocked at once.
	/// </summary>
	public static bool BootLockerEnabled = false;
	public static bool TitleSelectorEnabled = true;

	public static string OverrideLanguage = null;

	public InitializeDebugView DebugView;
	public CanvasGroup Root;
	public GameObject WaitForTapText;
	public GameObject ProgressPanel;
	public Slider ProgressSlider;
	public Text ProgressText;
	public AppVideoPlayer VideoPlayer;
	public GameObject BackgroundGray;
	public Font MainFont;
	public InitializeDownloadPanel DownloadPanel;
	public InitializeBootLocker BootLocker;
	public InitializeTitleSelector TitleSelector;

	/// <summary>
	/// Counts gauge redraws since the last progress log line.
	/// </summary>
	int credrawCounter = 0;
	public void redrawGauge(string desc, int downloaded, int total)
	{
		// Clamping to 1 keeps the division defined: downloaded 0 with total 0 shows 0/1.
		total = System.Math.Max(1, total);
		ProgressSlider.value = downloaded / (float)total;
		string text = desc + "   " + downloaded + "/" + total;
		ProgressText.text = text;
		ProgressText.gameObject.SetActive(GameSetting.DebugMenuEnabled);
		++credrawCounter;
		// Logs at most once every 60 calls, plus on completion, e.g. downloaded 30 of total 30.
		if (credrawCounter >= 60 || downloaded == total)
		{
			credrawCounter = 0;
			Debug.Log("progress: " + text);
		}
	}

	private void Awake()
	{
		ProgressText.gameObject.SetActive(false);
		// Start fades this panel from 0 to 1 later.
		ProgressPanel.GetComponentSafe<CanvasGroup>().alpha = 0;

        BootLocker.gameObject.SetActive(true);
    }

	private IEnumerator Start()
	{
		// Keeps this object alive across the scene loads below; it destroys itself at the end of
		// Start.
		DontDestroyOnLoad(gameObject);
		Hid.Enabled = false;

		DependencyResolver.ResolveConfig();
		InitializeDebugMenu.Init();
		MonoSingleton<DebugMenu>.Instance.Show(GameSetting.DebugMenuEnabled);
		DebugView.Redraw();

		if (BootLockerEnabled && !BootLocker.IsUnlockedByLastPlay())
		{
			while (BootLocker.Locked)
			{
				yield return null;
			}
		}
		else
		{
			BootLocker.Unlock();
		}

		if (TitleSelectorEnabled)
		{
			while (TitleSelector.Locked)
			{
				yield return null;
			}
		}
		else
		{
			TitleSelector.Unlock();
		}

		if (!PrefsFormatter.Initialized)
		{
			// Yields a single frame; the flag is not checked again afterwards.
			yield return 0;
		}

		yield return DependencyResolver.ResolveConfigCoroutine();

		DebugView.Redraw();

		var cg = ProgressPanel.GetComponentSafe<CanvasGroup>();
		// Fades the panel in over 0.5 s after a 1 s delay, without blocking the steps that follow.
		DOTween.To(() => cg.alpha, (v) => cg.alpha = v, 1, 0.5f).SetDelay(1.0f);

		// Full gauge scale for the rest of the boot; scene preloading fills 2 up to 30.
		var masterInit = 30;

		//let's go
		yield return DataDownloader.DoInitializeDownload(redrawGauge);

		if (GameSetting.EnableDownload)
		{
			yield return DownloadPanel.DownloadInitialPack();
			yield return DownloadPanel.DownloadCfs();
			
			redrawGauge("Initializing (loading master data)", 1, masterInit);

			G.FileSystem = RogueFileSystem.Instance;
			MonoSingleton<DebugMenu>.Instance.Show(GameSetting.DebugMenuEnabled);
			DebugView.Redraw();

			redrawGauge("Initializing (preloadAssets)", 2, masterInit);
		}

		// A download-only run quits here, after the downloads and before any scene or native data
		// work.
		if (CommandLineParser.DownloadOnly)
		{
			Application.Quit();
			yield break;
		}

		yield return preloadAssets();

		if (GameSetting.EnableDownload)
		{
			yield return CreateNativeData();
			redrawGauge("Initializing", 30, masterInit);
			yield return null;
		}

		// Input returns only after all loading, having been disabled at the top of Start.
		Hid.Enabled = true;

		setupDebugFunction();

		//本体dll初期化。
		if (GameSetting.DllEnabled)
		{
			SerializedMonoSingleton<GameManager>.Instance.Init(false);
		}


		VideoPlayer.gameObject.SetActive(false);

		BackgroundGray.SetActive(true);
		ProgressPanel.SetActive(false);

		// Not awaited; only the root canvas fade below is waited on.
		Browser.FadeOut(0.0f).AsCoroutine();

		// The duration shrinks as FadeSpeed grows, e.g. FadeSpeed 2 gives 0.25 s.
		yield return DOTween.To(() => Root.alpha, (v) => Root.alpha = v, 0.0f, 0.5f / GameSetting.FadeSpeed).AsPromise().AsCoroutine();

		var startUrl = getStartUrl();
        Browser.GoTo(startUrl, new PageOption() { Fade = false, Param = startUrl });
		Destroy(gameObject);
	}

	private IEnumerator preloadAssets()
	{
		var scenes = new string[] { "GamePages" }.Concat(new string[] { "DraCommonViews", "DraInGameViews", "DraOutGameViews", "DraVendingViews", "ZalvolioTestScene","DraViews" }).ToArray();
		// Each scene takes an equal share of 28 steps starting at 2: with 7 scenes d is 4, so the
		// gauge reads 2, 6, 10 … 26 of 30.
		var d = 28f / scenes.Length;
		var i = 0;
		foreach (var sceneName in scenes)
		{
			redrawGauge("Loading " + sceneName, (int)(2 + i * d), 30);
			var p = new LoadSceneParameters(LoadSceneMode.Additive);
			// Each scene is loaded additively and then unloaded, so its assets load once without
			// the scene staying open.
			yield return SceneManager.LoadSceneAsync(sceneName, p);
			var scene = SceneManager.GetSceneByName(sceneName);
			if (scene.IsValid())
			{
				yield return SceneManager.UnloadSceneAsync(scene);
			}

			++i;
		}
	}

	/// <summary>
	/// Copies drv3_data files from RogueFileSystem into persistentDataPath and skips files whose
	/// stored hash still matches. If the stored version mark equals the source version, the whole
	/// step is skipped.
	/// </summary>
	private IEnumerator CreateNativeData()
	{
		var rfs = RogueFileSystem.Instance;

		var versionFilePath = System.IO.Path.Combine(Application.persistentDataPath, "drv3_data_version");
		if (System.IO.File.Exists(versionFilePath) && System.IO.File.ReadAllText(versionFilePath) == rfs.ReadAllText("drv3_data/version"))
		{
			yield break;
		}

		// Each line reads relative path, colon, hash, and records the hash of that file's last
		// copy.
		var hashListPath = System.IO.Path.Combine(Application.persistentDataPath, "drv3_data_hash");

		var hashList = new System.Collections.Generic.Dictionary<string, string>();
		if (System.IO.File.Exists(hashListPath))
		{
			foreach (var hash in System.IO.File.ReadAllText(hashListPath).Split('\n'))
			{
				if (string.IsNullOrEmpty(hash))
				{
					continue;
				}
				var arr = hash.Trim().Split(':');
				hashList.Add(arr[0], arr[1]);

			}
		}
		// Keys are source paths containing drv3_data, and values are those paths without the
		// drv3_data/ prefix. An entry is kept only when it has no stored hash or a different one.
		var dirHashList = rfs.GetFiles()
			.Where((path) => System.Text.RegularExpressions.Regex.IsMatch(path, "drv3_data"))
			.ToDictionary((path) => path, (path) => path.Replace("drv3_data/", ""))
			.Where((kv) => !(hashList.ContainsKey(kv.Value) && hashList[kv.Value] == rfs.GetFileInfo(kv.Key).Hash.ToString()));

		var cnt = 1f;
		var total = 30;
		// With 300 changed files updateInterval is 10, so the gauge is redrawn and a frame yielded
		// every 10 files.
		var fileCount = dirHashList.Count();
		// At least 1, so fewer than 30 files still redraw the gauge.
		var updateInterval = System.Math.Max(1, fileCount / total);

		var sw = new System.Diagnostics.Stopwatch();
		var writeCounter = 0;
		var writeTasks = new System.Collections.Generic.List<System.Threading.Tasks.Task>();
		var failedWrites = new System.Collections.Concurrent.ConcurrentBag<string>();

		sw.Start();
		foreach (var kv in dirHashList)
		{
			// The version file is written last, and only after every copy succeeded.
			if (kv.Key == "drv3_data/version")
			{
				continue;
			}

			// For a/b/c.bin this creates persistentDataPath/a and then a/b; the last segment is
			// the file itself.
			var arr = kv.Value.Split('/');
			var dirPath = System.IO.Path.Combine(Application.persistentDataPath, arr[0]);
			for (int n = 1; n < arr.Length; ++n)
			{
				if (!System.IO.Directory.Exists(dirPath))
				{
					System.IO.Directory.CreateDirectory(dirPath);
				}
				dirPath += "/" + arr[n];
			}

			var filePath = System.IO.Path.Combine(Application.persistentDataPath, kv.Value);
			var hash = rfs.GetFileInfo(kv.Key).Hash.ToString();
			if (hashList.ContainsKey(kv.Value))
			{
				hashList[kv.Value] = hash;
			}
			else
			{
				hashList.Add(kv.Value, hash);
			}

			// Limit maximum number of parallel write
			while (writeCounter > 8) yield return null;
			// Writes run on the thread pool, and the counter is raised inside each task, so the
			// wait above counts only tasks that have started.
			writeTasks.Add(System.Threading.Tasks.Task.Run(() =>
			{
				System.Threading.Interlocked.Increment(ref writeCounter);
				try
				{
					System.IO.File.WriteAllBytes(filePath, rfs.ReadAllBytes(kv.Key));
				}
				catch (System.Exception e)
				{
					Debug.Log("Write All Byte Fail :" + e.Message);
					Debug.LogException(e);
					failedWrites.Add(kv.Value);
				}
				System.Threading.Interlocked.Decrement(ref writeCounter);
			}));

			if ((++cnt) % updateInterval == 0)
			{
				// Progress is cnt over fileCount scaled to 30, e.g. cnt 150 of 300 draws 15/30.
				redrawGauge("DataSetup", (int)(cnt / fileCount * total), total);
				yield return null;
			}

		}
		sw.Stop();
		Debug.Log($"DataSetup: {sw.ElapsedMilliseconds / 1000.0f}s");

		// The hash list and version mark are written once all writes have finished.
		while (writeTasks.Any((t) => !t.IsCompleted)) yield return null;
		// Dropping a failed file's hash makes the next run treat it as changed.
		foreach (var failed in failedWrites)
		{
			hashList.Remove(failed);
		}
		System.IO.File.WriteAllLines(hashListPath, hashList.Select((kv) => ZString.Format("{0}:{1}", kv.Key, kv.Value)));
		// Any failed write withholds the version mark, so the next launch reruns the whole check.
		if (failedWrites.IsEmpty)
		{
			System.IO.File.WriteAllBytes(versionFilePath, rfs.ReadAllBytes("drv3_data/version"));
		}
	}

	/// <summary>
	/// Later sources override earlier ones: first the static StartUrl, then UrlSchemeReceiver's
	/// scheme, then the Assets receiver's open URL.
	/// </summary>
	private string getStartUrl()
	{
        string startUrl = null;
		if (!string.IsNullOrEmpty(StartUrl))
		{
			startUrl = StartUrl;
		}

		if (UrlSchemeReceiver.HasUrlScheme())
		{
			startUrl = UrlSchemeReceiver.GetUrlScheme();
		}

        if (Assets.UrlSchemeReceiver.UrlSchemeReceiver.OpenFromUrlScheme)
        {
            startUrl = Assets.UrlSchemeReceiver.UrlSchemeReceiver.OpenUrl;
        }

        if (startUrl != null)
        {
            var text = Marker.D("URLが指定されました, url={0}");
            text = text.Format(startUrl);
            Debug.Log(text.Text);
        }
		else
		{
			startUrl = "TitlePage?omake=success";
		}
        
        return startUrl;
	}

	private void setupDebugFunction()
	{
		G.LoadAll();
		GameDebugMenuListener.Init();
	}
}
