//[要求]
public class PushSquare : MonoBehaviourEx, IButtonBehaviour
{
    /// <summary>
    /// Any click sends the square input; the clicked object is ignored.
    /// </summary>
    public void OnClick(UnityEngine.GameObject g)
    {
        GameManager.Instance.VirtualInputManager.PushSquare();
    }
}
