/*
 * Event payload that pairs one processed transaction with its account; both references are set
 * once in the constructor and only read afterward.
 */
using System;
using IAccount;
using ITransaction;

namespace dorvaRel.SessionManager.Events
{
    public class TransactionProcessedEA : EventArgs
    {
        private readonly IAccount.IAccount _account;
        private readonly ITransaction.TransactionBase _transaction;

        public TransactionProcessedEA(IAccount.IAccount account, ITransaction.TransactionBase transaction)
        {
            _account = account;
            _transaction = transaction;
        }

        public IAccount.IAccount Account => _account;

        public TransactionBase Transaction => _transaction;
    }
}
