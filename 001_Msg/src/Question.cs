/*
 * Clicking sends the sub-question input. Each frame the image shows QuestionOn while Enabled is
 * true, and its own sprite otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;

public abstract class Question : MonoBehaviourEx, IGameUpdate, IButtonBehaviour
{
    public Image Image;
    public Sprite QuestionOn;

    protected abstract bool Enabled(UpdateFrame mes);

    public void OnClick(GameObject g)
    {
        GameManager.Instance.VirtualInputManager.PushSaibanSubQuestion();
    }

    public void UpdateGame(UpdateFrame mes)
    {
        Image.overrideSprite = Enabled(mes) ? QuestionOn : null;
    }
}
