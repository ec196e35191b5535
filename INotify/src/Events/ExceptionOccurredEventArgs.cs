/*
 * Event data that carries the exception a notifier reports through its ExceptionOccurred event.
 */
using System;

namespace INotify.Events {
    public class ExceptionOccurredEventArgs : EventArgs {
        public ExceptionOccurredEventArgs(Exception ex) {
            Exception = ex;
        }
        public Exception Exception { get; private set; }
    }
}
