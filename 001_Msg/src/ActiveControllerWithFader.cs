/*
 * Extends ActiveController so that the same per-frame active state also shows or hides
 * ViewContents, after the base class has set the CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
public abstract class ActiveControllerWithFader : ActiveController
{
    public ViewContents ViewContents;

    protected abstract override bool Enabled(UpdateFrame mes);

    public override void UpdateIInteractive(UpdateFrame mes)
    {
        base.UpdateIInteractive(mes);
        if (isActive_) {
            ViewContents.Show();
        }
        else {
            ViewContents.Hide();
        }
    }
}
