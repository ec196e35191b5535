/*
 * Event payload that signals an account's transaction list is complete.
 */
using IAccount;
using System;

namespace dorvaRel.SessionManager.Events
{
    public class TransactionListCompletedEA : EventArgs
    {
        public TransactionListCompletedEA(IAccount.IAccount account)
        {
            Account = account;
        }
        public IAccount.IAccount Account { get; }
    }
}
