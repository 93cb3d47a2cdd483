/*
 * A state machine base that can play the fl_in and fl_out states on its UIPlayable.
 */
using System;
using Msg;
using UnityEngine;
using UnityEngine.Video;

public abstract class FlashEmulatorOld<T> : StateMachine<T>
    where T : System.Enum
{
    public UIPlayable UIPlayable;

    protected void In()
    {
        UIPlayable.Play("fl_in");
    }

    protected void Out()
    {
        UIPlayable.Play("fl_out");
    }
}
