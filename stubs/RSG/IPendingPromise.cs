// Working replacement for RSG's settling interfaces (IRejectable, IPendingPromise, IPendingPromise<T>).
using System;

namespace RSG
{
    public interface IRejectable
    {
        void Reject(Exception ex);
    }

    public interface IPendingPromise : IRejectable
    {
        void Resolve();
    }

    public interface IPendingPromise<T> : IRejectable
    {
        void Resolve(T value);
    }
}
