/*
 * Event data for a newly added transaction, with a flag telling whether it came from a
 * self-managed background process. The transaction is fixed at construction, while the flag can be
 * changed later.
 */
using ITransaction;
using System;

namespace dorvaRel
{
    public class TransactionAddedEA : EventArgs
    {
        private readonly ITransaction.ITransaction transaction;
        public TransactionAddedEA(ITransaction.ITransaction t, bool selfManagedBackgroundProcess)
        {
            this.transaction = t;
            this.SelfManagedBackgroundProcess = selfManagedBackgroundProcess;
        }

        public ITransaction.ITransaction Transaction
        {
            get { return this.transaction; }
        }
        public bool SelfManagedBackgroundProcess
        {
            get;
            set;
        }
    }

  
}
