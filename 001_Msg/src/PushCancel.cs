//[戻る]
public class PushCancel : MonoBehaviourEx, IButtonBehaviour
{
    /// <summary>
    /// Any click sends the cancel input; the clicked object is ignored.
    /// </summary>
    public void OnClick(UnityEngine.GameObject g)
    {
        GameManager.Instance.VirtualInputManager.PushCancel();
    }
}
