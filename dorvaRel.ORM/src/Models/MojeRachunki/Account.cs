/*
 * Models an account with two extensions: one adds a Selected flag, the other carries a settings
 * object created along with it. The base class derives a bank institution from its provider id and
 * a display name from its name and number.
 */
using System;

namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountSelectable : Account
    {

        public bool Selected { get; set; }

        public AccountSelectable()
        {

        }

    }

    public class AccountWithSettings : Account
    {
        public AccountWithSettings()
        {
            AccountSettings = new AccountSettings();
        }

        public AccountSettings AccountSettings { get; set; }
    }

    public class Account : IAccount.IAccount
    {
        public Account()
        {
            this.AccountName = string.Empty;
            this.AccountNumber = string.Empty;
        }

        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public int? AccountProviderId { get; set; }
        public int? AccountGroupId { get; set; }
        public decimal AccountBalance { get; set; }
        public decimal AccountAvailableFunds { get; set; }
        public decimal AccountPrevBalance { get; set; }
        public decimal AccountPrevAvailableFunds { get; set; }
        public byte[] TimeStamp { get; set; }

        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string AccountCurrency { get; set; }



        /// <summary>
        /// A missing provider id yields enum value 0. Any other id is cast without checking, so an
        /// id that matches no named member still comes back as a bare number, for example 1001.
        /// </summary>
        public IAccount.BankInstitutions BankInstitution
        {
            get
            {
                if (!this.AccountProviderId.HasValue)
                {
                    return 0;
                }

                return (IAccount.BankInstitutions)this.AccountProviderId.Value;
            }
        }

        /// <summary>
        /// Name "Main" and number "123" give "Main (123)". Both start empty, which gives " ()".
        /// </summary>
        public string AccountFullName
        {
            get
            {
                return string.Format("{0} ({1})", this.AccountName, this.AccountNumber);
            }
        }

        public virtual void UpdateTransaction(ITransaction.ITransaction t)
        {
            throw new NotImplementedException();
        }
    }



}
