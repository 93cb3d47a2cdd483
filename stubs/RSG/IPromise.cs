// Working replacement for RSG.IPromise: a promise without a value.
using System;

namespace RSG
{
    /// <summary>
    /// Unlike RSG's IPromise, this declares no WithName, Progress, ThenAll, ThenSequence or
    /// ThenRace.
    /// </summary>
    public interface IPromise
    {
        PromiseState CurState { get; }

        void Done(Action onResolved, Action<Exception> onRejected);
        void Done(Action onResolved);
        void Done();

        IPromise Catch(Action<Exception> onRejected);

        IPromise<R> Then<R>(Func<IPromise<R>> onResolved);
        IPromise Then(Func<IPromise> onResolved);
        IPromise Then(Action onResolved);
        IPromise<R> Then<R>(Func<IPromise<R>> onResolved, Func<Exception, IPromise<R>> onRejected);
        IPromise Then(Func<IPromise> onResolved, Action<Exception> onRejected);
        IPromise Then(Action onResolved, Action<Exception> onRejected);

        IPromise Finally(Action onComplete);
        IPromise ContinueWith(Func<IPromise> onComplete);
        IPromise<R> ContinueWith<R>(Func<IPromise<R>> onComplete);
    }
}
