/*
 * Runs the same mode-change sequence as StateMachine, but the caller passes the mode into
 * UpdateGame instead of overriding getMode. It implements no update interface, so it runs only
 * when called directly. Like StateMachine, it fills the input manager and touch area once
 * GameManager exists.
 */
using System;
using UnityEngine;
using Msg;
using RSG;

public class StateMachineOld<Mode> : MonoBehaviour
    where Mode : Enum
{
    protected bool logEnabled_;
    /// <summary>
    /// Starts at the enum's default value, so passing that value first runs only process.
    /// </summary>
    private Mode mode_;
    protected VirtualInputManager virtualInputManager_;
    protected TouchArea touchArea_;

    private void Awake()
    {
        UnityEngine.WaitUntil until = new(() => GameManager.Instance != null);
        until.AsPromise().Done(() =>
        {
            virtualInputManager_ = GameManager.Instance.VirtualInputManager;
            touchArea_ = GameManager.Instance.TouchArea;
        });
    }

    public void UpdateGame(Mode mode, UpdateFrame mes)
    {
        if (!mode_.Equals(mode))
        {
            log($"{GetType()} enterMode: {mode_} > {mode}");
            exitMode(mode_, mes);
            mode_ = mode;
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
