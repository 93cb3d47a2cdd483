/*
 * Drives a game view once per frame from an UpdateFrame message. UpdateView asks the subclass for
 * the current mode through getMode and switches modes through the exitMode/enterMode hooks. It
 * then calls beforeProcess and reads gameViewState_.Active. When the view turns active, the first
 * child object is switched on, ViewContents is shown, and the child IInteractive, IRequester and
 * IGameUpdate components are collected again. When it turns inactive, those lists are cleared and
 * the contents are hidden. While active, each frame sets the app browser buttons, runs process,
 * updates the interactive children and then the state machines, in that order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Google.ProtocolBuffers;
using Msg;
using static Msg.WrdScriptManager.Types;

/// <summary>
/// このクラス内では、
/// <para>　コンテナの有効化・表示する処理</para>
/// <para>　ゲーム固有の処理を呼ぶ</para>
/// に限定する。
/// ゲーム固有の処理と成るサブクラスへは、Waveファイルの駆動サイクル uMsg を渡す。
/// サブクラス内では、ゲーム固有のUI状態を初期化・更新して、WRDファイルを駆動する。
/// </summary>
public abstract class BaseGameView<Mode> : MonoBehaviourEx, IGameView
{
    /// <summary>
    /// Returned to callers by GetState. Nothing in this class sets Active, so whatever
    /// beforeProcess leaves in it decides whether the view runs this frame.
    /// </summary>
    protected GameViewState gameViewState_ = new GameViewState();

    // フィールド
    protected List<IInteractive<UpdateFrame>> interactiveObjects_ = new List<IInteractive<UpdateFrame>>();
    protected List<IGameUpdate> stateMachines_ = new List<IGameUpdate>();
    /// <summary>
    /// Filled on activate and cleared after every sendRequest.
    /// </summary>
    protected List<IRequester> requesters_ = new List<IRequester>();

    /// <summary>
    /// Gates log() only. It is reset to false on every frame the view is inactive, so it has to be
    /// set again after a deactivation to keep logging.
    /// </summary>
    protected bool logEnabled = false;
    /// <summary>
    /// The first child's object, which holds the visible content. activate and deacticvate switch
    /// it on and off.
    /// </summary>
    GameObject contents;
    public ViewContents ViewContents;
    string viewName_;
    protected TouchArea touchArea_;
    protected VirtualInputManager virtualInputManager_;

    // ゲッター
    public Mode GetMode()
    {
        return mode_;
    }
    protected Mode mode_ { get; private set; }
    protected bool isTechouOpen_ { get; private set; }

    protected virtual void Awake()
    {
        // Requires the view to have at least one child transform.
        var point = transform.GetChild(0);
        contents = point.gameObject;
        // Starts hidden, so nothing shows until UpdateView sees the view turn active.
        contents.SetActive(false);

        this.ViewContents?.DeActivateUi();

        // Strips the suffix Unity adds to instantiated copies: for example "QuizView(Clone)"
        // becomes "QuizView". The result is used only in log text.
        viewName_ = name.Replace( "(Clone)", string.Empty );
    }

    protected virtual IEnumerator Start()
    {
        GameManager gameManager = null;
        // Polls once per frame until the GameManager singleton exists. The assignment inside the
        // lambda keeps the instance for the lines below.
        yield return new WaitUntil( () => (gameManager = SerializedMonoSingleton<GameManager>.Instance) != null );

        touchArea_ = gameManager.TouchArea;
        virtualInputManager_ = gameManager.VirtualInputManager;
    }

    public GameViewState GetState()
    {
        return gameViewState_;
    }

    protected void setMode(Mode newMode, UpdateFrame mes)
    {
        log(string.Format("{0}: change mode {1} -> {2}", viewName_, mode_, newMode));
        // exitMode receives the old mode_. mode_ changes between the two calls, so enterMode
        // receives the new value.
        exitMode(mode_, mes);
        mode_ = newMode;
        enterMode(mode_, mes);
    }

    protected virtual void process(Mode mode, UpdateFrame mes)
    {
    }

    // View 目線の public メソッド

    public void UpdateView(UpdateFrame mes)
    {
        var newMode = getMode(mes);
        // A generic Mode can't be compared directly, so both values are boxed and unboxed to int.
        // This only works when Mode is an enum with an int underlying type; otherwise the unbox
        // throws InvalidCastException.
        if (((int)(object)newMode) != (int)(object)mode_)
        {
            // Runs whether or not the view is active, so the mode hooks also fire while the view
            // is hidden.
            setMode(newMode, mes);
        }

        // Read before beforeProcess, so the activation edge is measured against last frame's
        // state.
        var wasActive = gameViewState_.Active;
        isTechouOpen_ = mes.WrdScriptManager.TechouMode == TechouMode.EWrdTechouOpen;

        beforeProcess(mes);
        if (gameViewState_.Active)
        {
            if (!wasActive)
            {
                activate();

                // mode_ was already synced to newMode above, so this holds on the activation
                // frame. If the mode also changed on that frame, enterMode runs once in setMode
                // and again here.
                if (((int)(object)mode_) == (int)(object)newMode)
                {
                    onActive(mes);
                    log(string.Format("{0}: activate. mode: {1}", viewName_, newMode));
                    enterMode(mode_, mes);
                }
            }
            // Button state is written before process, so a subclass can still override it inside
            // process.
            processAppBrowserButton(mes);
            process(mode_, mes);
            processViewButton(mes);
            processStateMachines(mes);
        }
        else
        {
            if (wasActive)
            {
                log(viewName_ + ": deactivate.");
                deacticvate();
            }
            // Keeps log() silent while hidden.
            logEnabled = false;
        }
    }

    // Viewの目線のメソッド
    // サブクラスへ目線を移すメソッドは Waveファイル定義になるので、protectedのままにしておく。

    private void processStateMachines(UpdateFrame mes)
    {
        foreach (var interactive in stateMachines_)
        {
            interactive.UpdateGame(mes);
        }
    }

    private void processAppBrowserButton(UpdateFrame mes)
    {
        // Each call overwrites its own field of AppBrowserState every active frame, so nothing
        // persists from earlier frames.
        processTechouButton(mes);
        processBackButton(mes);
        processExitButon(mes);
        processNextButon(mes);
    }

    // オーバライドして使う
    protected virtual Mergeable<bool> exitButtonEnabled(UpdateFrame mes)
    {
        return Mergeable.Inherit<bool>();
    }

    // オーバライドして使う
    protected virtual Mergeable<bool> nextButtonEnabled(UpdateFrame mes)
    {
        return Mergeable.Inherit<bool>();
    }

    private void processExitButon(UpdateFrame mes)
    {
        gameViewState_.AppBrowserState.ShowExitButton = exitButtonEnabled(mes);
    }

    private void processNextButon(UpdateFrame mes)
    {
        gameViewState_.AppBrowserState.ShowNextButton = nextButtonEnabled(mes);
    }

    protected virtual bool backButtonEnabled(UpdateFrame mes)
    {
        // By default the back action follows the pad's Cancel input for this frame.
        return mes.ControlPad.Cancel;
    }

    protected virtual System.Action backButtonAction(UpdateFrame mes)
    {
        if (backButtonEnabled(mes))
        {
            return AppBrowser.DefaultBackAction();
        }
        else
        {
            // With the button disabled, ShowBackButton is created from a null action.
            return null;
        }
    }

    protected virtual void processBackButton(UpdateFrame mes)
    {
        gameViewState_.AppBrowserState.ShowBackButton = Mergeable.Create(backButtonAction(mes));
    }

    // オーバライドして使う
    protected virtual bool techouButtonEnabled(UpdateFrame mes)
    {
        return false;
    }

    protected virtual void processTechouButton(UpdateFrame mes)
    {
        // Shown when the subclass enables it, or when the script allows opening the techou and
        // TechouKotodamaFlg is off.
        gameViewState_.AppBrowserState.ShowMenuButton =
            Mergeable.Create(techouButtonEnabled(mes) || (mes.WrdScriptManager.CanOpenTechou && !mes.WrdScriptManager.TechouKotodamaFlg));
    }

    private void processViewButton(UpdateFrame mes)
    {
        foreach (var content in interactiveObjects_)
        {
            content.UpdateIInteractive(mes);
        }
    }

    /// <summary>
    /// Contents の有効化・配下の試合状態リストを更新
    /// </summary>
    private void activate()
    {
        if (contents == null)
        {
            // Runs Awake when activation comes before Awake has set contents. That call hides
            // contents, which the next line then shows again.
            Awake();
        }

        contents.SetActive(true);
        this.ViewContents?.Show();

        // サブクラス毎に管理する前に、毎回取得するようにしている。
        interactiveObjects_ = GetComponentsInChildren<IInteractive<UpdateFrame>>(true).ToList();
        // Requesters are collected here, so sendRequest clears only components that existed at the
        // last activation.
        requesters_ = GetComponentsInChildren<IRequester>(true).ToList();
        stateMachines_ = GetComponentsInChildren<IGameUpdate>(true).ToList();
    }

    private void deacticvate()
    {
        if (this.ViewContents == null)
        {
            // Without ViewContents, contents are hidden at once and the lists are left as they
            // are; activate replaces them on the next activation.
            contents.SetActive(false);
            return;
        }

        // リストをクリアして再びActive状態になるのを防ぐ
        interactiveObjects_.Clear();
        requesters_.Clear();
        stateMachines_.Clear();

        // リストクリア後に、Contentの非アクティブ化を実行させる
        this.ViewContents.Hide();

        // 結局、アニメーションを検知して止めている
        // Hide も止めているのは Hide のアニメーション中に Show 時のアニメーションが流れないようにするため
        RSG.PromiseEx.AsPromise( new WaitUntil( () => this.ViewContents.CanvasGroup.alpha == 0.0f ) ).Done( () =>
        {
            // Waits for the CanvasGroup alpha to reach exactly 0 before switching the contents
            // off, so the hide fade can finish first.
            contents.SetActive( false );
        } );
    }

    protected void hideBackButton()
    {
        // Resets the back button to Inherit; processBackButton overwrites this on the next active
        // frame.
        gameViewState_.AppBrowserState.ShowBackButton = Mergeable.Inherit<System.Action>();
    }

    /// <summary>
    /// Called every frame, active or not, before Active is read. It is the only subclass hook that
    /// runs while the view is hidden, apart from the mode hooks.
    /// </summary>
    protected abstract void beforeProcess(UpdateFrame mes);

    protected virtual void enterMode(Mode newMode, UpdateFrame mes)
    {
    }

    protected virtual void exitMode(Mode oldMode, UpdateFrame mes)
    {
    }

    protected virtual void onActive(UpdateFrame mes)
    {
    }

    /// <summary>
    /// Called at the start of every UpdateView, even while the view is inactive.
    /// </summary>
    protected abstract Mode getMode(UpdateFrame mes);

    protected void log(string value)
    {
        if (!logEnabled)
        {
            return;
        }

        DebugMenu.PutLog(value);
    }

    /// <summary>
    /// ネットワークにメッセージを送信して、まとめてクリアする
    /// </summary>
    /// <param name="req"></param>
    protected void sendRequest(Message req)
    {
        // Sends first, then clears each requester collected at the last activate.
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
        foreach (var requester in requesters_)
        {
            requester.ClearRequest();
        }
    }

    protected void showCurtain()
    {
        // Only sets the flag; a later write in the same frame replaces it.
        gameViewState_.AppBrowserState.ShowCurtain = true;
    }

    protected void hideCurtain()
    {
        gameViewState_.AppBrowserState.ShowCurtain = false;
    }
}
