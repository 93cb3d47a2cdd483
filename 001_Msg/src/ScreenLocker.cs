using System;
using System.Collections.Generic;
using RSG;
using UnityEngine;

/// <summary>
/// Screen-wide input lock and modal stack. Lock/Unlock nest; the back key goes to the newest
/// modal, else (when not locked) to the newest back-key handler.
/// </summary>
public static class ScreenLocker
{
    public interface IModalEventHandler
    {
        void OnModalOpen();
        void OnModalClose();
        void OnModalBackKeyPushed();
    }

    class ModalEntry
    {
        public GameObject Obj;
        public object Param;
        public Promise<object> Closed;
    }

    static int lockCount_;
    static List<Action> backKeyHandlers_ = new List<Action>();
    static List<ModalEntry> modals_ = new List<ModalEntry>();

    public static bool IsLocked
    {
        get { return lockCount_ > 0; }
    }

    public static void Lock()
    {
        lockCount_++;
    }

    public static void Unlock()
    {
        if (lockCount_ > 0) lockCount_--;
    }

    public static void PushBackKeyHandler(Action handler)
    {
        backKeyHandlers_.Add(handler);
    }

    /// <summary>
    /// Shows obj as a modal; the promise resolves with param when Unmodal(obj) closes it.
    /// </summary>
    public static IPromise<object> Modal(GameObject obj, object param)
    {
        var entry = new ModalEntry { Obj = obj, Param = param, Closed = new Promise<object>() };
        modals_.Add(entry);
        obj.SetActive(true);
        foreach (var h in obj.GetComponents<IModalEventHandler>()) h.OnModalOpen();
        return entry.Closed;
    }

    public static void Unmodal(GameObject obj)
    {
        var entry = modals_.Find(v => v.Obj == obj);
        if (entry == null) return;
        modals_.Remove(entry);
        foreach (var h in obj.GetComponents<IModalEventHandler>()) h.OnModalClose();
        UnityEngine.Object.Destroy(obj);
        entry.Closed.Resolve(entry.Param);
    }

    public static void OnBackKey()
    {
        if (modals_.Count > 0)
        {
            foreach (var h in modals_[modals_.Count - 1].Obj.GetComponents<IModalEventHandler>()) h.OnModalBackKeyPushed();
        }
        else if (!IsLocked && backKeyHandlers_.Count > 0)
        {
            backKeyHandlers_[backKeyHandlers_.Count - 1]();
        }
    }
}
