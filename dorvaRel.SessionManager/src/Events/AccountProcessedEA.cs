/*
 * Event payload that hands one account to handlers once it has been processed; the reference is
 * fixed at construction.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class AccountProcessedEA : EventArgs
    {
        private readonly IAccount.IAccount _account;

        public AccountProcessedEA(IAccount.IAccount account)
        {
            _account = account;
        }

        public IAccount.IAccount Account => _account;
    }
}
