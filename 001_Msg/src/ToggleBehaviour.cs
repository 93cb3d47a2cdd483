/*
 * Routes a toggle's value change to ToggleOn or ToggleOff based on the Toggle's current isOn, not
 * on the object passed in.
 */
using UnityEngine.UI;

public abstract class ToggleBehaviour : MonoBehaviourEx, IToggleBehaviour
{
    public Toggle Toggle;

    protected abstract void ToggleOn();
    protected abstract void ToggleOff();

    public void OnValueChanged(UnityEngine.GameObject g)
    {
        if (Toggle.isOn)
        {
            ToggleOn();
        }
        else
        {
            ToggleOff();
        }
    }
}
