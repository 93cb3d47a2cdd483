/*
 * An invisible button that is active only while enabled. Its image is drawn at half alpha when
 * collision display is on for this button or globally, and is transparent otherwise.
 */
using UnityEngine.UI;
using Msg;

public abstract class DrsTransparentButton : DrsBaseButton, IGameUpdate, ITouchable
{
    public static bool ShowCollisionBase;
    protected bool showCollision_;

    protected virtual void updateGame(UpdateFrame mes) { }

    public void UpdateGame(UpdateFrame mes)
    {
        // enabled_ is the value from the latest UpdateIInteractive call.
        gameObject.SetActiveEx(enabled_);

        if (showCollision_ || ShowCollisionBase)
        {
            Button.image.SetAlpha(.5f);
        }
        else
        {
            Button.image.SetAlpha(0);
        }

        // The subclass hook runs only while the button is active in the hierarchy.
        if (!gameObject.activeInHierarchy) { return; }

        updateGame(mes);
    }

    void ITouchable.ShowCollision()
    {
        // Setting this static flag makes every DrsTransparentButton show its collision from then
        // on.
        ShowCollisionBase = true;
        showCollision_ = true;
    }

    protected override bool Enabled(UpdateFrame mes)
    {
        return true;
    }
}
