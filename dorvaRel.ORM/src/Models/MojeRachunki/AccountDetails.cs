/*
 * Account record with camel-case property names, carrying the Account fields plus an optional
 * settings id. Nothing is initialized, so the strings start null, unlike Account, where the name
 * and number start empty.
 */
using System;

namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountDetails
    {

        public int accountId { get; set; }
        public string accountName { get; set; }
        public string accountNumber { get; set; }
        public int? accountProviderId { get; set; }
        public int? accountGroupId { get; set; }
        public decimal accountBalance { get; set; }
        public decimal accountAvailableFunds { get; set; }
        public decimal accountPrevBalance { get; set; }
        public decimal accountPrevAvailableFunds { get; set; }
        public int? accountSettingsId { get; set; }
        public byte[] timeStamp { get; set; }
        public DateTime? createdOn { get; set; }
        public DateTime? modifiedOn { get; set; }
        public string accountCurrency { get; set; }

        public AccountDetails()
        {

        }

    }
}
