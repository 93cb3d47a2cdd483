/*
 * Builds a nested debug menu from master-data entries and supplies the handlers behind it: toggles
 * for diagnostic overlays, save-data import, requests sent through GameManager, and many sub-menus
 * that edit live game data. Init turns the flat DebugMenuInfo list into an item tree and opens it
 * with a new listener instance. Most handlers open another list with DebugMenu.OpenTree and act in
 * its callback, which receives the chosen position n. Several handlers recover meaning by matching
 * the label string or by splitting it on spaces, '+' or '_', so label text and its parsing must
 * change together. State lives in the game singletons and user-data objects the handlers call, and
 * most edits end by saving that data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CodeStage.AdvancedFPSCounter;
using Msg;
using UnityEngine;

/// <summary>
/// Declares no fields, so every handler reads and writes game state only through singletons such as
/// DRAUserData, DRAGameMaster and UsamiManager. An instance of this class is handed to
/// DebugMenu.Open as the listener.
/// </summary>
public class GameDebugMenuListener
{
    /// <summary>
    /// Rebuilds the whole tree from Game.G.DebugMenuInfos on every call and opens it with a fresh
    /// listener instance.
    /// </summary>
    public static void Init()
    {
        var items = makeDebugMenuTree(Game.G.DebugMenuInfos);
        DebugMenu.Open(items, new GameDebugMenuListener(), true);
    }

    /// <summary>
    /// Turns a flat list into a tree by depth prefixes. Each entry's depth is its count of leading
    /// '*' plus one. For "A", "*B", "**C", "*D", A hangs under root, B under A, C under B, and D
    /// under A again. An entry may go at most one level deeper than the one before it.
    /// </summary>
    static DebugMenu.Item makeDebugMenuTree(IEnumerable<Master.DebugMenuInfo> list)
    {
        // stack[k] holds the most recent item at depth k, with the root at index 0. The root is
        // never removed because level is always at least 1.
        List<DebugMenu.Item> stack = new List<DebugMenu.Item>();
        DebugMenu.Item root = new DebugMenu.Item();
        stack.Add(root);

        Regex rx = new Regex("^[*]*");
        foreach (Master.DebugMenuInfo info in list)
        {
            // The pattern "^[*]*" always matches, possibly with length zero. "**Foo" gives a match
            // of length 2, level 3 and itemName "Foo".
            int level = rx.Match(info.Name).Groups[0].Length + 1;
            string itemName = info.Name.Substring(level - 1);

            // Pops deeper items so the stack ends with exactly level entries. That makes
            // stack[level - 1] the parent of the new item.
            if (stack.Count >= level)
            {
                stack.RemoveRange(level, stack.Count - level);
            }
            // Reached only when the entry skips a depth. For example, "***E" right after a depth-1
            // item finds two stack entries where level 4 needs four, so building stops with an
            // exception.
            if (stack.Count < level)
            {
                throw new Exception("Invalid DebugMenuInfo level at " + info.Name);
            }

            DebugMenu.Item item = new DebugMenu.Item()
            {
                Name = itemName,
                Action = info.Action,
                Shortcut = info.Shortcut,
            };
            // The new item becomes a child of its parent and is pushed as the newest item at its
            // own depth, so that later deeper entries attach to it.
            stack[level - 1].Children.Add(item);
            stack.Add(item);
        }
        return root;
    }

    public void ShowFps()
    {
        // Any mode other than Normal, not only Disabled, switches the counter to Normal. Repeated
        // calls therefore alternate between Normal and Disabled.
        AFPSCounter counter = AFPSCounter.Instance;
        // 必要な時だけ表示するのでデバッグメニューからの表示する/しない別にしています
        if (counter.OperationMode == OperationMode.Normal)
        {
            counter.OperationMode = OperationMode.Disabled;
        }
        else
        {
            counter.OperationMode = OperationMode.Normal;
        }
    }


    public void SaveDataFullOpen()
    {
        DebugMenuView.SaveDataFullOpen();
    }

    public void SaveDataSupplyMax()
    {
        DebugMenuView.SaveDataSupplyMax();
    }

    public void SaveDataSupplyZero()
    {
        DebugMenuView.SaveDataSupplyZero();
    }

    /// <summary>
    /// Shares the single DebugHud with LogRayCast. This entry shows the file-name panel and hides
    /// the raycast-info panel, and LogRayCast does the reverse.
    /// </summary>
    public void ShowDebugHud()
    {
        DebugHud.Toggle();
        DebugHud.Instance.FileNameText.transform.parent.gameObject.SetActive(true);
        DebugHud.Instance.RaycastInfoText.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resources.FindObjectsOfTypeAll also returns inactive objects, so every MonoBehaviour that
    /// implements ITouchable gets ShowCollision, not only the active ones. EnableLogging and
    /// AutoSkip below scan the same way for their own interface.
    /// </summary>
    public static void ShowRaycast()
    {
        var touchables = Resources.FindObjectsOfTypeAll<MonoBehaviour>()
            .Select(v => v as ITouchable)
            .Where(v => v != null);
        foreach (var v in touchables)
        {
            v.ShowCollision();
        }
    }

    public static void EnableLogging()
    {
        var loggers = Resources.FindObjectsOfTypeAll<MonoBehaviour>()
            .Select(v => v as ILogger)
            .Where(v => v != null);
        foreach (var v in loggers)
        {
            v.EnableLogging();
        }
    }

    public static void AutoSkip()
    {
        var autoSkips = Resources.FindObjectsOfTypeAll<MonoBehaviour>()
            .Select(v => v as IAutoSkip)
            .Where(v => v != null);
        foreach (var v in autoSkips)
        {
            v.AutoSkip();
        }
    }

    /// <summary>
    /// Labels read "Item2: Name". The callback passes the list position n to GotoScene as its first
    /// argument, not the Item2 value shown in the label.
    /// </summary>
    public static void SpRemoteDebug()
    {
        var names = Game.G.SpRemoteDebugs.Indexed()
            .Select(v => string.Format("{0}: {1}", v.Item2, v.Item1.Name))
            .ToList();

        DebugMenu.OpenTree(Game.Marker.D("シーン選択"), names, n =>
        {
            DebugMenuView.GotoScene(n, 0, 0, false, true);
        });
    }

    /// <summary>
    /// Flips the log panel's visibility on each call, but sets LogEnabled to true both when showing
    /// and when hiding it.
    /// </summary>
    public void DebugLog()
    {
        GameObject obj = MonoSingleton<DebugMenu>.Instance.Log.transform.parent.gameObject;
        obj.SetActive(!obj.activeSelf);
        Msg.DebugLog.LogEnabled = true;
    }

    /// <summary>
    /// The relative path writes one fixed file and overwrites the previous capture each time. Unity
    /// takes the capture at the end of the frame, so the log line appears before the file exists.
    /// </summary>
    public static void SaveScreenShot()
    {
        ScreenCapture.CaptureScreenshot("Assets/Scenes/Dummy/Images/Screenshot.png");
        Debug.Log("Save ScreenShot: Assets/Scenes/Dummy/Images/Screenshot.png");
    }

    /// <summary>
    /// Counterpart of ShowDebugHud: it toggles the same HUD but leaves only the raycast-info panel
    /// active.
    /// </summary>
    public static void LogRayCast()
    {
        DebugHud.Toggle();
        DebugHud.Instance.FileNameText.transform.parent.gameObject.SetActive(false);
        DebugHud.Instance.RaycastInfoText.transform.parent.gameObject.SetActive(true);
    }

    public static void SpriteManagerOptimizeToggle()
    {
        SpriteManager.Instance.OptimizeToggle();
    }

    /// <summary>
    /// Position 0 is an extra "import all" entry inserted in front of the directory names. Because
    /// the insert changes dirs itself, dirs[n] for n ≥ 1 still names the directory the user picked.
    /// </summary>
    public void ImportSaveData()
    {
        var dirs = GetSaveDirs();
        dirs.Insert(0, "すべてインポート（※大量にインポートされる！）");
        DebugMenu.OpenTree(Game.Marker.D("import savedata"), dirs, n =>
        {
            // An empty dirName makes the prefix match every file under savedata_template/. The "/"
            // appended otherwise stops a directory "foo" from also matching "foobar".
            if (n == 0)
                doInportSavedata(string.Empty);
            else
                doInportSavedata(dirs[n] + "/");
        });
    }

    /// <summary>
    /// Reduces each template file path to the name of its immediate parent folder and removes
    /// duplicates. A template directory with several files therefore appears only once.
    /// </summary>
    public static List<string> GetSaveDirs()
    {
        return RogueFileSystem.Instance.GetFiles()
        .Where(f => f.StartsWith("static/all/savedata_template/"))
        .Select(f => Directory.GetParent(f).Name)
        .Distinct()
        .ToList();
    }

    /// <summary>
    /// Copies matching files into Application.persistentDataPath as SAVE-DATA00.dat,
    /// SAVE-DATA01.dat and so on, in the order GetFiles returns them. Existing files with the same
    /// names are overwritten.
    /// </summary>
    void doInportSavedata(string dirName)
    {
        var fs = RogueFileSystem.Instance;
        var allEntries = fs.GetFiles().ToArray();

        int index = 0;
        // Excludes every path that contains ".txt" anywhere, not only paths that end with it.
        foreach (string entry in allEntries.Where(f => f.StartsWith("static/all/savedata_template/" + dirName) && !f.Contains(".txt")))
        {
            // "{0:00}" pads to two digits (3 gives "03"). From 100 on the name simply grows to
            // three digits.
            string saveDataFilename = string.Format("SAVE-DATA{0:00}.dat", index);
            Debug.Log("Save as " + saveDataFilename);
            File.WriteAllBytes(Application.persistentDataPath + "/" + saveDataFilename, fs.ReadAllBytes(entry));
            index++;
        }
    }

    /// <summary>
    /// Every Carddess* method below follows this pattern. Each builds a fresh
    /// CarddessSceneMainRequest, sets exactly one debug flag, and hands it to
    /// GameManager.WriteMessage. The effect comes from whatever receives that message.
    /// </summary>
    public static void CarddessCoinMax()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugCoinMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessCoinZero()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugCoinZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessTicketSMax()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugTicketSMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessTicketSZero()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugTicketSZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessTicketUMax()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugTicketUMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessTicketUZero()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugTicketUZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessAllCardUnlock()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugAllCardUnlock = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

    public static void CarddessAllCardInitiulize()
    {
        var req = new Msg.CarddessSceneMainRequest();
        req.DebugAllCardInitiulize = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
    }

	/// <summary>
	/// The callback maps the choice back through items[n] and switches on the string. A case runs
	/// only if Marker.D(...).Text returns the same literal that appears in the case label.
	/// </summary>
	public static void EventOther()
	{
		var items = (new[] 
		{
			Game.Marker.D("イベント一覧").Text,
			Game.Marker.D("イベントデータ要求リクエスト").Text,
			Game.Marker.D("ハッシュでイベント再生リクエスト").Text,
			Game.Marker.D("名前でイベント再生リクエスト").Text,
			Game.Marker.D("イベント終了リクエスト（再生中）").Text,
			Game.Marker.D("言語変更リクエスト（日本語）").Text,
			Game.Marker.D("言語変更リクエスト（英語）").Text,
			Game.Marker.D("言語変更リクエスト（中国語）").Text,
			Game.Marker.D("イベントドラマを終了リクエスト").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("イベントテスト"), items, n => 
		{
			var key = items[n];
			switch (key)
			{
				case "イベント一覧":
					{
						// 一覧表示前にjavascript側を空に戻しとかないと古いデータが流れちゃう 
						Browser.GoTo("EmptyPage", null);

						var req = new DraEventDramaRequest();
						req.EventsDataReq = true;
						SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
					}
					break;

				case "イベントデータ要求リクエスト":
					DraEventDramaUiView.LoadEventsDataRequest();
					break;
				
				case "ハッシュでイベント再生リクエスト":
					// Uses a fixed test hash, and the next case uses a fixed test name, so both
					// requests always target the same event.
					DraEventDramaUiView.PlayEventRequest(11111111);
					break;

				case "名前でイベント再生リクエスト":
					DraEventDramaUiView.PlayEventRequest("test");
					break;
				
				// 再生中のイベントを終了させるリクエスト
				case "イベント終了リクエスト（再生中）":
					 DraEventDramaUiView.EndEventReqeust();
					break;

				case "言語変更リクエスト（日本語）":
					 DraEventDramaUiView.ChangeEventLangDramaRequest(DraEventDramaRequest.Types.Lang.JaJp);
					break;

				case "言語変更リクエスト（英語）":
					DraEventDramaUiView.ChangeEventLangDramaRequest(DraEventDramaRequest.Types.Lang.EnUs);
					break;

				case "言語変更リクエスト（中国語）":
					DraEventDramaUiView.ChangeEventLangDramaRequest(DraEventDramaRequest.Types.Lang.ZhTw);
					break;

				case "イベントドラマを終了リクエスト":
					DraEventDramaUiView.CloseEventDramaRequest();
					break;
			}
		});
	}

	/// <summary>
	/// Each action is encoded in its label and decoded by the number of space-separated words.
	/// "CheckMissionData" has 1 word, "Unlock All" has 2, "Unlock X id N" has 4, and "Performance
	/// Type : T Increasing P" has 6.
	/// </summary>
	public static void GuanOther()
	{
		List<string> itemList = new List<string>();
		itemList.Add(Game.Marker.D("CheckMissionData").Text);
		itemList.Add(Game.Marker.D("Unlock All").Text);
		// 各ウサミの登録
		foreach (var usamiData in UsamiManager.Instance.UsamiList)
		{
			// Yields four words only if UsamiText contains no spaces. A name with spaces shifts
			// the word count and sends the label down the wrong branch.
			itemList.Add(Game.Marker.D($"Unlock {usamiData.UsamiText} id {usamiData.ID}").Text);
		}
		// 各進捗の登録
		foreach (var usami in UsamiManager.Instance.UsamiProgressDictionary)
		{
			int type         = usami.Key;
			int tempProgress = 1;
			// Adds two entries per progress type, with increments 1 and then 10. For type 3 that
			// gives "... : 3 Increasing 1" and "... : 3 Increasing 10".
			for (int i = 0; i < 2; i++)
			{
				itemList.Add(Game.Marker.D($"Performance Type : {type} Increasing {tempProgress}").Text);
				tempProgress *= 10;
			}
		}
		string[] items = itemList.ToArray();
		DebugMenu.OpenTree(Game.Marker.D("クァンーテスト"), items, n => 
		{
			var item = items[n];

			string[] data = item.Split(' ');
			if (data.Length == 1)
			{
				foreach (var val in DataConvertBase<MissionDataManager>.Instance.GetBattleNameDictionary())
				{
					Debug.Log($"id : {val.hierarchy_ID}, mission1 : {val.missionList[0].mission_Description}");
				}
			}
			else if (data.Length == 2)
			{
				foreach (var usami in UsamiManager.Instance.UsamiList)
				{
					usami.Unlock();
				}
				// セーブ
				MonoSingleton<DraUsamiFileManager>.Instance.UpdateUsamiProgressFile();
			}
			else if (data.Length == 4)
			{
				// data[3] is the ID after "id". Only the first usami with that ID is unlocked.
				int id = int.Parse(data[3]);
				foreach (var usami in UsamiManager.Instance.UsamiList)
				{
					if (usami.ID == id)
					{
						usami.Unlock();
						break;
					}
				}
				// セーブ
				MonoSingleton<DraUsamiFileManager>.Instance.UpdateUsamiProgressFile();
			}
			else
			{
				// For "Performance Type : 3 Increasing 10", data[3] is "3" and data[5] is "10", so
				// progress 10 is added to group 3 and the file is rewritten.
				int group    = int.Parse(data[3]);
				int progress = int.Parse(data[5]);
				UsamiManager.Instance.AddUsamiProgress(group, progress);
				// セーブ
				MonoSingleton<DraUsamiFileManager>.Instance.UpdateUsamiProgressFile();
			}
		});

	}

	/// <summary>
	/// Each choice only writes a fixed string to the Unity log. RyouOther below behaves the same
	/// way.
	/// </summary>
	public static void KaserOther()
	{
		var items = (new[]
		{
			Game.Marker.D("テクスチャ01").Text,
			Game.Marker.D("テクスチャ02").Text,
			Game.Marker.D("テクスチャ03").Text,
			Game.Marker.D("テクスチャ04").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("シーザーテスト"), items, n =>
		{
			var key = items[n];
			switch (key)
			{
				case "テクスチャ01":
					Debug.Log("01");
					break;
				case "テクスチャ02":
					Debug.Log("02");
					break;
				case "テクスチャ03":
					Debug.Log("03");
					break;
				case "テクスチャ04":
					Debug.Log("04");
					break;
			}
		});
	}

	public static void RyouOther()
	{
		var items = (new[]
		{
			Game.Marker.D("テスト01").Text,
			Game.Marker.D("テスト02").Text,
			Game.Marker.D("テスト03").Text,
			Game.Marker.D("テスト04").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("リョウテスト"), items, n =>
		{
			var key = items[n];
			switch (key)
			{
				case "テスト01":
					Debug.Log("テスト01");
					break;
				case "テスト02":
					Debug.Log("テスト02");
					break;
				case "テスト03":
					Debug.Log("テスト03");
					break;
				case "テスト04":
					Debug.Log("テスト04");
					break;
			}
		});
	}

	/// <summary>
	/// Dispatches to the SC sub-menus. Each sub-menu builds its own list when it is chosen, so it
	/// reads current game data.
	/// </summary>
	public static void ScOther()
	{
		var items = (new[]
		{
			Game.Marker.D("育成").Text,
			Game.Marker.D("バトル関連").Text,
			Game.Marker.D("ウサミフラワー").Text,
			Game.Marker.D("育成バトル").Text,
			Game.Marker.D("育成ランダム宝箱").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var key = items[n];
			switch (key)
			{
				case "育成":
					ScIkuseiData();
					break;
				case "バトル関連":
					ScBattleData();
					break;
				case "ウサミフラワー":
					ScUsamiFollower();
					break;
				case "育成バトル":
					ScIkuseiBattle();
					break;
				case "育成ランダム宝箱":
					ScIkuseiRandomTeasure();
					break;
			}
		});
	}

	/// <summary>
	/// Reopens the menu through InitializeDebugMenu instead of this class's Init, so the tree built
	/// from DebugMenuInfos is replaced.
	/// </summary>
	public void Back()
	{
		InitializeDebugMenu.Init();
	}

	public static void ScData()
	{

	}

	/// <summary>
	/// Options 0 to 6 use a move card with that value. The multiplier options set DebugDicepower,
	/// recompute the reachable squares for six times that power (for example 6 × 5 = 30), and then
	/// throw the dice.
	/// </summary>
	public static void ScDice()
	{
		var selectDiceChara = (new[]
		{
			Game.Marker.D("サイコロ0点").Text,
			Game.Marker.D("サイコロ1点").Text,
			Game.Marker.D("サイコロ2点").Text,
			Game.Marker.D("サイコロ3点").Text,
			Game.Marker.D("サイコロ4点").Text,
			Game.Marker.D("サイコロ5点").Text,
			Game.Marker.D("サイコロ6点").Text,
			Game.Marker.D("サイコロ2倍").Text,
			Game.Marker.D("サイコロ5倍").Text,
			Game.Marker.D("サイコロ10倍").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectDiceChara, n =>
		{
			var key = selectDiceChara[n];
			// While a move is still pending (canMoveAmount not zero), a choice does nothing and
			// the menu also stays open, because Hide is skipped.
			if (DRAGameMaster.Instance.canMoveAmount != 0)
				return;
			switch (key)
			{
				case "サイコロ0点":
					DRAGameMaster.Instance.UseCard(0);
					break;
				case "サイコロ1点":
					DRAGameMaster.Instance.UseCard(1);
					break;
				case "サイコロ2点":
					DRAGameMaster.Instance.UseCard(2);
					break;
				case "サイコロ3点":
					DRAGameMaster.Instance.UseCard(3);
					break;
				case "サイコロ4点":
					DRAGameMaster.Instance.UseCard(4);
					break;
				case "サイコロ5点":
					DRAGameMaster.Instance.UseCard(5);
					break;
				case "サイコロ6点":
					DRAGameMaster.Instance.UseCard(6);
					break;
				case "サイコロ2倍":
					DRAGameMaster.Instance.DebugDicepower = 2;
					DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6 * DRAGameMaster.Instance.DebugDicepower);
					TalentPlanGame.Instance.GoThrowDice();
					break;
				case "サイコロ5倍":
					DRAGameMaster.Instance.DebugDicepower = 5;
					DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6 * DRAGameMaster.Instance.DebugDicepower);
					TalentPlanGame.Instance.GoThrowDice();
					break;
				case "サイコロ10倍":
					DRAGameMaster.Instance.DebugDicepower = 10;
					DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6 * DRAGameMaster.Instance.DebugDicepower);
					TalentPlanGame.Instance.GoThrowDice();
					break;
			}
			DebugMenu.Instance.Hide();
		});
	}

	/// <summary>
	/// The gold options add the amount and also record the same amount against usami entry 23. The
	/// fragment options add to the chosen colors only. Every choice, including the skill option and
	/// the reset options, ends with a UI refresh and a save.
	/// </summary>
	public static void ScIkuseiCoins()
	{
		var selectDiceChara = (new[]
		{
			Game.Marker.D("Jゴールド+100").Text,
			Game.Marker.D("Jゴールド+500").Text,
			Game.Marker.D("Jゴールド+1000").Text,
			Game.Marker.D("Jゴールド+5000").Text,
			Game.Marker.D("Jゴールド+999999").Text,
			Game.Marker.D("全色カケラ+999999").Text,
			Game.Marker.D("赤色カケラ+100").Text,
			Game.Marker.D("青色カケラ+100").Text,
			Game.Marker.D("緑色カケラ+100").Text,
			Game.Marker.D("スキル習得無料(Skill習得画面内必須)").Text,
			Game.Marker.D("Jゴールドデータ消去").Text,
			Game.Marker.D("カケラデータ消去").Text,
			Game.Marker.D("通貨データ消去").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectDiceChara, n =>
		{
			var key = selectDiceChara[n];
			switch (key)
			{
				case "Jゴールド+100":
					DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, 100, 999999);
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, 100);
					break;
				case "Jゴールド+500":
					DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, 500, 999999);
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, 500);
					break;
				case "Jゴールド+1000":
					DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, 1000, 999999);
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, 1000);
					break;
				case "Jゴールド+5000":
					DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, 5000, 999999);
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, 5000);
					break;
				case "Jゴールド+999999":
					DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, 999999, 999999);
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, 999999);
					break;
				case "全色カケラ+999999":
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, 999999, 999999);
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, 999999, 999999);
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, 999999, 999999);
					break;
				case "赤色カケラ+100":
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, 100, 999999);
					break;
				case "青色カケラ+100":
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, 100, 999999);
					break;
				case "緑色カケラ+100":
					DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, 100, 999999);
					break;
				case "スキル習得無料(Skill習得画面内必須)":
					// Affects a CharacterSkillModal only if one exists in the scene. Otherwise the
					// choice still refreshes the UI and saves, but changes nothing.
					var skillModal = GameObject.FindObjectOfType<CharacterSkillModal>();
					if (skillModal != null)
					{
						skillModal.FreeToLearn = true;
					}
					break;
				case "Jゴールドデータ消去":
					DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 0);
					break;
				case "カケラデータ消去":
					DRACoinManager.Instance.SetDataByEnum(FragmentType.Red, 0);
					DRACoinManager.Instance.SetDataByEnum(FragmentType.Blue, 0);
					DRACoinManager.Instance.SetDataByEnum(FragmentType.Green, 0);
					break;
				case "通貨データ消去":
					DRACoinManager.Instance.ClearIkuseiData();
					break;
			}
			TalentPlanGame.Instance.UpdateAllUi();
			DRAUserData.Instance.IkuseiData.DoSave(true);
		});
	}

	/// <summary>
	/// Only cards whose m_ItemName consists of ASCII letters, digits and underscores are kept. The
	/// list starts with three fixed actions, so item n maps to allCardData[n - 3].
	/// </summary>
	public static void ScCard()
	{
		var allCardData = DataConvertBase<IkuseiCardDataManager>.Instance.GetAllCards();
		var rgx = new Regex("^[a-zA-Z0-9_]*$");
		allCardData.RemoveAll(item => {
			return rgx.IsMatch(item.m_ItemName) == false;
		});
		List<string> selectItems = new List<string>();
		selectItems.Add("ランダムでカード五つまでを取得");
		selectItems.Add("ランダムでカード五つを取得(上書き)");
		selectItems.Add("持っているカードを全消す");
		selectItems = selectItems
		.Concat(
			allCardData
			.Select(item => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item.m_ItemName) + "追加")
			.ToList()
		).ToList();
		string[] items = selectItems.ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var item     = items[n];
			// The number of free bag slots, computed at selection time. If the bag is full or over
			// its limit, this is zero or negative.
			var emptyNum = GameMainParameter.Instance.CardBagMaxStacks - DRAUserData.Instance.IkuseiData.CardBag.CardBag.Count;
			switch (item)
			{
				case "ランダムでカード五つまでを取得":
					// Fills only the free slots: with a capacity of 5 and 2 cards held, 3 random
					// cards are added. When emptyNum ≤ 0 the loop does not run. Random.Range with
					// int arguments excludes the upper bound, so every index is valid.
					for (int i = 0; i < emptyNum; i++)
					{
						DRAUserData.Instance.IkuseiData.CardBag.AddCard(allCardData[UnityEngine.Random.Range(0, allCardData.Count)].GetSimpleCard());
					}
					break;
				case "ランダムでカード五つを取得(上書き)":
					var newlist = new List<IkuseiCardList.SimpleCard>();
					// Builds a full bag of random cards and replaces the current contents,
					// whatever the bag held before.
					for (int i = 0; i < GameMainParameter.Instance.CardBagMaxStacks; i++)
					{
						newlist.Add(allCardData[UnityEngine.Random.Range(0, allCardData.Count)].GetSimpleCard());
					}
					DRAUserData.Instance.IkuseiData.CardBag.ReplaceAll(newlist);
					break;
				case "持っているカードを全消す":
					DRAUserData.Instance.IkuseiData.CardBag.ClearAllCard();
					break;
				default:
					if (emptyNum > 0)
						DRAUserData.Instance.IkuseiData.CardBag.AddCard(allCardData[n - 3].GetSimpleCard());
					break;
			}
			DRAUserData.Instance.IkuseiData.DoSave(true);
		});
	}

	/// <summary>
	/// Lists every MapName value by name. The callback casts the list position n straight to
	/// MapName, which picks the listed map only when the enum values run 0, 1, 2 … in the order
	/// GetValues returns them.
	/// </summary>
	public static void ScIsland()
	{
		var itemEnumType = typeof(MapName);
		var instances    = new List<MapName>();
		foreach (var val in Enum.GetValues(itemEnumType))
		{
			instances.Add((MapName)Enum.ToObject(itemEnumType, val));
		}
		var selectmap = instances.Select(map => Game.Marker.D(map.ToString()).Text).ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectmap, n =>
		{
			// The entrance type is set before DoSwitchMap so the switch happens with Start_1 as
			// the previous entrance.
			DRAGameMaster.Instance.mapLoader.PreviousEntranceType = MasuType.Start_1;
			DRAGameMaster.Instance.mapLoader.DoSwitchMap((MapName)n, false);
		});
	}

	/// <summary>
	/// The "customize" option also turns on OnEditorMode. None of the options turns it back off.
	/// </summary>
	public static void ScCamera()
	{
		var selectcamera = (new[]
		{
			Game.Marker.D("通常").Text,
			Game.Marker.D("ダンジョン01").Text,
			Game.Marker.D("ダンジョン02").Text,
			Game.Marker.D("ダンジョン03").Text,
			Game.Marker.D("カスタマイズカメラ").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectcamera, n =>
		{
			var key = selectcamera[n];
			switch (key)
			{
				case "通常":
					DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.OutsideMode;
					break;
				case "ダンジョン01":
					DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_01;
					break;
				case "ダンジョン02":
					DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_02;
					break;
				case "ダンジョン03":
					DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_03;
					break;
				case "カスタマイズカメラ":
					DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.CustomCamera;
					DRAGameMaster.Instance.mainGameCameraStateMachine.OnEditorMode = true;
					break;
			}
			// Every choice passes through the normal state and then into the explore-map state, so
			// the camera state machine is re-entered after the mode changes.
			DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
			DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();
		});
	}

	/// <summary>
	/// "All" is placed first, followed by the name of every particle entry.
	/// </summary>
	public static void ScEffect()
	{
		var keys = new[]{ "All"};
		keys = keys.Concat(DataConvertBase<EffectDataManager>.Instance.ParticleDataDictionary.Values.Select(item => item.Name).ToArray()).ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), keys, n =>
		{
			var item = keys[n];
			if (item == "All")
			{
				// Spawns only names that split on '_' into exactly two parts. "Fire_01" qualifies,
				// while "Fire", "Fire_Big_01" and "All" itself do not. Only this option hides the
				// menu.
				EffectSpawnManager.Instance.SpawnEffectByList(keys.ToList().Where(aa => aa.Split('_').Length == 2).ToList());
				DebugMenu.Instance.Hide();
			}
			else
				EffectSpawnManager.Instance.SpawnEffect(item, Vector2.zero, true);
		});
	}

	public static void ScBattleData()
	{
		var items = (new[]
		{
			Game.Marker.D("全員育成済み").Text,
			Game.Marker.D("バトル装備").Text,
			Game.Marker.D("バトル素材").Text,
			Game.Marker.D("ステータス調整（ステータス画面だけで操作できる）").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var key = items[n];
			switch (key)
			{
				case "全員育成済み":
					ScAllCharacterFinishIkusei();
					break;
				case "バトル装備":
					ScBattleEquipment();
					break;
				case "バトル素材":
					ScElement();
					break;
				case "ステータス調整（ステータス画面だけで操作できる）":
					ScBattleStatus();
					break;
			}
		});
	}

	/// <summary>
	/// 全員Lvを指定Lvにする。(初期装備つけなし）
	/// </summary>
	public static void ScAllCharacterFinishIkusei()
	{
		var selector = (new[]
		{
			Game.Marker.D("全員Lv10育成済み").Text,
			Game.Marker.D("全員Lv30育成済み").Text,
			Game.Marker.D("全員Lv90育成済み").Text,
			Game.Marker.D("全員Lv100育成済み").Text,
		});

		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			// Maps positions 0 to 3 to levels 10, 30, 90 and 100. The fallback value 1 applies
			// only to a position outside those four.
			int level = 1;
			switch (n)
			{
				case 0:
					level = 10;
					break;
				case 1:
					level = 30;
					break;
				case 2:
					level = 90;
					break;
				case 3:
					level = 100;
					break;
				default:
					break;
			}

			var CharacterDataes = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();

			foreach (var val in CharacterDataes)
			{
				// Writes one record for each of the four rarities 0 to 3, cast to CardRarity, for
				// every character. Each record's stats are replaced by the growth-table row for
				// the chosen level.
				for (int ik = 0; ik < 4; ik++)
				{
					var data = new DRAUserData.CharacterIkuseiData();
					data.SetIkuseiCharacter(val.m_ID, (DraIkuseiEnums.CardRarity)ik);
					var growTable = new CharacterPropertyBase.CharacterBaseProperty();
					growTable.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(data.CharacterInfo.growType)[level]);
					data.Property.Set(growTable);
					data.DoSave(false);
				}
			}

		});
	}

	/// <summary>
	/// 装備データの登録のメニュー
	/// </summary>
	public static void ScBattleEquipment()
	{
		var selector = (new[]
		{
			Game.Marker.D("武器").Text,
			Game.Marker.D("頭").Text,
			Game.Marker.D("胴体").Text,
			Game.Marker.D("足").Text,
			Game.Marker.D("装飾").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			var key = selector[n];
			switch (key)
			{
				case "武器":
					// Each equipment type filters the full battle equipment list and opens
					// ScEquipmentAdding with only the items of that type.
					ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON).ToList());
					break;
				case "頭":
					ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR).ToList());
					break;
				case "胴体":
					ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR).ToList());
					break;
				case "足":
					ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES).ToList());
					break;
				case "装飾":
					ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY).ToList());
					break;
			}
		});
	}

	/// <summary>
	/// Labels are the equipment name plus "+1". The callback strips the suffix by splitting on '+',
	/// so a name that itself contains '+' would be cut short before the lookup.
	/// </summary>
	public static void ScEquipmentAdding(List<BattleEquipmentList> equipmentList)
	{
		List<string> itemList = new List<string>();
		foreach (var eqiup in equipmentList)
		{
			itemList.Add(Game.Marker.D(eqiup.m_EquipmentName + "+1").Text);
		}
		string[] items             = itemList.ToArray();
		// Read once from the first entry, because the callers pass a list that is already filtered
		// to one type. Every item added from this menu is created with this type.
		DraIkuseiEnums.EquipmentType equipmentType = equipmentList[0].EquipmentType;
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var key    = items[n];
			var itemID = key.Split('+')[0];//ここで一旦文字列内のキーの加算要素を取り除く。
			var equip  = new IkuseiEquipmentList.SimpleEquipment(equipmentType);
			equip.Set(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByName(itemID));
			DRAUserData.Instance.BattleData.AddEquipment(equip);
		});
	}

	/// <summary>
	/// 素材データの登録のメニュー
	/// </summary>
	public static void ScElement()
	{
		var selector = (new[]
		{
			Game.Marker.D("牙").Text,
			Game.Marker.D("眼").Text,
			Game.Marker.D("肉").Text,
			Game.Marker.D("皮").Text,
			Game.Marker.D("毛").Text,
			Game.Marker.D("魂").Text,
		});
		// Each category keeps the elements whose name contains that kanji, so one element whose
		// name has several of them appears in several categories.
		var ElementList = DataConvertBase<ElementDataManager>.Instance.GetElementLists();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			var key = selector[n];
			switch (key)
			{
				case "牙":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("牙")).ToList());
					break;
				case "眼":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("眼")).ToList());
					break;
				case "肉":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("肉")).ToList());
					break;
				case "皮":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("皮")).ToList());
					break;
				case "毛":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("毛")).ToList());
					break;
				case "魂":
					ScElementAdding(ElementList.Where(i => i.element_Name.Contains("魂")).ToList());
					break;
			}
		});
	}

	/// <summary>
	/// Each selection strips the "+10" label suffix, looks up the element by name and adds 10 of it
	/// to battle data.
	/// </summary>
	public static void ScElementAdding(List<ElementList> elementList)
	{
		List<string> itemList = new List<string>();
		foreach (var eqiup in elementList)
		{
			itemList.Add(Game.Marker.D(eqiup.element_Name + "+10").Text);
		}
		string[] items = itemList.ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var itemID = items[n].Split('+')[0];
			int element_ID =DataConvertBase<ElementDataManager>.Instance.GetElementByElementName(itemID).element_ID;
			DRAUserData.Instance.BattleData.AddElement(element_ID, 10);
		});
	}


	public static void ScBattleStatus()
	{
		var selector = (new[]
		{
			Game.Marker.D("レベルアップ").Text,
			Game.Marker.D("ステータス").Text,
			Game.Marker.D("スキル").Text,
		});
		var ElementList = DataConvertBase<ElementDataManager>.Instance.GetElementLists();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			var key = selector[n];
			switch (key)
			{
				case "レベルアップ":
					ScBattleStatusLevelUpPanel();
					break;
				case "ステータス":
					ScBattleStatusAdjustPanel();
					break;
				case "スキル":
					ScBattleStatusSkillPanel();
					break;
			}
		});
	}

	/// <summary>
	/// Works only while a DraBattlePartyPage is present. Without one, no menu opens.
	/// </summary>
	public static void ScBattleStatusLevelUpPanel()
	{
		var battlePartyPage = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>();
		if (battlePartyPage != null)
		{
			var selector = (new[]
			{
				Game.Marker.D("レベル+1").Text,
				Game.Marker.D("レベル+5").Text,
				Game.Marker.D("レベル+10").Text,
				Game.Marker.D("レベル+30").Text,
			});
			var ElementList = DataConvertBase<ElementDataManager>.Instance.GetElementLists();
			DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
			{
				var key = selector[n];
				int level =1;
				switch (key)
				{
					case "レベル+1":
						level = 1;
						break;
					case "レベル+5":
						level = 5;
						break;
					case "レベル+10":
						level = 10;
						break;
					case "レベル+30":
						level = 30;
						break;
				}

				// Applies the level-up to the character currently in focus on the page, then
				// redraws the page.
				ScBattleLevelUp(battlePartyPage, level);
				battlePartyPage.RefreshPartyPage();
			});
		}
	}

	/// <summary>
	/// Finds the focused party member and raises its level, capped at CharacterMaxLevel. With a cap
	/// of 99, a level of 95 plus 10 gives 99. Its base stats become the growth-table row for that
	/// level.
	/// </summary>
	public static void ScBattleLevelUp(DraBattlePartyPage battlePartyPage, int upLv)
	{
		var characterData   = DRAUserData.Instance.BattleData.PartyCharacterBattleDataDictionary[battlePartyPage.partyIndex][battlePartyPage.focusingCharacterIndex];
		int upLevel         = Mathf.Min(characterData.Property.BaseProperty.GetLv() + upLv, GameMainParameter.Instance.CharacterMaxLevel);
		CharacterPropertyBase.CharacterBaseProperty newProperty = new CharacterPropertyBase.CharacterBaseProperty();
		newProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(characterData.CharacterInfo.growType)[upLevel]);
		Debug.Log(newProperty.ToJSON());
		StatusChangeData statusData = new StatusChangeData();
		statusData.NewProperty.Set(newProperty, true);
		statusData.NewProperty.Add(characterData.GetFullPropertyWithOutBaseProperty(false), false);
		// Replaces the whole property pack with a fresh one that holds only the new base stats, so
		// any other values the old pack held are not carried over.
		characterData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
		characterData.Property.Set(newProperty);
		characterData.DoSave(false);
	}

	/// <summary>
	/// The party page is refreshed right after the stat list opens. The actual stat change and its
	/// refresh happen inside ScBattleStatusUp.
	/// </summary>
	public static void ScBattleStatusAdjustPanel()
	{
		var battlePartyPage = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>();
		if (battlePartyPage != null)
		{
			var selector = (new[]
			{
				Game.Marker.D("発言力").Text,
				Game.Marker.D("集中力初期値").Text,
				Game.Marker.D("集中力回復量").Text,
				Game.Marker.D("腕力").Text,
				Game.Marker.D("体力").Text,
				Game.Marker.D("知力").Text,
				Game.Marker.D("忍耐").Text,
				Game.Marker.D("素早さ").Text,
				Game.Marker.D("幸運").Text
			});

			DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
			{
				var key = selector[n];
				ScBattleStatusUp(key);
			});
			battlePartyPage.RefreshPartyPage();
		}
	}

	/// <summary>
	/// Positions 0 to 3 add 1, 10, 30 or 100 to one stat. The stat is chosen by matching the label
	/// string passed in, so the labels in ScBattleStatusAdjustPanel and the cases here must match.
	/// </summary>
	public static void ScBattleStatusUp(string property)
	{
		var selector = (new[]
		{
			Game.Marker.D(property + "+1").Text,
			Game.Marker.D(property + "+10").Text,
			Game.Marker.D(property + "+30").Text,
			Game.Marker.D(property + "+100").Text,
		});

		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			// Looks up the party page again when the choice is made, so the character that has
			// focus at that moment receives the change.
			var battlePartyPage = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>();
			var key = selector[n];
			int level = 0;
			switch (n)
			{
				case 0:
					level = 1;
					break;
				case 1:
					level = 10;
					break;
				case 2:
					level = 30;
					break;
				case 3:
					level = 100;
					break;
				default:
					level = 0;
					break;
			}

			if (level != 0 && battlePartyPage != null)
			{
				var characterData   = DRAUserData.Instance.BattleData.PartyCharacterBattleDataDictionary[battlePartyPage.partyIndex][battlePartyPage.focusingCharacterIndex];
				CharacterPropertyBase.CharacterBaseProperty newProperty = new CharacterPropertyBase.CharacterBaseProperty();
				// Copies the current base stats first so that only the chosen stat moves. The pack
				// is then reset and holds just these base stats.
				newProperty.Set(characterData.Property.BaseProperty, true);
				switch (property)
				{
					case "発言力":
						newProperty.AddHp(level);
						break;
					case "集中力初期値":
						newProperty.AddCurrentMp(level);
						break;
					case "集中力回復量":
						newProperty.AddCurrentMpRecover(level);
						break;
					case "腕力":
						newProperty.AddStr(level, false);
						break;
					case "体力":
						newProperty.AddVit(level, false);
						break;
					case "知力":
						newProperty.AddInt(level, false);
						break;
					case "忍耐":
						newProperty.AddEnd(level, false);
						break;
					case "素早さ":
						newProperty.AddAgi(level, false);
						break;
					case "幸運":
						newProperty.AddLck(level, false);
						break;
				}

				StatusChangeData statusData = new StatusChangeData();
				statusData.NewProperty.Set(newProperty, true);
				statusData.NewProperty.Add(characterData.GetFullPropertyWithOutBaseProperty(false), false);
				characterData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
				Debug.Log(newProperty.ToJSON());
				characterData.Property.Set(newProperty);
				characterData.DoSave(false);

				battlePartyPage.RefreshPartyPage();
			}
		});
	}

	public static void ScBattleStatusSkillPanel()
	{
		// Keeps active skill IDs whose numeric value ends in 1, for example 1201 but not 1202.
		// Only those with m_PlayerEnable == 1 are listed.
		var skills = DataConvertBase<SkillDataManager>.Instance.GetActiveSkillIDList().Where(i => (int)i % 10 == 1).ToList();
		List<DraCharacterSkill.CharacterSkillBase> learnableSkillList = new List<DraCharacterSkill.CharacterSkillBase>();
		foreach (var skill in skills)
		{
			DraCharacterSkill.CharacterSkillBase skillData = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skill);
			if (skillData.m_PlayerEnable == 1)
			{
				learnableSkillList.Add(skillData);
			}
		}
		var selectSkillList = learnableSkillList.Select(i => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, i.m_skillName)).ToList();
		selectSkillList.Insert(0, "全部スキル消す");
		string[] items = selectSkillList.Select(i => Game.Marker.D(i).Text).ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			// Position 0 is the "clear all" entry, so skill entries are offset by one.
			if (n == 0)
				ScBattleLearnSkill(DraIkuseiEnums.SkillId.SKILL_ID_NONE);
			else
				ScBattleShowSeriesSkillLv(learnableSkillList[n - 1].m_SkillID);
		});
	}

	/// <summary>
	/// Builds ten consecutive IDs starting at the level-1 ID. The label level is ID % 10, with 0
	/// shown as 10: starting at 1201, 1201 to 1209 become Lv1 to Lv9 and 1210 becomes Lv10.
	/// </summary>
	public static void ScBattleShowSeriesSkillLv(DraIkuseiEnums.SkillId skillLv1ID)
	{
		List<DraCharacterSkill.CharacterSkillBase> skillList = new List<DraCharacterSkill.CharacterSkillBase>();
		for (int i = 0; i < 10; i++)
		{
			DraIkuseiEnums.SkillId skillId = (DraIkuseiEnums.SkillId)((int)skillLv1ID + i);
			skillList.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillId));
		}
		string[] items = skillList.Select(i => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, i.m_skillName) + ("Lv" + ((int)i.m_SkillID % 10 == 0 ? 10 : (int)i.m_SkillID % 10))).ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			ScBattleLearnSkill(skillList[n].m_SkillID);
		});
	}

	/// <summary>
	/// With SKILL_ID_NONE, the default, the focused character's learned skills are cleared. Any
	/// other ID is passed to SetNewLeranedSkills as a one-element list. Both paths save and
	/// refresh, but only while a party page exists.
	/// </summary>
	public static void ScBattleLearnSkill(DraIkuseiEnums.SkillId skillID = DraIkuseiEnums.SkillId.SKILL_ID_NONE)
	{
		var battlePartyPage = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>();
		if (battlePartyPage != null)
		{
			var characterData = DRAUserData.Instance.BattleData.PartyCharacterBattleDataDictionary[battlePartyPage.partyIndex][battlePartyPage.focusingCharacterIndex];
			DraCharacterSkill.SkillNamePack newLearnPack = new DraCharacterSkill.SkillNamePack();
			if (skillID != DraIkuseiEnums.SkillId.SKILL_ID_NONE)
			{
				newLearnPack.Set(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillID));
				characterData.LearnedSkills.SetNewLeranedSkills(new List<DraCharacterSkill.SkillNamePack>() { newLearnPack });
			}
			else
			{
				characterData.LearnedSkills.LeranedSkills.Clear();
			}
			characterData.DoSave(false);
			battlePartyPage.RefreshPartyPage();
		}
	}

	/// <summary>
	/// Adds a label only when ID / 1000 differs from the group of the previous entry. IDs 1001,
	/// 1002 and 2001 give "Group 1 : …" and "Group 2 : …". Since bakGroup starts at 0, IDs below
	/// 1000 are never listed.
	/// </summary>
	public static void ScUsamiFollower()
	{
		List<string> itemList = new List<string>();
		int          bakGroup = 0;
		foreach (var t in UsamiManager.Instance.UsamiList)
		{
			int group = t.ID / 1000;
			if (bakGroup != group)
			{
				itemList.Add(Game.Marker.D(
					$"Group {group} : {t.UsamiText}").Text);
				bakGroup = group;
			}
		}

		string[] items = itemList.ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var item = items[n];

			string[] data = item.Split(' ');
			// Splitting "Group 2 : Name" gives ["Group", "2", ":", "Name"], so data[1] holds the
			// group and data[3] the name. The name must contain no spaces.
			int      group = int.Parse(data[1]) % 1000;
			string   name = data[3];
			// Takes the GoalProgress of the first usami whose text equals the name. That amount is
			// added to the group's progress and saved.
			int      progress =
				UsamiManager.Instance.UsamiList.Where(i => i.UsamiText == name).ToList()[0].GoalProgress;
			UsamiManager.Instance.AddUsamiProgress(group, progress);
			// セーブ
			MonoSingleton<DraUsamiFileManager>.Instance.UpdateUsamiProgressFile();
		});
	}


	/// <summary>
	/// Each boss option writes 10, 20, 30, 40 or 50 under the PlayerPrefs key "MissionProgress".
	/// </summary>
	public static void ScMission()
	{
		var selector = (new[]
		{
			Game.Marker.D("第1の島ボス").Text,
			Game.Marker.D("第2の島ボス").Text,
			Game.Marker.D("第3の島ボス").Text,
			Game.Marker.D("第4の島ボス").Text,
			Game.Marker.D("第5の島ボス").Text,
		});
		var ElementList = DataConvertBase<ElementDataManager>.Instance.GetElementLists();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			var key = selector[n];
			switch (key)
			{
				case "第1の島ボス":
					PlayerPrefs.SetInt("MissionProgress",10);
					break;
				case "第2の島ボス":
					PlayerPrefs.SetInt("MissionProgress",20);
					break;
				case "第3の島ボス":
					PlayerPrefs.SetInt("MissionProgress",30);
					break;
				case "第4の島ボス":
					PlayerPrefs.SetInt("MissionProgress",40);
					break;
				case "第5の島ボス":
					PlayerPrefs.SetInt("MissionProgress",50);
					break;
			}
		});
	}
	public static void ScIkuseiData()
	{
		var selectDiceChara = (new[]
		{
			Game.Marker.D("ステータス").Text,
			Game.Marker.D("装備系").Text,
			Game.Marker.D("スキル").Text,
			Game.Marker.D("出会う系").Text,
			Game.Marker.D("バトル").Text,
			Game.Marker.D("道具（サイコロ、カード、通貨）").Text,
			Game.Marker.D("ダンジョン").Text,
			Game.Marker.D("その他").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectDiceChara, n =>
		{
			// Ignores every choice when no DRAGameMaster exists, so none of these sub-menus can
			// open outside that scene.
			if (DRAGameMaster.Instance == null)
				return;
			var key = selectDiceChara[n];
			switch (key)
			{
				case "ステータス":
					ScIkuseiCharacterLv();
					break;
				case "装備系":
					ScIkuseiEquipment();
					break;
				case "スキル":
					ScIkuseiSkill();
					break;
				case "出会う系":
					ScIkuseiDeau();
					break;
				case "バトル":
					ScIkuseiBattle();
					break;
				case "道具（サイコロ、カード、通貨）":
					ScIkuseiItem();
					break;
				case "ダンジョン":
					ScIsland();
					break;
				case "その他":
					ScIkuseiOther();
					break;
			}
		});
	}

	public static void ScIkuseiDeau()
	{
		var selectItem = (System.Enum.GetNames(typeof(DraIkuseiEnums.CardRarity)).ToList());
		selectItem.Remove(selectItem.Last()); //CardRarityの列挙のエラー修正をしたので、エラーは発生しなくなったが、そもそも要素数が間違っているのでその分を削る。
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectItem, n =>
		{
			IkuseiDeau(selectItem[n]);
		});
	}

	/// <summary>
	/// Parses the rarity name back into CardRarity and lists that rarity's NPCs. Removing the last
	/// label leaves positions 0 to count−2 aligned with npcData[n].
	/// </summary>
	public static void IkuseiDeau(string rarity)
	{
		var npcData  = DataConvertBase<CharacterDataManager>.Instance.GetNPCListByCardRarity((DraIkuseiEnums.CardRarity)Enum.Parse(typeof(DraIkuseiEnums.CardRarity), rarity));
		var selector = npcData.Select(item => item.Name).ToList();
		selector.Remove(selector.Last());
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selector, n =>
		{
			DRAGameMaster.Instance.Player.DoMatchNpc(npcData[n]);
		});
	}

	public static void ScIkuseiCharacterLv()
	{
		List<string> seector = new List<string>();
		seector.Add("LevelUp_1");
		seector.Add("LevelUp_5");
		seector.Add("LevelUp_10");
		// items and seector are the same list, so the SetLevel_ entries are appended after the
		// three LevelUp_ entries.
		var items = seector;
		var grothTable = DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(DRAUserData.Instance.IkuseiData.CharacterInfo.growType);

		// Uses the loop counter as the growth-table key. This assumes keys 0 to Keys.Count−1. The
		// label "SetLevel_7" later selects grothTable[7].
		for (int i = 0; i < grothTable.Keys.Count; i++)
		{
			items.Add("SetLevel_" + i);
		}

		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
		{
			var key = items[n];
			var splitted = key.Split('_');
			switch (splitted.First())
			{
				//ここからキャラクターのLVを調整・・・バトル経験値は変わない・・・
				case "LevelUp":
					// Reads the current level before the property pack is replaced. Otherwise the
					// fresh pack's level would be read instead.
					int upLevel = DRAUserData.Instance.IkuseiData.Property.BaseProperty.GetLv();
					DRAUserData.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
					// Caps the level at 99: level 97 plus 5 gives 99.
					upLevel = Math.Min(upLevel + int.Parse(splitted.Last()), 99);
					DRAUserData.Instance.IkuseiData.Property.BaseProperty.Set(grothTable[upLevel]);
					break;
				case "SetLevel":
					DRAUserData.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
					DRAUserData.Instance.IkuseiData.Property.BaseProperty.Set(grothTable[int.Parse(splitted.Last())]);
					break;
			}
			TalentPlanGame.Instance.UpdateAllUi();
			DRAUserData.Instance.IkuseiData.DoSave(true);
		});
	}

	public static void ScIkuseiItem()
	{
		var selectDiceChara = (new[]
		{
			Game.Marker.D("サイコロ").Text,
			Game.Marker.D("カード").Text,
			Game.Marker.D("通貨").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectDiceChara, n =>
		{
			var key = selectDiceChara[n];
			switch (key)
			{
				case "サイコロ":
					ScDice();
					break;
				case "カード":
					ScCard();
					break;
				case "通貨":
					ScIkuseiCoins();
					break;
			}
		});
	}

	public static void ScIkuseiOther()
	{
		var selectcamera = (new[]
		{
			Game.Marker.D("カメラ").Text,
			Game.Marker.D("エフェクト").Text,
			Game.Marker.D("Mission").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectcamera, n =>
		{
			var key = selectcamera[n];
			switch (key)
			{
				case "カメラ":
					ScCamera();
					break;
				case "エフェクト":
					ScEffect();
					break;
				case "Mission":
					ScMission();
					break;
			}
		});
	}

	/// <summary>
	/// Rereads GetEquipmenetLists() on each selection, so position n matches its label only while
	/// the list keeps the same order.
	/// </summary>
	public static void ScIkuseiEquipment()
	{
		var equipmenetList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Select(item => item.m_EquipmentName).ToArray();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), equipmenetList, n =>
		{
			DRAUserData.Instance.IkuseiData.EquipmentInfo.SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].GetSimpleEquipment());
			int usamiNo = 0;
			// JINKI equipment is recorded under usami entry 9 and all other equipment under 16,
			// each with the equipment's m_ID.
			if (DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI)
			{
				usamiNo = 9;
			}
			else
			{
				usamiNo = 16;
			}
			UsamiManager.Instance.ikuseiUsamiRecoder.AddGetTypeUsamiRecode(usamiNo, DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].m_ID);
			DRAUserData.Instance.IkuseiData.DoSave(true);
		});
	}

	/// <summary>
	/// Does nothing unless a MasuSelecter exists. Lists the return types whose name contains
	/// "Battle".
	/// </summary>
	public static void ScIkuseiBattle()
	{
		if (!MasuSelecter.Instance)
			return;
		var battleMasu = (MasuSelecter.Instance.catchConvertDictionary.Values.Where(item => item.ReturnType.ToString().Contains("Battle")).Select(item => item.ReturnType.ToString()).ToArray());
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), battleMasu, n =>
		{
			var key      = battleMasu[n];
			BattleData battleData = new BattleData();
			// Parses the label back into MasuType. CheckMasuType's Value string is read as an
			// integer and used as the enemy role.
			int        i       = int.Parse((MasuSelecter.Instance.CheckMasuType((MasuType)Enum.Parse(typeof(MasuType), key)).Value));
			battleData.BattleScene = null;
			var EnemyDatas       = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId((DraIkuseiEnums.EnemyRole)i);
			var combinationDatas = new List<EnemyTable.EnemyList[]>();
			// Builds every non-empty combination of the role's enemies. For A, B, C: after A there
			// is [A], after B there are [A], [B], [A,B], and after C there are 7 sets (2³−1). The
			// snapshot keeps sets added in this pass from being extended again.
			foreach (var item in EnemyDatas)
			{
				var combinationList = combinationDatas.GetRange(0, combinationDatas.Count);
				var newAddArray     = new EnemyTable.EnemyList[1] { item };
				combinationDatas.Add(newAddArray);
				foreach (var combination in combinationList)
				{
					combinationDatas.Add(combination.Concat(newAddArray).ToArray());
				}
			}
			// Picks one combination uniformly at random. The only ally is the ikusei character.
			battleData.IkuseiEnemyDatas = combinationDatas[UnityEngine.Random.Range(0, combinationDatas.Count)].ToList();
			battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>() { DRAUserData.Instance.IkuseiData };

			var modal = Browser.ShowModal<BattleResultData>("BattleModal?DebugDetial=true", new ModalOption
			{
				Param = battleData
			});
			// After the modal resolves, a sound plays and the status refreshes. Only a win also
			// adds 1 to usami entry 20.
			modal.Then(res =>
			{
				AudioSystem.PlaySe("V3_SE_159");
				TalentPlanGame.Instance.UpdateCharacterStatus();
				if (res.IsBattleWin)
				{
					UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(20, 1);
				}
			});
		});
	}

	/// <summary>
	/// Each option fills the chest with five fixed item names. An unmatched label leaves the list
	/// empty.
	/// </summary>
	public static void ScIkuseiRandomTeasure()
	{
		var selectItem = (new[]
		{
			Game.Marker.D("ジャバコインが増加").Text,
			Game.Marker.D("カードを入手").Text,
			Game.Marker.D("装備を入手").Text,
			Game.Marker.D("Tarp_HpDown").Text,
			Game.Marker.D("Tarp_GoldDown").Text,
			Game.Marker.D("Tarp_Exp_Reset").Text,
			Game.Marker.D("Tarp_Battle_BattleKyouteki").Text,
			Game.Marker.D("Tarp_EquipmentDown").Text,
			Game.Marker.D("Tarp_Sleep").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectItem, n =>
		{
			var key      =  selectItem[n];
			var selector =  new List<string>();
			switch (key)
			{
				case "ジャバコインが増加":
					selector = new List<string>() { "J+1000", "J+1000", "J+1000", "J+1000", "J+1000" };
					break;
				case "カードを入手":
					selector = new List<string>() { "どこでもカード", "どこでもカード", "どこでもカード", "どこでもカード", "どこでもカード" };
					break;
				case "装備を入手":
					selector = new List<string>() { "純金の棒", "純金の棒", "純金の棒", "純金の棒", "純金の棒" };
					break;
				case "Tarp_HpDown":
					selector = new List<string>() { "地雷", "大型地雷", "地雷", "大型地雷", "大型地雷" };
					break;
				case "Tarp_GoldDown":
					selector = new List<string>() { "大きい転び石", "転び石", "大きい転び石", "転び石", "大きい転び石" };
					break;
				case "Tarp_Exp_Reset":
					selector = new List<string>() { "空腹スイッチ", "空腹スイッチ", "空腹スイッチ", "空腹スイッチ", "空腹スイッチ" };
					break;
				case "Tarp_Battle_BattleKyouteki":
					selector = new List<string>() { "警報スイッチ", "警報スイッチ", "警報スイッチ", "警報スイッチ", "警報スイッチ" };
					break;
				case "Tarp_EquipmentDown":
					selector = new List<string>() { "錆罠", "錆罠", "錆罠", "錆罠", "錆罠" };
					break;
				case "Tarp_Sleep":
					selector = new List<string>() { "睡眠ガス", "睡眠ガス", "睡眠ガス", "睡眠ガス", "睡眠ガス" };
					break;
			}
			// Interpolating false produces "isMultiple=False", because bool.ToString uses a
			// capital F.
			Browser.ShowModal($"RandomTreasureChestModal?isMultiple={false}", new ModalOption
			{
				Param = selector
			});
		});
	}


	/// <summary>
	/// Only one option is listed, so only the random-party branch can be reached.
	/// </summary>
	public static void ScCreateParty()
	{
		var selectParty = (new[]
		{
			Game.Marker.D("ランダムパーティ生成").Text,
		});
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectParty, n =>
		{
			var key = selectParty[n];
			switch (key)
			{
				case "ランダムパーティ生成":
					DRAUserData.Instance.BattleData.CreateRandomParty();
					break;
				case "エフェクト":
					ScEffect();
					break;
			}
		});
	}

	/// <summary>
	/// The first SkillInclination name is dropped and the clear entry is appended last. Position n
	/// therefore maps back to enum value n + 1, which assumes the values run consecutively from 0.
	/// </summary>
	public static void ScIkuseiSkill()
	{
		var selectSkill = (System.Enum.GetNames(typeof(DraIkuseiEnums.SkillInclination)).ToList());
		selectSkill.RemoveAt(0);
		selectSkill.Add("覚えたスキルを全消す");
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectSkill, n =>
		{
			var key = selectSkill[n];
			if (key == "覚えたスキルを全消す")
			{
				// Replaces the list with a new empty one instead of clearing the existing list.
				DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills = new List<DraCharacterSkill.SkillNamePack>();
			}
			else
			{
				SetIkuseiSkillByInclination((DraIkuseiEnums.SkillInclination)(n + 1));
			}
		});
	}

	/// <summary>
	/// Labels read "name Lv:level". Up to five skills are appended. When five or more are learned,
	/// a new choice overwrites slot 0.
	/// </summary>
	static void SetIkuseiSkillByInclination(DraIkuseiEnums.SkillInclination inclination)
	{
		var skillList = DataConvertBase<SkillDataManager>.Instance.GetSingleSkillListByType(inclination, true);
		var selectSkillList = skillList.Select(item => item.m_skillName + " Lv:"+item.m_Level).ToList();
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), selectSkillList, n =>
		{
			if (DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills.Count < 5)
			{
				DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills.Add(skillList[n].GetNamePack());
			}
			else
			{
				DRAUserData.Instance.IkuseiData.LearnedSkills.LeranedSkills[0] = skillList[n].GetNamePack();
			}
		});
	}

	/// <summary>
	/// Each scene test below jumps to a scene through GotoScene with fixed arguments and then
	/// closes the menu as if its hide button had been pressed.
	/// </summary>
	public static void NonstopGironUsoTest()
	{
		DebugMenuView.GotoScene(1, 208, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void PanicGironTest()
	{
		DebugMenuView.GotoScene(1, 202, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void HanronTest()
	{
		DebugMenuView.GotoScene(1, 206, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void ScrumTest()
	{
		DebugMenuView.GotoScene(1, 209, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void AnagramTest()
	{
		DebugMenuView.GotoScene(1, 212, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void TheoryArmingTest()
	{
		DebugMenuView.GotoScene(1, 215, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void ClimaxInferTest()
	{
		DebugMenuView.GotoScene(1, 216, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void SpotSelectTest()
	{
		DebugMenuView.GotoScene(1, 203, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void ChoiceTest()
	{
		DebugMenuView.GotoScene(1, 201, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>
	/// Unlike the tests above, this one and KotodamaSelectTest pass a different first argument with
	/// zeros after it.
	/// </summary>
	public static void KuroSelectTest()
	{
		DebugMenuView.GotoScene(179, 0, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void KotodamaSelectTest()
	{
		DebugMenuView.GotoScene(172, 0, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>
	/// Differs from ChoiceTest only in the fourth GotoScene argument, which is true here.
	/// BrainDriveTest does the same.
	/// </summary>
	public static void PreparationTest()
	{
		DebugMenuView.GotoScene(1, 201, 0, true, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void BrainDriveTest()
	{
		DebugMenuView.GotoScene(1, 211, 0, true, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void ImaginationTest()
	{
		DebugMenuView.GotoScene(2, 213, 0, false, false);
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void SuccessTest()
	{
	}

	public static void RpgTest()
	{
	}
}
