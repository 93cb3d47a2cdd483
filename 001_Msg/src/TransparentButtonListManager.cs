/*
 * Handles a fixed set of invisible buttons. Each frame UpdateIInteractive sets raycast blocking
 * and every button's interactable state from Enabled. It hides disabled buttons with zero alpha
 * and shows enabled ones at half alpha when collision display is on. OnSelect stores the clicked
 * object's id and passes it to the subclass's sendRequest.
 */
using Google.ProtocolBuffers;
using Msg;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//ページごとに個数が変わらないボタンリストを管理
public class TransparentButtonListManager : MonoBehaviour, IInteractive<UpdateFrame>, IRequester, ITouchable
{
    public static bool ShowCollisionBase;
    protected bool showCollision_;

    public List<Button> Buttons;
    public CanvasGroup CanvasGroup;
    /// <summary>
    /// Stays 0 after ClearRequest or Reset until the next selection.
    /// </summary>
    public int RequestId { get; private set; }

    public virtual void OnSelect(UnityEngine.GameObject g)
    {
        RequestId = Util.GetId(g);
        sendRequest(RequestId);
    }

    public void Reset()
    {
        ClearRequest();
    }

    public void ClearRequest()
    {
        RequestId = 0;
    }

    protected virtual bool Enabled(UpdateFrame mes)
    {
        return true;
    }

    public void UpdateIInteractive(UpdateFrame mes)
    {
        var enabled = Enabled(mes);
        CanvasGroup.blocksRaycasts = enabled;
        foreach (var v in Buttons)
        {
            v.interactable = enabled;
            //PhysicsRaycasterを使うやり方ではイメージを無効にできないので、アルファ値を調整。
            if (!enabled)
            {
                v.image.SetAlpha(0);
            }
            else if (showCollision_ || ShowCollisionBase)
            {
                v.image.SetAlpha(.5f);
            }
        }
    }

    void ITouchable.ShowCollision()
    {
        // This static flag is shared by every instance of this class and is separate from
        // DrsTransparentButton's flag.
        ShowCollisionBase = true;
        showCollision_ = true;
    }

    protected void sendRequest(Message req)
    {
        GameManager.Instance.WriteMessage(req);
    }

    protected virtual void sendRequest(int id) { }

    protected void pushReturn()
    {
        // Sends return with false, as PushReturn does.
        GameManager.Instance.VirtualInputManager.PushReturn(false);
    }
}
