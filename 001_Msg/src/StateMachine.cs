/*
 * Frame-driven state machine. Each UpdateGame asks getMode for the mode. On a change it calls
 * exitMode with the old mode, stores the new one and calls enterMode. It then always calls process
 * with the current mode. Awake waits until GameManager exists before caching its input manager and
 * touch area, so those fields are null until then.
 */
using RSG;
using System;
using UnityEngine;
using Msg;

//各メッセージの確認はUpdateGameの呼び出し後に行う.
//参照したいメッセージに変化があるまでprocessを実行しないと何度も処理を呼び出す.
public abstract class StateMachine<Mode> : MonoBehaviourEx, IGameUpdate
    where Mode : Enum
{
    protected bool logEnabled_;
    protected VirtualInputManager virtualInputManager_;
    protected TouchArea touchArea_;

    /// <summary>
    /// Starts at the enum's default value, so a first getMode that returns that value triggers no
    /// enterMode.
    /// </summary>
    private Mode mode_;

    protected abstract Mode getMode(UpdateFrame mes);

    protected virtual void Awake()
    {
        UnityEngine.WaitUntil until = new(() => GameManager.Instance != null);
        until.AsPromise().Done(() =>
        {
            virtualInputManager_ = GameManager.Instance.VirtualInputManager;
            touchArea_ = GameManager.Instance.TouchArea;
        });
    }

    public void UpdateGame(UpdateFrame mes)
    {
        var next = getMode(mes);
        if (!mode_.Equals(next))
        {
            log($"{GetType()} enterMode: {mode_} > {next}");
            exitMode(mode_, mes);
            mode_ = next;
            enterMode(mode_, mes);
        }

        process(mode_, mes);
    }

    protected virtual void enterMode(Mode newMode, UpdateFrame mes) { }
    protected virtual void process(Mode mode, UpdateFrame mes) { }
    protected virtual void exitMode(Mode eixtMode, UpdateFrame mes) { }

    protected void log(string value)
    {
        if (!logEnabled_) { return; }
        Debug.LogFormat(value);
    }
}
