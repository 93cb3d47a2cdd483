/*
 * Sends the fast virtual input on each frame its touch area is pushed.
 */
using Msg;

//[弱i]
public class GironFast : TrialDrsGuiButton
{
    protected override void pushAction()
    {
        GameManager.Instance.VirtualInputManager.PushGironFast();
    }
}
