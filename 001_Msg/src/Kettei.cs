//[決定]
public class Kettei : MonoBehaviourEx, IButtonBehaviour
{
    /// <summary>
    /// Any click sends the triangle input; the clicked object is ignored.
    /// </summary>
    public void OnClick(UnityEngine.GameObject g)
    {
        GameManager.Instance.VirtualInputManager.PushTriangle();
    }
}
