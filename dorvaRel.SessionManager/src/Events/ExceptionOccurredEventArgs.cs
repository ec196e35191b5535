/*
 * Event payload that reports an exception and, optionally, the account it concerns.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class ExceptionOccurredEventArgs : EventArgs
    {
        private readonly Exception _exception;
        private readonly IAccount.IAccount _account;
        public ExceptionOccurredEventArgs(Exception exception) : this(exception, null)
        {
        }
        public ExceptionOccurredEventArgs(Exception exception, IAccount.IAccount account)
        {
            _exception = exception;
            _account = account;
            // When an account is given, the exception's Source is overwritten with a fixed label
            // plus the account name, which changes the exception object itself for every holder of
            // it.
            if (account != null)
            {
                _exception.Source = "Konto: " + account.AccountName;
            }
        }

        public Exception Exception => _exception;

        public IAccount.IAccount Account => _account;
    }
}
