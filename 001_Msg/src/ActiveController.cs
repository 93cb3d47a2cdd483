/*
 * Drives a panel's CanvasGroup each frame: subclasses decide whether it is enabled, an open help
 * flash forces it off, and the result gates raycasts and interaction.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;

public abstract class ActiveController : MonoBehaviourEx, IInteractive<UpdateFrame>
{
    public CanvasGroup canvasGroup;

    protected bool isActive_ = false;

    protected abstract bool Enabled(UpdateFrame mes);

    public virtual void UpdateIInteractive(UpdateFrame mes)
    {
        isActive_ = Enabled(mes) && !mes.WrdScriptManager.HelpFlashOpen;
        canvasGroup.blocksRaycasts = isActive_;
        canvasGroup.interactable = isActive_;
        // Subclasses receive the final state only after the CanvasGroup has been set.
        updateIInteractive(mes, isActive_);
    }

    protected virtual void updateIInteractive(UpdateFrame mes, bool enabled)
    {
    }
}
