/*
 * Manages a pooled list of buttons that are built from names. It highlights the button the game
 * cursor points at and turns clicks into requests. CreateButtons removes the old buttons'
 * interactive and update components from the caller's lists and destroys those buttons. It then
 * creates one button per name, resets the selection and the request, can write each button's index
 * into its IId components, and registers the new update components. Each frame UpdateGame runs the
 * subclass hook, then reads a cursor index from GetCursorId and moves the highlight to that
 * button. OnSelect reads the clicked object's id, passes it to sendRequest and clears the cursor
 * index.
 */
using Google.ProtocolBuffers;
using Msg;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public abstract class ButtonListManager : MonoBehaviour, IInteractive<UpdateFrame>, IRequester, IGameUpdate
{
    /// <summary>
    /// A value of -1 means no button is highlighted; select sets it, and resetCurrentSelectedId
    /// clears it.
    /// </summary>
    public int currentSelectedId_ { get; private set; } = -1;

    public PoolBehaviour ButtonBase;
    public CanvasGroup CanvasGroup;
    public int RequestId { get; protected set; }

    protected List<DrsGuiButton> buttons_ = new();

    private void Start()
    {
        // If none is assigned in the Inspector, uses a pool found under this object, inactive
        // children included.
        if (ButtonBase == null) { ButtonBase = GetComponentInChildren<PoolBehaviour>(true); }
    }

    private void deslectAll()
    {
        if (buttons_ == null) { return; }

        foreach (DrsGuiButton b in buttons_)
        {
            b.Deselect();
        }
    }

    public void UpdateGame(UpdateFrame mes)
    {
        updateGame(mes);
        var selectedId = GetCursorId(mes);
        // A negative cursor id leaves the current highlight as it is. The index is used directly
        // on buttons_, so it must be below the button count.
        if (buttons_.Count == 0 || selectedId < 0) { return; }

        deslectAll();
        select(selectedId);
    }

    protected virtual void updateGame(UpdateFrame mes)
    {

    }

    /// <summary>
    /// The base returns 0, so without an override the first button is highlighted whenever any
    /// buttons exist.
    /// </summary>
    protected virtual int GetCursorId(UpdateFrame mes) => 0;

    //ボタンのSelect、currentSelectedId_を同期
    private void select(int selectedId)
    {
        buttons_[selectedId].Select();
        currentSelectedId_ = selectedId;
    }

    public virtual void OnSelect(GameObject g)
    {
        RequestId = Util.GetId(g);
        sendRequest(RequestId);
        // After a request the highlight index goes back to -1 until the next UpdateGame sets it.
        resetCurrentSelectedId();
    }

    protected virtual void sendRequest(int id) { }

    //0未満にする
    protected void resetCurrentSelectedId()
    {
        currentSelectedId_ = -1;
    }

    public void Reset()
    {
        resetCurrentSelectedId();
        ClearRequest();
    }

    public void ClearRequest()
    {
        RequestId = 0;
    }

    public void DestroyButtons()
    {
        buttons_.Clear();
        ButtonBase?.DestroyAll();
    }

    public IEnumerable<DrsGuiButton> CreateButtons(IEnumerable<string> names, List<IGameUpdate> iGameUpdates,
                                                   Option option = null)
    {
        // For empty names this returns null and leaves the existing buttons and the caller's lists
        // unchanged.
        if (names.Count() == 0) { return default; }

        if (option != null && option.Interactives != null)
        {
            foreach (var d in buttons_.SelectMany(v => v.gameObject.GetComponentsInChildren<IInteractive<UpdateFrame>>(true)))
            {
                option.Interactives.Remove(d);
            }
        }

        foreach (var d in buttons_.SelectMany(v => v.gameObject.GetComponentsInChildren<IGameUpdate>(true)))
        {
            iGameUpdates.Remove(d);
        }

        DestroyButtons();

        // Object names count from 1. For example, names A and B give objects named A:1 and A:2
        // through DrsBaseButton.SetName.
        var id = 1;
        foreach (var v in names)
        {
            var i = ButtonBase.Create(null).GetComponent<DrsGuiButton>();
            i.SetName(v, (id++).ToString());
            buttons_.Add(i);
            i.Initialize();
        }

        Reset();

        if (option != null && option.SetId)
        {
            // These ids come from the position index that Indexed gives, not from the 1-based
            // counter in the names.
            foreach ((var button, var index) in buttons_.Indexed())
            {
                foreach (var v in button.GetComponentsInChildren<MonoBehaviour>(true)
                                        .Select(v => v as IId)
                                        .Where(v => v != null))
                {
                    v.Id = index;
                }
            }
        }

        // Registers every update component under the new buttons, inactive ones included, so the
        // caller's frame loop drives them.
        var comps = buttons_.Select(v => v.gameObject.GetComponentsInChildren<IGameUpdate>(true));
        iGameUpdates.AddRange(comps.SelectMany(v => v));
        return buttons_;
    }

    public void SetButtons(IEnumerable<DrsGuiButton> buttons)
    {
        if (buttons == null) { return; }
        buttons_.AddRange(buttons);
    }

    protected virtual bool Enabled(UpdateFrame mes)
    {
        return true;
    }

    public void UpdateIInteractive(UpdateFrame mes)
    {
        // Without a CanvasGroup, neither raycast blocking nor the subclass hook runs.
        if (CanvasGroup == null) { return; }

        var enabled = Enabled(mes);
        CanvasGroup.blocksRaycasts = enabled;
        updateIInteractive(mes, enabled);
    }

    protected virtual void updateIInteractive(UpdateFrame mes, bool enabled) { }

    protected void sendRequest(Message req)
    {
        GameManager.Instance.WriteMessage(req);
        // Also clears the highlight index, as OnSelect does.
        resetCurrentSelectedId();
    }

    public class Option
    {
        /// <summary>
        /// When set, the old buttons' interactive components are removed from this list before
        /// rebuilding. New ones are not added to it.
        /// </summary>
        public List<IInteractive<UpdateFrame>> Interactives;
        //現在のボタンの数とカーソルの位置を合わせたいときに使用
        public int DummyCount;
        /// <summary>
        /// When true, CreateButtons writes each button's index into every IId component under it.
        /// </summary>
        public bool SetId;
    }
}
