/*
 * Calls pushAction on every frame the assigned touch area reports pushing, so holding it repeats
 * the action.
 */
using Msg;

//お試し用のボタン
public abstract class TrialDrsGuiButton : UnityEngine.MonoBehaviour, IGameUpdate
{
    public TouchArea TouchArea;

    protected abstract void pushAction();

    public void UpdateGame(UpdateFrame mes)
    {
        if (TouchArea.Pushing)
        {
            pushAction();
        }
    }
}
