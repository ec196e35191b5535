/*
 * Event data that hands an updated account to subscribers; the account is set at construction and
 * can only be read afterwards.
 */
using System;

namespace dorvaRel
{
    public class AccountUpdatedEventArgs : EventArgs
    {
        private readonly IAccount.IAccount account;
        public AccountUpdatedEventArgs(IAccount.IAccount account)
        {
            this.account = account;
        }

        public IAccount.IAccount Account
        {
            get { return this.account; }
        }
    }
}
