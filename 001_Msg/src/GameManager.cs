/*
 * Drives the link to the game logic through one UnicomBase, a TCP or an in-memory link chosen by a
 * saved preference. Init must run before Update does anything; after that each Update packs
 * current input into an UpdateFrameData, sends it, then lets the link read incoming data.
 * UpdateFrame passes frame messages to AppBrowser and every view created in Init. Restart disposes
 * the link and reruns Init, keeping the existing VirtualInputManager and views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Google.ProtocolBuffers;
using TMPro;
using UnityEngine.SceneManagement;


public class GameManager : SerializedMonoSingleton<GameManager>
{
    /// <summary> ゲームロジック側からのデバッグログ出力用フラグ </summary>
    public static bool LogEnabled = false;
    /// <summary> 下記ビットマスクを有効にすると、STM側もデバッグログ表示(メモリリーク原因調査等) </summary>
    public static bool ModeLogEnabled = false;
    /// <summary> フレーム制御を表示 </summary>
    public static bool ShowFrameApi = false;
    /// <summary> 受け取ったメッセージを全て表示 </summary>
    public static bool ShowMessageApi = false;

    public TouchArea TouchArea;
    public ETCJoystick Joystick = null;

    public int SelectNo = -1;

    public GameObject ObjectFolder;

    private float lastReceiveLogAt_ = 0;
    /// <summary>
    /// One frame at the 60 fps set in Awake; getProcessFrameCount measures elapsed time in these
    /// units.
    /// </summary>
    private const float SecondPerFrame = 1 / 60.0f;
    private float lastProcessAt_ = 0;
    /// <summary>
    /// Cap on frames getProcessFrameCount reports in one call; beyond it the backlog is dropped.
    /// </summary>
    public static int MaxProcessFrame = 4;
    public static bool ForceFrameSkip = false;

    public static string[] GameViewList = new string[] { "DraEventDramaUiView" };
    private Dictionary<string, GameObject> gameViews_ = new Dictionary<string, GameObject>();
    private List<IGameView> gameViewList_ = new List<IGameView>();

    private UnicomBase unicom_;
    private bool initialized_;

    [HideInInspector] public VirtualInputManager VirtualInputManager;

    protected override void Awake()
    {
        base.Awake();
        Application.targetFrameRate = 60;
        DontDestroyOnLoad(ObjectFolder);
    }

    /// <summary>
    /// Polls once per frame until an ETCJoystick exists; the assignment inside the lambda is what
    /// stores it.
    /// </summary>
    private IEnumerator Start()
    {
        yield return new WaitUntil(() => {
            return (Joystick = FindObjectOfType<ETCJoystick>()) != null;
        });
    }

    public void Restart()
    {
        if (unicom_ != null)
        {
            Debug.Log("Send ApplicationQuit");
            unicom_.Dispose();
            unicom_ = null;
        }
        Init(true);
    }

    public void Init(bool restart = false)
    {
        if (!restart)
        {
            VirtualInputManager = new VirtualInputManager();
        }

        if (GameSetting.EnableDownload)
        {
            AppUtil.GetTitleDir();
            ResourceCache.SetDependencies(RogueFileSystem.Instance.ReadAllText("static/dependency.txt"));
            PkgResourceManager.Instance.SetSpcDependencies();
            PkgResourceManager.Instance.SetSpcIgnore();
            PkgResourceManager.Instance.SetFbxList();
        }

        // Create Unicom instance
        if (!PrefsFormatter.GetBool("InitializeTitleSelector.UseDLL", false))
        {
            // The preference defaults to false, so TCP is used unless the DLL option was saved as
            // true.
            unicom_ = new UnicomTcp();
        }
        else
        {
            unicom_ = new UnicomMemory();
        }
        unicom_.Start();

        if (!restart)
        {
            // Create game descrption views
            var ab = AppBrowser.Instance;
            foreach (var viewName in GameViewList)
            {
                GameObject view = null;
                ResourceCache
                    .Create<GameObject>(viewName)
                    .Done(v =>
                    view = v);

                // view is non-null here only if Done ran its callback synchronously; a load that
                // completes later reaches this check with null and throws.
                if (view == null)
                {
                    throw new System.Exception("cannot load GameView " + viewName);
                }

                view.transform.SetParent(ab.ViewHolder.transform, false);
                view.transform.localPosition = Vector3.zero;
                view.SetActive(true);
                // Each view prefab must carry an IGameView component, and GetState runs before the
                // view is registered.
                var gameView = view.GetComponent<IGameView>();
                gameView.GetState();
                // Views are keyed by prefab name, which GetGameView<T>() expects to equal the
                // component type's name.
                gameViews_[viewName] = view;
                gameViewList_.Add(gameView);

                // タッチが無効になっていたらそもそも表示しない
                if (!GameSetting.TouchEnabled)
                {
                    view.gameObject.SetActive(false);
                }
            }
        }

        initialized_ = true;
    }

    /// <summary>
    /// Looks up by the type's short name; a name not registered makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public T GetGameView<T>() where T : UnityEngine.Component
    {
        return gameViews_[typeof(T).Name].GetComponent<T>();
    }

    public T GetGameView<T>(string name) where T : UnityEngine.Component
    {
        return gameViews_[name].GetComponent<T>();
    }

    public List<IGameView> GameViews { get { return gameViewList_; } }

    void OnApplicationQuit()
    {
        if (unicom_ != null)
        {
            Debug.Log("Send ApplicationQuit");
            unicom_.Dispose();
            unicom_ = null;
        }
    }

    void Update()
    {
        if (!initialized_)
        {
            return;
        }

        if (GameSetting.DebugMenuEnabled)
        {
            Time.timeScale = 1f;
        }

        // Input is sent before OnUpdate, so this frame's input goes out before incoming messages
        // are read.
        var frame = CreateUpdateFrameData();
        WriteMessage(frame);

        // Read all message from Unicom
        if (unicom_ != null)
        {
            unicom_.OnUpdate();
        }

        showConnectionStat();

        // These debug flags act once: each is cleared right after its action runs.
        if (GameSetting.ILoggerEnabled)
        {
            GameDebugMenuListener.EnableLogging();
            GameSetting.ILoggerEnabled = false;
        }

        if (GameSetting.ITouchableEnabled)
        {
            GameDebugMenuListener.ShowRaycast();
            GameSetting.ITouchableEnabled = false;
        }
    }

    private void showConnectionStat()
    {
        if (unicom_ == null)
        {
            return;
        }
        if (Time.realtimeSinceStartup < lastReceiveLogAt_ + 1.0f)
        {
            return;
        }

        var stat = unicom_.GetStatistics();
        int count = stat.Item1;
        int totalSize = stat.Item2;

        lastReceiveLogAt_ = Time.realtimeSinceStartup;
        if (count > 0)
        {
            if (LogEnabled)
            {
                Debug.LogFormat("Receive count={0}, size={1}, avg size={2}", count, totalSize, totalSize / count);
            }
            lastReceiveLogAt_ = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Converts time elapsed since lastTime into whole 60 fps frames and advances lastTime.
    /// Example: 0.05 s elapsed gives round(3.0) = 3 and lastTime moves on by 3/60 s; 0.1 s gives 6,
    /// clamped to MaxProcessFrame 4, and lastTime jumps to now.
    /// </summary>
    private static int getProcessFrameCount(float now, ref float lastTime, int maxProcessFrame)
    {
        var procFrame = Mathf.RoundToInt((now - lastTime) / SecondPerFrame);
        if (procFrame > maxProcessFrame)
        {
            procFrame = maxProcessFrame;
            // ものすごく処理落ちしたときは一気に追いつこうとすると死ぬので、あきらめて前回の時間を更新して描画を再開する
            lastTime = now;
        }
        else
        {
            // 処理が間に合っている場合は、１フレームずつ余りの時間を消化する
            lastTime += procFrame * SecondPerFrame;
        }
        // A call less than half a frame after lastTime still reports one frame, but lastTime is
        // not advanced for it.
        if (procFrame < 1)
        {
            procFrame = 1;
        }

        if (ForceFrameSkip)
        {
            procFrame = 2;
        }

        return procFrame;
    }

    public void WriteMessage(Google.ProtocolBuffers.Message msg)
    {
        // null throws even with no link, while a valid message with no link is silently dropped.
        if (msg == null)
        {
            throw new System.NullReferenceException("WriteMessage cant send null message");
        }

        if (unicom_ != null)
        {
            unicom_.WriteMessage(msg);
        }
    }

    public void DrawFrame(Msg.DrawFrame mes)
    {
    }

    /// <summary>
    /// フレーム頭等からのメッセージ
    /// </summary>
	public void FrameInfo(Msg.FrameInfo.Types.Type type, string name)
    {
        if (!ShowFrameApi)
        {
            return;
        }

        if (type == Msg.FrameInfo.Types.Type.FrameStart)
        {
            Debug.LogFormat("[FrameInfo]{0}", name);
        }
    }

    public Msg.UpdateFrame LastUpdateFrame { get; private set; }
    public void UpdateFrame(Msg.UpdateFrame mes)
    {
        // Send to game descrption screens
        AppBrowser.Instance.GameUpdate(mes);
        foreach (var gameView in gameViewList_) {
            gameView.UpdateView(mes);
        }
    }

    Msg.UpdateFrameData CreateUpdateFrameData()
    {
        var data = new Msg.UpdateFrameData();

        // Each input adds its own bit, so the additions never carry and act like OR; e.g. arrow Up
        // and Right held give 0x1 + 0x8 = 0x9. Left stick uses bits 0x10000 to 0x80000, right
        // stick 0x1000 to 0x8000.
        uint padData = 0;
        if (Hid.Arrow.Up) { padData += 0x1; }
        if (Hid.Arrow.Down) { padData += 0x2; }
        if (Hid.Arrow.Left) { padData += 0x4; }
        if (Hid.Arrow.Right) { padData += 0x8; }

        if (Hid.Hold(17)) { padData += 0x10; }
        if (Hid.Hold(15)) { padData += 0x20; }
        if (Hid.Hold(16)) { padData += 0x40; }
        if (Hid.Hold(18)) { padData += 0x80; }
        if (Hid.Hold(19)) { padData += 0x100; }
        if (Hid.Hold(20)) { padData += 0x200; }
        if (Hid.Hold(21)) { padData += 0x400; }
        if (Hid.Hold(22)) { padData += 0x800; }

        if (Hid.LeftStick.Up) { padData += 0x10000; }
        if (Hid.LeftStick.Down) { padData += 0x20000; }
        if (Hid.LeftStick.Left) { padData += 0x40000; }
        if (Hid.LeftStick.Right) { padData += 0x80000; }

        if (Hid.RightStick.Up) { padData += 0x1000; }
        if (Hid.RightStick.Down) { padData += 0x2000; }
        if (Hid.RightStick.Left) { padData += 0x4000; }
        if (Hid.RightStick.Right) { padData += 0x8000; }

        if (Hid.Hold(5)) { padData += 0x100000; }
        if (Hid.Hold(14)) { padData += 0x200000; }
        if (Hid.Hold(24)) { padData += 0x400000; }
        if (Hid.Hold(23)) { padData += 0x800000; }

        data.PadLeftAxisX = Hid.LeftStick.AxisX;
        // Y axes are negated, so the values sent have the opposite sign of Hid's Y.
        data.PadLeftAxisY = -Hid.LeftStick.AxisY;
        data.PadRightAxisX = Hid.RightStick.AxisX;
        data.PadRightAxisY = -Hid.RightStick.AxisY;


        uint mouseData = 0;
        data.DebugShowStatus = Input.GetKeyDown(KeyCode.F1);

        // The hardware bits pass through VirtualInputManager, whose result is what is sent, and
        // its axis values are added on top of the stick values.
        data.PadData = (int)VirtualInputManager.GameUpdatePad(padData);
        data.PadLeftAxisX += VirtualInputManager.PadLeftAxisX;
        // Subtracting keeps the negated sign convention of the stick's Y above.
        data.PadLeftAxisY -= VirtualInputManager.PadLeftAxisY;

        data.MouseButtonData = (int)VirtualInputManager.GameUpdateMouse(mouseData);

        // An active joystick replaces the left-stick values computed above, virtual input
        // included, and drag distance from the touch start is sent; otherwise the cursor position
        // is sent instead.
        if (Joystick && Joystick.gameObject.activeInHierarchy)
        {
            if (Joystick.isActiveAndEnabled)
            {
                data.PadLeftAxisX = Joystick.axisX.axisValue;
                data.PadLeftAxisY = -Joystick.axisY.axisValue;
            }
            if (TouchArea.Pushing && !TouchArea.Pushed)
            {
                data.MouseMoveX = TouchArea.CurrentPosition.x - TouchArea.StartPosition.x;
                data.MouseMoveY = TouchArea.CurrentPosition.y - TouchArea.StartPosition.y;
            }
        }
        else
        { 
            data.MousePosX = TouchArea.CurrentNativeCursorPositon.x;
            data.MousePosY = TouchArea.CurrentNativeCursorPositon.y;
        }

        if (TouchArea.Pushing)
        {
            data.CameraTouch = true;
            data.CameraMoveX = TouchArea.CurrentPosition.x - TouchArea.PrevPosition.x;
            // Camera movement is the change since the previous touch position, with Y negated like
            // the stick axes.
            data.CameraMoveY = -(TouchArea.CurrentPosition.y - TouchArea.PrevPosition.y);
        }
        else
        {
            data.CameraTouch = false;
        }
        data.SelectNo = SelectNo;

        // TrialClearOnce asks for one frame of AutoAnswer and is cleared here; TrialClear keeps it
        // on every frame.
        if (GameSetting.TrialClearOnce || GameSetting.TrialClear)
        {
            data.AutoAnswer = true;
            GameSetting.TrialClearOnce = false;
        }

        // Clearing after reading makes virtual input apply only to the frame being built.
        VirtualInputManager.ClearInputData();

        return data;
    }
}
