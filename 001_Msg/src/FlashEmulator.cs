/*
 * Drives a UIPlayable animation from frame data. Each UpdateGame gets a FlashAnim from the
 * subclass, turns it into a label and plays it only if the label is new. getLabel returns empty
 * when the object is inactive or there is no anim, and it can strip a trailing numeric suffix.
 * canPlay rejects empty labels, labels that are not registered states, and the label already
 * playing. It logs errors when the state list is empty or a label is missing.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Msg;

public abstract class FlashEmulator : MonoBehaviour, IGameUpdate
{
    protected abstract FlashAnim getFlash(UpdateFrame mes);

    protected bool logEnabled_;
    protected bool chopNumber_;

    /// <summary>
    /// Suppresses only the missing-label error; every other check still applies.
    /// </summary>
    public bool NotOutputMissingLabelWarning;
    public UIPlayable UIPlayable;

    //現在playしているstate
    public string CurrentLabel;

    protected virtual string getLabel(UpdateFrame mes)
    {
        if (!gameObject.activeSelf)
        {
            return string.Empty;
        }

        var anim = getFlash(mes);
        if (anim == null)
        {
            return string.Empty;
        }

        //最後の数字削除
        if (!chopNumber_)
        {
            return anim.Label;
        }
        else
        {
            return chopNumber(anim.Label);
        }
    }

    public virtual void UpdateGame(UpdateFrame mes)
    {
        var label = getLabel(mes);
        if (!canPlay(label))
        {
            return;
        }

        log($"[{name}] play flash: {label}");
        UIPlayable.Play(label);
        // Storing the label keeps the same state from being restarted on every frame.
        CurrentLabel = label;
    }

    private bool canPlay(string label)
    {
        // An empty state list is reported on every call, before the label is even looked at.
        if (UIPlayable.states.Count == 0)
        {
            Debug.LogError($"[{name}] not registered state");
            return false;
        }

        if (label.IsNullOrEmpty())
        {
            return false;
        }

        if (!UIPlayable.states.Exists(v => v.name == label))
        {
            if (!NotOutputMissingLabelWarning)
            {
                Debug.LogError($"[{name}] missing label: {label}");
            }
            return false;
        }

        if (CurrentLabel == label)
        {
            log("called label equal current label: " + label);
            return false;
        }

        return true;
    }

    //文字列の最後の数字削除
    protected string chopNumber(string value)
    {
        // For example, fl_loop_02 becomes fl_loop. fl_02x is unchanged, because the digits must
        // end the string.
        return Regex.Replace(value, "_[0-9]+$", string.Empty);
    }

    protected void log(string value)
    {
        if (!logEnabled_) { return; }
        DebugMenu.PutLog(value);
    }
}
