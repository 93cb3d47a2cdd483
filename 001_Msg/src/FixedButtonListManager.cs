/*
 * Handles a fixed set of buttons assigned in the Inspector. Each frame UpdateIInteractive applies
 * one enabled flag to the CanvasGroup's raycast blocking and to every button's interactable state.
 * OnSelect stores the clicked object's id and passes it to the subclass's sendRequest.
 */
using Google.ProtocolBuffers;
using Msg;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//ページごとに個数が変わらないボタンリストを管理
public class FixedButtonListManager : MonoBehaviourEx, IInteractive<UpdateFrame>, IRequester
{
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
        }
    }

    protected void sendRequest(Message req)
    {
        GameManager.Instance.WriteMessage(req);
    }
    protected virtual void sendRequest(int id) { }
}
