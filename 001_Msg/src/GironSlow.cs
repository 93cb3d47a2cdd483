/*
 * Sends the slow virtual input on each frame its touch area is pushed.
 */
using Msg;

//[強弱]
public class GironSlow : TrialDrsGuiButton
{
    protected override void pushAction()
    {
        GameManager.Instance.VirtualInputManager.PushGironSlow();
    }
}
