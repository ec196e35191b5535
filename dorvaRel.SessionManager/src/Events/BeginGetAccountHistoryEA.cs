/*
 * Event payload that marks the start of fetching an account's history and carries that account.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class BeginGetAccountHistoryEA : EventArgs
    {
        private readonly IAccount.IAccount _account;
        public BeginGetAccountHistoryEA(IAccount.IAccount account)
        {
            _account = account;
        }

        public IAccount.IAccount Account => _account;
    }
}
