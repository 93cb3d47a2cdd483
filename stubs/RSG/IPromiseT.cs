// Working replacement for RSG.IPromise<T>: a promise of a value of type T.
using System;

namespace RSG
{
    /// <summary>
    /// Unlike RSG's IPromise&lt;T&gt;, this declares no WithName, Progress, ThenAll, ThenSequence
    /// or ThenRace.
    /// </summary>
    public interface IPromise<T>
    {
        PromiseState CurState { get; }

        void Done(Action<T> onResolved, Action<Exception> onRejected);
        void Done(Action<T> onResolved);
        void Done();

        IPromise<T> Catch(Action<Exception> onRejected);
        IPromise<T> Catch(Func<Exception, T> onRejected);

        IPromise<R> Then<R>(Func<T, IPromise<R>> onResolved);
        IPromise Then(Func<T, IPromise> onResolved);
        IPromise Then(Action<T> onResolved);
        IPromise<R> Then<R>(Func<T, IPromise<R>> onResolved, Func<Exception, IPromise<R>> onRejected);
        IPromise Then(Func<T, IPromise> onResolved, Action<Exception> onRejected);
        IPromise Then(Action<T> onResolved, Action<Exception> onRejected);
        IPromise<R> Then<R>(Func<T, R> transform);

        IPromise<T> Finally(Action onComplete);
        IPromise ContinueWith(Func<IPromise> onComplete);
        IPromise<R> ContinueWith<R>(Func<IPromise<R>> onComplete);
    }
}
