// Stand-in for UnityEngine.Events (plain): UnityEvent keeps runtime listeners and calls them in order on Invoke.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners live outside the object, so a copy made by Instantiate starts without them (as in Unity).
        static readonly ConditionalWeakTable<UnityEventBase, List<Delegate>> runtime = new ConditionalWeakTable<UnityEventBase, List<Delegate>>();
        List<Delegate> listeners => runtime.GetValue(this, _ => new List<Delegate>());
        protected void Add(Delegate d) { if (d != null) listeners.Add(d); }
        protected void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
        public void RemoveAllListeners() => listeners.Clear();
        /// <summary>
        /// Always 0 in this stub, because it keeps no persistent (Inspector-set) listeners, unlike
        /// Unity, which returns how many persistent listeners the event holds.
        /// </summary>
        public int GetPersistentEventCount() => 0;
        public int ListenerCount => listeners.Count;
        protected Delegate[] Snapshot() => listeners.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 a0) { foreach (UnityAction<T0> a in Snapshot()) a(a0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 a0, T1 a1) { foreach (UnityAction<T0, T1> a in Snapshot()) a(a0, a1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 a0, T1 a1, T2 a2) { foreach (UnityAction<T0, T1, T2> a in Snapshot()) a(a0, a1, a2); }
    }
}
