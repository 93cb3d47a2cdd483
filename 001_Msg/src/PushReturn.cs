//[戻る]
public class PushReturn : MonoBehaviourEx, IButtonBehaviour
{
    /// <summary>
    /// Any click sends the return input with false.
    /// </summary>
    public void OnClick(UnityEngine.GameObject g)
    {
        GameManager.Instance.VirtualInputManager.PushReturn(false);
    }
}
