// Working replacement for RSG.Promise: a promise without a value, plus the static helpers (All, Race,
// Sequence, Resolved, Rejected) and the UnhandledException event raised for rejections reaching Done.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RSG
{
    /// <summary>
    /// Unlike RSG's Promise, this class has no Id, Name or WithName, no progress reporting
    /// (Progress, ReportProgress) and no ThenAll, ThenSequence or ThenRace, so only the chaining
    /// members and the static All, Race, Sequence, Resolved and Rejected helpers shown here can be
    /// used.
    /// </summary>
    public class Promise : IPromise, IPendingPromise
    {
        private struct Handler<V>
        {
            public Action<V> Callback;
            public IRejectable Rejectable;
        }

        public static event EventHandler<ExceptionEventArgs> UnhandledException;

        private Exception rejectionException;
        private List<Handler<bool>> resolveHandlers;
        private List<Handler<Exception>> rejectHandlers;

        public PromiseState CurState { get; private set; }

        public Promise()
        {
            CurState = PromiseState.Pending;
        }

        public Promise(Action<Action, Action<Exception>> resolver) : this()
        {
            try
            {
                resolver(Resolve, Reject);
            }
            catch (Exception ex)
            {
                Reject(ex);
            }
        }

        internal static void PropagateUnhandledException(object sender, Exception ex)
        {
            UnhandledException?.Invoke(sender, new ExceptionEventArgs(ex));
        }

        // A rejection with a handler is handled: the handler runs and the next step resolves.
        internal static void HandleRejection(Promise resultPromise, Action<Exception> onRejected, Exception ex)
        {
            if (onRejected == null)
            {
                resultPromise.Reject(ex);
                return;
            }
            onRejected(ex);
            resultPromise.Resolve();
        }

        public void Resolve()
        {
            if (CurState != PromiseState.Pending)
                throw new InvalidOperationException("Attempt to resolve a promise that is already in state: " + CurState);
            CurState = PromiseState.Resolved;
            var handlers = resolveHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            if (handlers != null)
                foreach (var h in handlers) Invoke(h.Callback, h.Rejectable, true);
        }

        public void Reject(Exception ex)
        {
            if (CurState != PromiseState.Pending)
                throw new InvalidOperationException("Attempt to reject a promise that is already in state: " + CurState);
            rejectionException = ex;
            CurState = PromiseState.Rejected;
            var handlers = rejectHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            if (handlers != null)
                foreach (var h in handlers) Invoke(h.Callback, h.Rejectable, ex);
        }

        private static void Invoke<V>(Action<V> callback, IRejectable rejectable, V value)
        {
            try
            {
                callback(value);
            }
            catch (Exception ex)
            {
                rejectable.Reject(ex);
            }
        }

        private void ActionHandlers(IRejectable resultPromise, Action resolveHandler, Action<Exception> rejectHandler)
        {
            Action<bool> onResolve = _ => resolveHandler();
            if (CurState == PromiseState.Resolved)
            {
                Invoke(onResolve, resultPromise, true);
            }
            else if (CurState == PromiseState.Rejected)
            {
                Invoke(rejectHandler, resultPromise, rejectionException);
            }
            else
            {
                (resolveHandlers ??= new List<Handler<bool>>()).Add(new Handler<bool> { Callback = onResolve, Rejectable = resultPromise });
                (rejectHandlers ??= new List<Handler<Exception>>()).Add(new Handler<Exception> { Callback = rejectHandler, Rejectable = resultPromise });
            }
        }

        public void Done(Action onResolved, Action<Exception> onRejected)
        {
            Then(onResolved, onRejected).Catch(ex => PropagateUnhandledException(this, ex));
        }

        public void Done(Action onResolved)
        {
            Then(onResolved).Catch(ex => PropagateUnhandledException(this, ex));
        }

        public void Done()
        {
            Catch(ex => PropagateUnhandledException(this, ex));
        }

        public IPromise Catch(Action<Exception> onRejected)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise, resultPromise.Resolve, ex =>
            {
                onRejected(ex);
                resultPromise.Resolve();
            });
            return resultPromise;
        }

        public IPromise<R> Then<R>(Func<IPromise<R>> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Func<IPromise> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Action onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise<R> Then<R>(Func<IPromise<R>> onResolved, Func<Exception, IPromise<R>> onRejected)
        {
            var resultPromise = new Promise<R>();
            ActionHandlers(resultPromise,
                () => onResolved().Then(r => resultPromise.Resolve(r), e => resultPromise.Reject(e)),
                ex =>
                {
                    if (onRejected == null)
                        resultPromise.Reject(ex);
                    else
                        onRejected(ex).Then(r => resultPromise.Resolve(r), e => resultPromise.Reject(e));
                });
            return resultPromise;
        }

        public IPromise Then(Func<IPromise> onResolved, Action<Exception> onRejected)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise,
                () =>
                {
                    if (onResolved == null)
                        resultPromise.Resolve();
                    else
                        onResolved().Then(() => resultPromise.Resolve(), e => resultPromise.Reject(e));
                },
                ex => HandleRejection(resultPromise, onRejected, ex));
            return resultPromise;
        }

        public IPromise Then(Action onResolved, Action<Exception> onRejected)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise,
                () =>
                {
                    onResolved?.Invoke();
                    resultPromise.Resolve();
                },
                ex => HandleRejection(resultPromise, onRejected, ex));
            return resultPromise;
        }

        public IPromise Finally(Action onComplete)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise,
                () =>
                {
                    onComplete();
                    resultPromise.Resolve();
                },
                ex =>
                {
                    onComplete();
                    resultPromise.Reject(ex);
                });
            return resultPromise;
        }

        public IPromise ContinueWith(Func<IPromise> onComplete)
        {
            return Then(() => { }, ex => { }).Then(onComplete);
        }

        public IPromise<R> ContinueWith<R>(Func<IPromise<R>> onComplete)
        {
            return Then(() => { }, ex => { }).Then(onComplete);
        }

        public static IPromise Resolved()
        {
            var promise = new Promise();
            promise.Resolve();
            return promise;
        }

        public static IPromise Rejected(Exception ex)
        {
            var promise = new Promise();
            promise.Reject(ex);
            return promise;
        }

        /// <summary>Resolves once all resolve; rejects with the first rejection.</summary>
        public static IPromise All(params IPromise[] promises)
        {
            return All((IEnumerable<IPromise>)promises);
        }

        public static IPromise All(IEnumerable<IPromise> promises)
        {
            var list = promises.ToArray();
            var resultPromise = new Promise();
            int remaining = list.Length;
            if (remaining == 0)
            {
                resultPromise.Resolve();
                return resultPromise;
            }
            foreach (var p in list)
            {
                p.Done(() =>
                {
                    if (--remaining == 0 && resultPromise.CurState == PromiseState.Pending)
                        resultPromise.Resolve();
                }, ex =>
                {
                    if (resultPromise.CurState == PromiseState.Pending)
                        resultPromise.Reject(ex);
                });
            }
            return resultPromise;
        }

        /// <summary>Settles like the first of the promises to settle.</summary>
        public static IPromise Race(params IPromise[] promises)
        {
            return Race((IEnumerable<IPromise>)promises);
        }

        public static IPromise Race(IEnumerable<IPromise> promises)
        {
            var list = promises.ToArray();
            if (list.Length == 0)
                throw new InvalidOperationException("At least 1 input promise must be provided for Race");
            var resultPromise = new Promise();
            foreach (var p in list)
            {
                p.Done(() =>
                {
                    if (resultPromise.CurState == PromiseState.Pending) resultPromise.Resolve();
                }, ex =>
                {
                    if (resultPromise.CurState == PromiseState.Pending) resultPromise.Reject(ex);
                });
            }
            return resultPromise;
        }

        /// <summary>Starts each function's promise after the previous one resolves.</summary>
        public static IPromise Sequence(params Func<IPromise>[] fns)
        {
            return Sequence((IEnumerable<Func<IPromise>>)fns);
        }

        public static IPromise Sequence(IEnumerable<Func<IPromise>> fns)
        {
            return fns.Aggregate(Resolved(), (prev, fn) => prev.Then(fn));
        }
    }
}
