// Working replacement for RSG.ExceptionEventArgs: carries a rejection nobody handled (Promise.UnhandledException).
using System;

namespace RSG
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
