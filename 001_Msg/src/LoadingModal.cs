/*
 * Loading overlay that registers itself as the static Instance when shown; DoClose sets the
 * animator's Out flag, and CloseModal returns 1 and closes.
 */
using UnityEngine;

public class LoadingModal : Modal
{
    public static LoadingModal Instance;

    public SimpleAnimplayer simpleAnimplayer;

    public override void OnActivateWidget(ModalOption Option)
    {
        Instance = this;
    }

    public void DoClose()
    {
        simpleAnimplayer.animator.SetBool("Out", value: true);
    }

    public void CloseModal()
    {
        base.ModalResult = 1;
        Close();
    }
}
