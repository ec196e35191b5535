/*
 * Flat account row that adds the group name and a nullable monitored flag to the account fields.
 * IsBankInstitution is a plain int with no conversion here, unlike Account.BankInstitution.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountList
    {

        public int IsBankInstitution { get; set; }

        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public int? AccountProviderId { get; set; }
        public int? AccountGroupId { get; set; }
        public decimal AccountBalance { get; set; }
        public decimal AccountAvailableFunds { get; set; }
        public decimal AccountPrevBalance { get; set; }
        public decimal AccountPrevAvailableFunds { get; set; }
        public string AccountCurrency { get; set; }
        public string AccountGroupName { get; set; }
        public bool? AccountSettingsMonitored { get; set; }

        public AccountList()
        {

        }
    }

}
