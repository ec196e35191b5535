/*
 * Event payload that marks the end of fetching an account's history and carries that account.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class EndGetAccountHistoryEA : EventArgs
    {
        private readonly IAccount.IAccount _account;
        public EndGetAccountHistoryEA(IAccount.IAccount account)
        {
            _account = account;
        }

        public IAccount.IAccount Account => _account;
    }
}
