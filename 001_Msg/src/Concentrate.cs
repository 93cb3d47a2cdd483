/*
 * Sends the slow virtual input on each frame its touch area is pushed.
 */
using Msg;

//[集中]
public class Concentrate : TrialDrsGuiButton
{
    protected override void pushAction()
    {
        GameManager.Instance.VirtualInputManager.PushGironSlow();
    }
}
