/*
 * Base for buttons whose interactable state is recomputed each frame. A button is enabled only
 * when the subclass allows it and the help flash is closed.
 */
using Msg;
using UnityEngine.UI;

public abstract class DrsBaseButton : MonoBehaviourEx, IInteractive<UpdateFrame>
{
    public Button Button;

    protected bool enabled_;

    protected abstract bool Enabled(UpdateFrame mes);

    public virtual void SetName(string newName, string id)
    {
        // For example, newName A with id 3 gives the object name A:3.
        name = $"{newName}:{id}";
    }

    public void UpdateIInteractive(UpdateFrame mes)
    {
        enabled_ = Enabled(mes) && !mes.WrdScriptManager.HelpFlashOpen;
        Button.interactable = enabled_;
    }

    public virtual void Initialize() { }
}
