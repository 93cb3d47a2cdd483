using UnityEngine;
using Master;

/// <summary>
/// Process-wide static settings. This class persists nothing, so every field starts from its
/// initializer on each launch.
/// </summary>
public class GameSetting
{
    public static bool IsAlphaVersion = false;

	/// <summary>
	/// CFSの起点URL
	/// </summary>
	public static string CfsUrl = "https://cfs.example/";

	/// <summary>
	/// CFSのパス情報に付加的に付けられるTag
	/// </summary>
	public static string CfsTag = "";

	/// <summary>
	/// マスターデータ(シート)のエクスポートURL、{0}はシートのキー
	/// </summary>
	public static string SheetUrl = "https://docs.google.com/spreadsheets/d/{0}/export?format=csv";

	/// <summary>
	/// CFSサーバ一覧(ホストリスト)のURL
	/// </summary>
	public static string HostListUrl = "http://203.0.113.10:7000/host_list_dra.txt";

	/// <summary>
	/// ゲームロジック(UnicomTcp)の接続先
	/// </summary>
	public static string LogicHost = "127.0.0.1";
	public static int LogicPort = 7001;

	/// <summary>
	/// 非コンソールテスト用、trueだとCFSからダウンロードする動作をエミュレートして待機が入る
	/// </summary>
	public static bool EmulateResourceCacheDelay = false;

	// Note:使わなくなった昔パラメータs
	public static float FadeSpeed = 1.0f;
	public static bool SkipLogo = true;
	public static LangType Lang = LangType.Ja;
	public static LangType VoiceLang = LangType.Ja;

	/// <summary>
	/// Defaults to true, so the debug menu flag stays on unless something clears it.
	/// </summary>
	public static bool DebugMenuEnabled = true;

	/// <summary>
	/// Has no initializer, so it holds the enum's zero value until assigned.
	/// </summary>
	public static Msg.Progress.Types.ePROGRESS BootUrlProgress;

	public static bool SaveDataAllOpen;
	public static bool ILoggerEnabled;
	public static bool ITouchableEnabled;

	/// <summary>
	/// These build identifiers are editor defaults and are reported as they are unless overwritten.
	/// </summary>
	public static string BuildVersion = "0.9.9";
	public static string BuildType = "Editor";
	public static int BuildNumber = 0;
	public static string CommitId = "";


	/// <summary>
	/// シーン側でTouchControllerのEnableStackにpushするやつが使う
	/// </summary>
	public static bool TouchEnabled = true;

	public static int DebugAutoLoadNo = 0;
	public static int DebugAutoSelectMenuNo = 0;

	public static bool HidePadUi = true;

	/// <summary>
	/// スタートシーンを開きなおすテストデバッグ
	/// </summary>
	public static bool DebugStartEnabled = false;
	/// <summary>
	/// Chapter, scene and subscene for the start-scene debug test. All three start at 0.
	/// </summary>
	public static int DebugStartChapter = 0;
	public static int DebugStartScene = 0;
	public static int DebugStartSubscene = 0;

	/// <summary>
	/// 体験版制限:制限時間終了状態
	/// </summary>
	public static bool TrialTimeOut = false;
	/// <summary>
	/// 体験版制限:死亡状態
	/// </summary>
	public static bool TrialDead = false;
	/// <summary>
	/// 体験版制限:クリア/ゲームオーバー状態
	/// </summary>
	public static bool TrialClear = false;
	/// <summary>
	/// 体験版制限:クリアして最初のリザルト状態
	/// </summary>
	public static bool TrialClearOnce = false;
	/// <summary>
	/// 体験版制限:無敵状態
	/// </summary>
	public static bool TrialImmortal = false;
	/// <summary>
	/// 体験版制限:推理ゲーム難易度
	/// </summary>
	public static int TrialInferenceDifficulty = -1;
	/// <summary>
	/// 体験版制限:アクションゲーム難易度
	/// </summary>
	public static int TrialIActionDifficulty = -1;

	/// <summary>
	/// Native系データをUnite 内部データから構築する場合は true, GenerateAssets で作成されたデータを利用する場合は false
	/// </summary>
	public static bool UseNativeDataFromLocal = true;
	/// <summary>
	/// UseNativeDataFromLocal == true の場合、かつ、このフラグが true の場合に、Lite 版用の処理内容に動作が切り替わる
	/// </summary>
	public static bool UseNativeDataFromLite = false;

	/// <summary>
	/// IL2CPP ではなく、一部処理を C# 版に置き換えて Android でビルドされた dll を使われる場合 true
	/// </summary>
	public static bool DllEnabled = false;

	/// <summary>
	/// Android upload用パッケージ生成時に Native データのダウンロードを有効にする (UAR を生成しない)
	/// </summary>
	public static bool EnableDownload = false;
}
