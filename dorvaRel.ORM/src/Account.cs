/*
 * Entity classes for accounts and the rows that hang off them, each holding column values as plain
 * properties plus navigation properties to related rows. Each foreign key appears twice, as a
 * scalar id and as a reference, for example accountGroupId with AccountGroup. Constructors that
 * own one-to-many links start those collections as empty HashSets, so a new object can have
 * children added without a null check. Navigation properties are virtual, which lets Entity
 * Framework proxies override them.
 */
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{

    public class Account
    {
        /// <summary>
        /// Column names and maximum lengths for Account, as static fields, so other code can use
        /// them without an instance; each length applies to the column declared just above it.
        /// </summary>
        public struct Columns
        {
            public static string AccountId = "accountId";
            public static string AccountName = "accountName";
            public static int AccountNameMaxLength = 250;
            public static string AccountNumber = "accountNumber";
            public static int AccountNumberMaxLength = 50;
        }

        /// <summary>
        /// Fills every collection navigation with an empty set, so a new Account never has a null
        /// child collection; adding the same object twice keeps one entry, because no Equals
        /// override is shown here.
        /// </summary>
        public Account()
        {
            this.Transaction = new HashSet<Transaction>();
            this.AccountPlugin = new HashSet<AccountPlugin>();
            this.AccountSettings = new HashSet<AccountSettings>();
            this.RejestrFinansowy = new HashSet<RejestrFinansowy>();
        }
    
        public int accountId { get; set; }
        public string accountName { get; set; }
        public string accountNumber { get; set; }
        /// <summary>
        /// Null means the account has no provider; AccountProvider below is the matching reference.
        /// </summary>
        public Nullable<int> accountProviderId { get; set; }
        /// <summary>
        /// Null means the account is in no group; AccountGroup below is the matching reference.
        /// </summary>
        public Nullable<int> accountGroupId { get; set; }
        public decimal accountBalance { get; set; }
        public decimal accountAvailableFunds { get; set; }
        public decimal accountPrevBalance { get; set; }
        public decimal accountPrevAvailableFunds { get; set; }
        public byte[] timeStamp { get; set; }
        public Nullable<System.DateTime> createdOn { get; set; }
        public Nullable<System.DateTime> modifiedOn { get; set; }
        public string accountCurrency { get; set; }
        public bool accountIsClosed { get; set; }
    
        public virtual AccountGroup AccountGroup { get; set; }
        public virtual ICollection<Transaction> Transaction { get; set; }
        public virtual AccountProvider AccountProvider { get; set; }
        public virtual ICollection<AccountPlugin> AccountPlugin { get; set; }
        public virtual ICollection<AccountSettings> AccountSettings { get; set; }
        public virtual ICollection<RejestrFinansowy> RejestrFinansowy { get; set; }
    }

    /// <summary>
    /// Other side of Account.accountGroupId: one group holds many accounts, and its constructor
    /// gives it an empty set.
    /// </summary>
    public class AccountGroup
    {
        public AccountGroup()
        {
            this.Account = new HashSet<Account>();
        }
    
        public int accountGroupId { get; set; }
        public string accountGroupName { get; set; }
    
        public virtual ICollection<Account> Account { get; set; }
    }
    /// <summary>
    /// Keyed by a Guid rather than an int. The payload is raw bytes tagged with accountPluginType,
    /// and nothing here reads or checks it.
    /// </summary>
    public class AccountPlugin
    {
        public System.Guid accountPluginId { get; set; }
        public int accountId { get; set; }
        /// <summary>
        /// Optional user link; null leaves the plugin tied only to the account.
        /// </summary>
        public Nullable<int> securityUserId { get; set; }
        public string accountPluginType { get; set; }
        public byte[] accountPluginData { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual SecurityUser SecurityUser { get; set; }
    }

    /// <summary>
    /// Other side of Account.accountProviderId; one provider holds many accounts.
    /// </summary>
    public class AccountProvider
    {
        public AccountProvider()
        {
            this.Account = new HashSet<Account>();
        }

        public int accountProviderId { get; set; }
        public string accountProviderName { get; set; }

        public virtual ICollection<Account> Account { get; set; }
    }

    /// <summary>
    /// Settings row that belongs to one account through the required accountId, with an optional
    /// user link.
    /// </summary>
    public class AccountSettings
    {
        public int accountSettingsId { get; set; }
        public bool accountSettingsMonitored { get; set; }
        public int accountSettingsMonitoredInterval { get; set; }
        public string accountSettingsLogin { get; set; }
        public string accountSettingsPassword { get; set; }
        public bool accountSettingsAutoDownloadTransactions { get; set; }
        public string accountSettingsToken { get; set; }
        /// <summary>
        /// Nullable bool, so unset is a third state apart from true and false.
        /// </summary>
        public Nullable<bool> accountSettingsNoToken { get; set; }
        public string accountSettingsUserContext { get; set; }
        public bool accountSettingsNotChecked { get; set; }
        public int accountId { get; set; }
        public Nullable<int> securityUserId { get; set; }
        public string accountSettingsCustom { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual SecurityUser SecurityUser { get; set; }
    }
}
