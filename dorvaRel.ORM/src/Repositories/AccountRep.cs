/*
 * Reads and writes bank-style accounts and their related rows: account plugins, account settings
 * that are either per-user or shared, user-to-account links, groups and providers. It also returns
 * a fixed list of currency codes. Each public method opens its own context through
 * CreateDbContext, runs one query or change, saves and disposes the context, so no state is shared
 * between calls. Rows are copied field by field between the database entity types and the model
 * types that callers use. UpdateTokenForAllRelatedAccounts and GetAccountWithSettingsById build on
 * other methods here, so each of their steps runs in a separate context and a separate save.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.MojeRachunki;
    /// <summary>
    /// The using directive inside the namespace makes a bare Account, AccountPlugin or
    /// AccountSettings mean the model type, which is why the entity types are always written with
    /// their full dorvaRel.ORM prefix.
    /// </summary>
    public class AccountRep : BaseRepository
    {
        #region Accounts
        public Account GetAccountById(int accountId)
        {
            using (var context = CreateDbContext())
            {
                // The query projects straight into the model type, so no tracked entity leaves the
                // context. SingleOrDefault returns null when no row has this id and throws if more
                // than one does.
                return context.Account.Where(w => w.accountId == accountId).Select(s => new Account
                {
                    AccountAvailableFunds = s.accountAvailableFunds,
                    AccountBalance = s.accountBalance,
                    AccountCurrency = s.accountCurrency,
                    AccountGroupId = s.accountGroupId,
                    AccountId = s.accountId,
                    AccountName = s.accountName,
                    AccountNumber = s.accountNumber,
                    AccountPrevAvailableFunds = s.accountPrevAvailableFunds,
                    AccountPrevBalance = s.accountPrevBalance,
                    AccountProviderId = s.accountProviderId,
                    CreatedOn = s.createdOn,
                    ModifiedOn = s.modifiedOn,
                    TimeStamp = s.timeStamp,
                }).SingleOrDefault();
            }
        }

        public void AddAccount(Account account)
        {
            using (var context = CreateDbContext())
            {
                // accountIsClosed is not set here, so a new account starts with whatever default
                // the entity or database gives it.
                var entity = new dorvaRel.ORM.Account();
                entity.accountAvailableFunds = account.AccountAvailableFunds;
                entity.accountBalance = account.AccountBalance;
                entity.accountCurrency = account.AccountCurrency;
                entity.accountGroupId = account.AccountGroupId;
                entity.accountName = account.AccountName;
                entity.accountNumber = account.AccountNumber;
                entity.accountPrevAvailableFunds = account.AccountPrevAvailableFunds;
                entity.accountPrevBalance = account.AccountPrevBalance;
                entity.accountProviderId = account.AccountProviderId;
                // The chained assignment gives createdOn and modifiedOn the same local-time value.
                entity.createdOn = entity.modifiedOn = DateTime.Now;
                context.Account.Add(entity);
                context.SaveChanges();
                // SaveChanges has filled in the generated key on the entity, and it is copied back
                // so the caller's object carries the new id.
                account.AccountId = entity.accountId;
            }
        }

        public void UpdateAccount(Account account)
        {
            using (var context = CreateDbContext())
            {
                // Single throws if no row has the caller's AccountId, so this method only updates
                // existing accounts; use AddAccount for new ones.
                var entity = context.Account.Where(w => w.accountId == account.AccountId).Single();
                // Every editable column is overwritten from the model, so a caller must send a
                // fully loaded account. createdOn and accountIsClosed are left as stored.
                entity.accountAvailableFunds = account.AccountAvailableFunds;
                entity.accountBalance = account.AccountBalance;
                entity.accountCurrency = account.AccountCurrency;
                entity.accountGroupId = account.AccountGroupId;
                entity.accountName = account.AccountName;
                entity.accountNumber = account.AccountNumber;
                entity.accountPrevAvailableFunds = account.AccountPrevAvailableFunds;
                entity.accountPrevBalance = account.AccountPrevBalance;
                entity.accountProviderId = account.AccountProviderId;
                entity.modifiedOn = DateTime.Now;
                context.SaveChanges();
            }
        }

        public void DeleteAccountById(int accountId)
        {
            using (var context = CreateDbContext())
            {
                // A missing id is a silent no-op, as it is in the close, restore and plugin delete
                // methods below.
                var entity = context.Account.Where(w => w.accountId == accountId).SingleOrDefault();
                if (entity != null)
                {
                    context.Account.Remove(entity);
                    context.SaveChanges();
                }
            }
        }

        public void CloseAccountById(int accountId)
        {
            using (var context = CreateDbContext())
            {
                var entity = context.Account.Where(w => w.accountId == accountId).SingleOrDefault();
                if (entity != null)
                {
                    // Closing only sets the flag and keeps the row. Closed accounts drop out of
                    // GetAccountsList but still count in IsAccountNumberInArchive and
                    // IsAccountNumberUnique. modifiedOn is not touched.
                    entity.accountIsClosed = true;
                    context.SaveChanges();
                }
            }
        }

        public void RestoreClosedAccountById(int accountId)
        {
            using (var context = CreateDbContext())
            {
                var entity = context.Account.Where(w => w.accountId == accountId).SingleOrDefault();
                if (entity != null)
                {
                    entity.accountIsClosed = false;
                    context.SaveChanges();
                }
            }
        }
        public void RestoreClosedAccountByNumber(int providerId, string accountNumber)
        {
            using (var context = CreateDbContext())
            {
                // Only closed accounts match, so an open account with this number is left alone.
                // Two closed accounts sharing the same provider and number make SingleOrDefault
                // throw.
                var entity = context.Account.Where(w => w.accountProviderId == providerId && w.accountNumber == accountNumber && w.accountIsClosed).SingleOrDefault();
                if (entity != null)
                {
                    entity.accountIsClosed = false;
                    context.SaveChanges();
                }
            }
        }
        #endregion

        #region Account Plugins
        public AccountPlugin GetAccountPluginById(Guid accountPluginId)
        {
            using (var context = CreateDbContext())
            {
                return context.AccountPlugin.Where(w => w.accountPluginId == accountPluginId).Select(s => new AccountPlugin
                {
                    AccountPluginId = s.accountPluginId,
                    SecurityUserId = s.securityUserId,
                    AccountId = s.accountId,
                    AccountPluginType = s.accountPluginType,
                    AccountPluginData = s.accountPluginData
                }).SingleOrDefault();
            }
        }
        public List<AccountPlugin> GetAccountPluginsList(int securityUserId, int accountId)
        {
            using (var context = CreateDbContext())
            {
                // A plugin is visible to the given user when it belongs to that user or has no
                // user at all, which marks it as shared. For example, user 4 sees its own plugins
                // on the account plus the shared ones, but not those of user 9. The result is
                // sorted by AccountPluginType.
                return context.AccountPlugin.Where(w => (w.securityUserId == securityUserId || w.securityUserId == null) && w.accountId == accountId).Select(s => new AccountPlugin
                {
                    AccountPluginId = s.accountPluginId,
                    SecurityUserId = s.securityUserId,
                    AccountId = s.accountId,
                    AccountPluginType = s.accountPluginType,
                    AccountPluginData = s.accountPluginData
                }).OrderBy(o => o.AccountPluginType).ToList();
            }
        }

        public void AddAccountPlugin(AccountPlugin ap)
        {
            using (var context = CreateDbContext())
            {
                var ent = new dorvaRel.ORM.AccountPlugin();
                // The plugin key is a Guid supplied by the caller and is not generated here.
                ent.accountPluginId = ap.AccountPluginId;
                ent.securityUserId = ap.SecurityUserId;
                ent.accountId = ap.AccountId;
                ent.accountPluginType = ap.AccountPluginType;
                ent.accountPluginData = ap.AccountPluginData;
                context.AccountPlugin.Add(ent);
                context.SaveChanges();
            }
        }

        public void DeleteAccountPluginById(Guid accountPluginId)
        {
            using (var context = CreateDbContext())
            {
                var ap = context.AccountPlugin.Where(w => w.accountPluginId == accountPluginId).SingleOrDefault();
                if (ap != null)
                {
                    context.AccountPlugin.Remove(ap);
                    context.SaveChanges();
                }
            }
        }

        public void SaveAccountPluginStateById(Guid accountPluginId, byte[] accountPluginData)
        {
            using (var context = CreateDbContext())
            {
                var ap = context.AccountPlugin.Where(w => w.accountPluginId == accountPluginId).SingleOrDefault();
                if (ap != null)
                {
                    // The stored state blob is replaced as a whole; no merging is done.
                    ap.accountPluginData = accountPluginData;
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Passing null makes the plugin shared, so GetAccountPluginsList shows it to every user of
        /// the account. Passing a user id makes it private to that user.
        /// </summary>
        public void MakePluginPrivatePublic(Guid accountPluginId, int? securityUserId)
        {
            using (var context = CreateDbContext())
            {
                var ap = context.AccountPlugin.Where(w => w.accountPluginId == accountPluginId).SingleOrDefault();
                if (ap != null)
                {
                    ap.securityUserId = securityUserId;
                    context.SaveChanges();
                }
            }
        }
        #endregion

        #region Interface Management
        public bool IsAccountUpToDate(int accountId, byte[] timeStamp)
        {
            try
            {
                using (var context = CreateDbContext())
                {
                    // An account that no longer exists is reported as up to date, which tells the
                    // caller there is nothing to reload.
                    if (!context.Account.Where(w => w.accountId == accountId).Any())
                    {
                        return true;
                    }
                    else
                    {
                        // The timestamp bytes are compared in the query. If the stored value
                        // differs from the caller's copy, for example because the row was written
                        // after the caller read it, the result is false.
                        return context.Account.Where(w => w.accountId == accountId && w.timeStamp == timeStamp).Any();
                    }
                }
            }
            catch (Exception ex)
            {
                // When the failure wraps an inner exception, a new Exception is thrown with the
                // inner message and the inner exception attached, so the outer wrapper is dropped.
                // Otherwise the bare throw keeps the original stack trace.
                if (ex.InnerException != null)
                {
                    throw new Exception(ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion

        #region Account Settings
        public AccountSettings GetAccountSettingsByAccountId(int accountId, int? securityUserId = null)
        {
            using (var context = CreateDbContext())
            {
                // With a user id, only that user's row matches. With null, only the shared row,
                // whose securityUserId is null, matches. There is no fallback between them: if
                // user 5 has no row of its own, the result is null even when a shared row exists.
                return context.AccountSettings.Where(w => w.accountId == accountId && ((securityUserId.HasValue && w.securityUserId == securityUserId.Value) || (!securityUserId.HasValue && w.securityUserId == null))).Select(s => new AccountSettings()
                {
                    AccountSettingsId = s.accountSettingsId,
                    AccountSettingsAutoDownloadTransactions = s.accountSettingsAutoDownloadTransactions,
                    AccountSettingsLogin = s.accountSettingsLogin,
                    AccountSettingsMonitored = s.accountSettingsMonitored,
                    AccountSettingsMonitoredInterval = s.accountSettingsMonitoredInterval,
                    AccountSettingsNoToken = s.accountSettingsNoToken,
                    AccountSettingsPassword = s.accountSettingsPassword,
                    AccountSettingsToken = s.accountSettingsToken,
                    AccountSettingsUserContext = s.accountSettingsUserContext,
                    AccountSettingsNotChecked = s.accountSettingsNotChecked,
                    AccountId = s.accountId,
                    SecurityUserId = s.securityUserId,
                    AccountSettingsCustom = s.accountSettingsCustom
                }).SingleOrDefault();
            }
        }

        public void AddAccountSettings(int accountId, AccountSettings accountSettings, int? securityUserId = null)
        {
            using (var context = CreateDbContext())
            {
                var entity = new dorvaRel.ORM.AccountSettings();
                entity.accountId = accountId;
                entity.securityUserId = securityUserId;
                entity.accountSettingsAutoDownloadTransactions = accountSettings.AccountSettingsAutoDownloadTransactions;
                // Only on insert are null login and password stored as empty strings;
                // UpdateAccountSettings copies them exactly as given.
                entity.accountSettingsLogin = accountSettings.AccountSettingsLogin ?? "";
                entity.accountSettingsMonitored = accountSettings.AccountSettingsMonitored;
                entity.accountSettingsMonitoredInterval = accountSettings.AccountSettingsMonitoredInterval;
                entity.accountSettingsNoToken = accountSettings.AccountSettingsNoToken;
                entity.accountSettingsPassword = accountSettings.AccountSettingsPassword ?? "";
                entity.accountSettingsToken = accountSettings.AccountSettingsToken;
                entity.accountSettingsUserContext = accountSettings.AccountSettingsUserContext;
                entity.accountSettingsNotChecked = accountSettings.AccountSettingsNotChecked;
                entity.accountSettingsCustom = accountSettings.AccountSettingsCustom;
                context.AccountSettings.Add(entity);
                context.SaveChanges();
                // The generated settings id is written back so the caller can later pass this
                // object to UpdateAccountSettings.
                accountSettings.AccountSettingsId = entity.accountSettingsId;
            }
        }

        public void UpdateAccountSettings(AccountSettings accountSettings)
        {
            using (var context = CreateDbContext())
            {
                // Settings are found by their own id, not by account and user, so the model must
                // come from GetAccountSettingsByAccountId or AddAccountSettings. Single throws if
                // the id is absent.
                var entity = context.AccountSettings.Where(w => w.accountSettingsId == accountSettings.AccountSettingsId).Single();
                entity.accountSettingsAutoDownloadTransactions = accountSettings.AccountSettingsAutoDownloadTransactions;
                entity.accountSettingsLogin = accountSettings.AccountSettingsLogin;
                entity.accountSettingsMonitored = accountSettings.AccountSettingsMonitored;
                entity.accountSettingsMonitoredInterval = accountSettings.AccountSettingsMonitoredInterval;
                entity.accountSettingsNoToken = accountSettings.AccountSettingsNoToken;
                entity.accountSettingsPassword = accountSettings.AccountSettingsPassword;
                entity.accountSettingsToken = accountSettings.AccountSettingsToken;
                entity.accountSettingsUserContext = accountSettings.AccountSettingsUserContext;
                entity.accountSettingsNotChecked = accountSettings.AccountSettingsNotChecked;
                entity.accountSettingsCustom = accountSettings.AccountSettingsCustom;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Updates the stored token on every account of one provider whose settings for the given
        /// user, or the shared settings when the user is null, use the given login. It returns the
        /// entities of the accounts it changed.
        /// </summary>
        public List<dorvaRel.ORM.Account> UpdateTokenForAllRelatedAccounts(int accountProviderId, int? securityUserId, string login, string oldEncryptedTokenValue, string newEncryptedTokenValue)
        {
            var accs = new List<dorvaRel.ORM.Account>();
            using (var context = CreateDbContext())
            {
                // All accounts of the provider are loaded into memory; this outer context is used
                // only for that list.
                var accountProviderAccounts = context.Account.Where(w => w.accountProviderId == accountProviderId).ToList();
                foreach (var item in accountProviderAccounts)
                {
                    // Each lookup and each save opens its own context, so every matching account
                    // is committed on its own. If a later one throws, the earlier changes remain
                    // saved.
                    var accSettings = GetAccountSettingsByAccountId(item.accountId, securityUserId);
                    // The login is compared in memory with ordinary string equality. For example,
                    // provider 3 has accounts 10 and 11, and only account 10 has login "abc":
                    // calling with "abc" updates and returns account 10 only.
                    if (accSettings != null && accSettings.AccountSettingsLogin == login)
                    {
                        accSettings.AccountSettingsToken = newEncryptedTokenValue;
                        UpdateAccountSettings(accSettings);
                        accs.Add(item);
                    }
                }
            }
            // The returned entities come from a context that has already been disposed, so they
            // are no longer tracked.
            return accs;
        }

        public void UpdateAccountBalance(int accountId, decimal balance)
        {
            using (var context = CreateDbContext())
            {
                var entity = context.Account.Where(w => w.accountId == accountId).Single();
                // This overload sets balance and available funds to the same value and leaves the
                // previous-value columns unchanged.
                entity.accountBalance = balance;
                entity.accountAvailableFunds = balance;
                entity.modifiedOn = DateTime.Now;
                context.SaveChanges();
            }
        }

        public void UpdateAccountBalance(Account account)
        {
            using (var context = CreateDbContext())
            {
                var entity = context.Account.Where(w => w.accountId == account.AccountId).Single();
                // The previous values are taken from the row before it is overwritten. For
                // example, a stored balance of 100 with a new balance of 150 leaves a previous
                // balance of 100 and a balance of 150. Of the model, only the two amounts and
                // AccountId are read.
                entity.accountPrevAvailableFunds = entity.accountAvailableFunds;
                entity.accountPrevBalance = entity.accountBalance;
                entity.accountAvailableFunds = account.AccountAvailableFunds;
                entity.accountBalance = account.AccountBalance;
                entity.modifiedOn = DateTime.Now;
                context.SaveChanges();
            }
        }

        #endregion

        #region SecurityUser

        public SecurityUserAccount GetSecurityUserAccountById(int id)
        {
            using (var context = CreateDbContext())
            {
                // The id parameter is matched against accountId, so the result is the link for
                // that account. SingleOrDefault throws if the account is linked to more than one
                // user.
                return context.SecurityUserAccount.Where(w => w.accountId == id).Select(s => new SecurityUserAccount
                {
                    AccountId = s.accountId,
                    SecurityUserAccountId = s.securityUserAccountId,
                    SecurityUserId = s.securityUserId
                }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Links a user to an account and returns the saved link with its generated id.
        /// </summary>
        public SecurityUserAccount AddSecurityUserAccount(SecurityUserAccount securityUserAccount)
        {
            // The entity is created outside the using block so that its generated key, filled in
            // by SaveChanges, can still be read after the context is disposed.
            var securityUserAcc = new dorvaRel.ORM.SecurityUserAccount();

            using (var context = CreateDbContext())
            {
                securityUserAcc.accountId = securityUserAccount.AccountId;
                securityUserAcc.securityUserId = securityUserAccount.SecurityUserId;
                context.SecurityUserAccount.Add(securityUserAcc);
                context.SaveChanges();
            }

            // The returned model is a new object built from the saved entity; the argument itself
            // is not updated.
            return new SecurityUserAccount
            {
                AccountId = securityUserAcc.accountId,
                SecurityUserAccountId = securityUserAcc.securityUserAccountId,
                SecurityUserId = securityUserAcc.securityUserId
            };
        }

        public void DeleteSecurityUserAccount(int securityUserAccountId)
        {
            using (var context = CreateDbContext())
            {
                var securityUserAcc = context.SecurityUserAccount.Where(w => w.securityUserAccountId == securityUserAccountId).SingleOrDefault();
                if (securityUserAcc != null)
                {
                    context.SecurityUserAccount.Remove(securityUserAcc);
                    context.SaveChanges();
                }
            }
        }

		#endregion SecurityUser
		public List<AccountGroup> GetAccountGroupList()
        {
            using (var context = CreateDbContext())
            {
                // Groups are sorted by name before projection, so callers receive them in that
                // order.
                return context.AccountGroup.OrderBy(o => o.accountGroupName).Select(s => new AccountGroup()
                {
                    AccountGroupId = s.accountGroupId,
                    AccountGroupName = s.accountGroupName
                }).ToList();
            }
        }

        public void AddAccountGroup(AccountGroup ag)
        {
            using (var context = CreateDbContext())
            {
                var entity = new dorvaRel.ORM.AccountGroup();
                // Only the name is stored, and the generated group id is not copied back to ag.
                entity.accountGroupName = ag.AccountGroupName;
                context.AccountGroup.Add(entity);
                context.SaveChanges();
            }
        }

        public List<AccountProvider> GetAccountProviderList()
        {
            using (var context = CreateDbContext())
            {
                return context.AccountProvider.OrderBy(o => o.accountProviderName).Select(s => new AccountProvider()
                {
                    AccountProviderId = s.accountProviderId,
                    AccountProviderName = s.accountProviderName
                }).ToList();
            }
        }

        public bool IsAccountNumberInArchive(int accountProvider, string accountNumber)
        {
            using (var context = CreateDbContext())
            {
                // Only closed accounts are checked, so an open account with the same provider and
                // number gives false.
                return context.Account.Where(w => w.accountIsClosed && w.accountProviderId == accountProvider && w.accountNumber == accountNumber).Any();
            }
        }

        public bool IsAccountNumberUnique(int accountId, int accountProvider, string accountNumber)
        {
            using (var context = CreateDbContext())
            {
                // The account being edited is excluded, so its own number does not count against
                // it; a new account should pass an id that no row has. Closed accounts are
                // included, so a number held by an archived account is not unique.
                return !context.Account.Where(w => w.accountId != accountId && w.accountProviderId == accountProvider && w.accountNumber == accountNumber).Any();
            }
        }

        public List<AccountCurrency> GetAccountCurrencyList()
        {
            using (var context = CreateDbContext())
            {
                // The codes come from this literal list and not from the database; a new currency
                // is added by editing it.
                return new List<AccountCurrency>()
                {
                    new AccountCurrency(){CurrencyCode = "AED"},
                    new AccountCurrency(){CurrencyCode = "AUD"},
                    new AccountCurrency(){CurrencyCode = "BGN"},
                    new AccountCurrency(){CurrencyCode = "BNB"},
                    new AccountCurrency(){CurrencyCode = "BRL"},
                    new AccountCurrency(){CurrencyCode = "BTC"},
                    new AccountCurrency(){CurrencyCode = "CAD"},
                    new AccountCurrency(){CurrencyCode = "CLP"},
                    new AccountCurrency(){CurrencyCode = "CZK"},
                    new AccountCurrency(){CurrencyCode = "CHF"},
                    new AccountCurrency(){CurrencyCode = "CNY"},
                    new AccountCurrency(){CurrencyCode = "DKK"},
                    new AccountCurrency(){CurrencyCode = "ETH"},
                    new AccountCurrency(){CurrencyCode = "EUR"},
                    new AccountCurrency(){CurrencyCode = "GBP"},
                    new AccountCurrency(){CurrencyCode = "HKD"},
                    new AccountCurrency(){CurrencyCode = "HRK"},
                    new AccountCurrency(){CurrencyCode = "HUF"},
                    new AccountCurrency(){CurrencyCode = "IDR"},
                    new AccountCurrency(){CurrencyCode = "INR"},
                    new AccountCurrency(){CurrencyCode = "ILS"},
                    new AccountCurrency(){CurrencyCode = "ISK"},
                    new AccountCurrency(){CurrencyCode = "JPY"},
                    new AccountCurrency(){CurrencyCode = "KRW"},
                    new AccountCurrency(){CurrencyCode = "KZT"},
                    new AccountCurrency(){CurrencyCode = "MXN"},
                    new AccountCurrency(){CurrencyCode = "MYR"},
                    new AccountCurrency(){CurrencyCode = "NOK"},
                    new AccountCurrency(){CurrencyCode = "NZD"},
                    new AccountCurrency(){CurrencyCode = "PHP"},
                    new AccountCurrency(){CurrencyCode = "PLN"},
                    new AccountCurrency(){CurrencyCode = "RON"},
                    new AccountCurrency(){CurrencyCode = "RUB"},
                    new AccountCurrency(){CurrencyCode = "SAR"},
                    new AccountCurrency(){CurrencyCode = "SEK"},
                    new AccountCurrency(){CurrencyCode = "SGD"},
                    new AccountCurrency(){CurrencyCode = "SOL"},
                    new AccountCurrency(){CurrencyCode = "THB"},
                    new AccountCurrency(){CurrencyCode = "TRX"},
                    new AccountCurrency(){CurrencyCode = "TRY"},
                    new AccountCurrency(){CurrencyCode = "UAH"},
                    new AccountCurrency(){CurrencyCode = "USC"},
                    new AccountCurrency(){CurrencyCode = "USD"},
                    new AccountCurrency(){CurrencyCode = "UST"},
                    new AccountCurrency(){CurrencyCode = "XDR"},
                    new AccountCurrency(){CurrencyCode = "ZAR"}
                };
            }
        }
    

        /// <summary>
        /// Niezamknięte rachunki z grupą i znacznikiem monitorowania. Przy indywidualnych ustawieniach tylko rachunki
        /// przypisane użytkownikowi (SecurityUserAccount) i jego ustawienia, w przeciwnym razie wszystkie z ustawieniami wspólnymi.
        /// </summary>
        public List<AccountList> GetAccountsList(int securityUserId, bool individualSettings)
        {
            // A null userId selects the shared settings rows in the projection below.
            int? userId = individualSettings ? securityUserId : (int?)null;
            using (var context = CreateDbContext())
            {
                return context.Account
                    .Where(w => !w.accountIsClosed && (!individualSettings || context.SecurityUserAccount.Any(a => a.accountId == w.accountId && a.securityUserId == securityUserId)))
                    .OrderBy(o => o.accountName)
                    .Select(s => new AccountList
                    {
                        IsBankInstitution = s.accountProviderId.HasValue ? 1 : 0,
                        AccountId = s.accountId,
                        AccountName = s.accountName,
                        AccountNumber = s.accountNumber,
                        AccountProviderId = s.accountProviderId,
                        AccountGroupId = s.accountGroupId,
                        AccountBalance = s.accountBalance,
                        AccountAvailableFunds = s.accountAvailableFunds,
                        AccountPrevBalance = s.accountPrevBalance,
                        AccountPrevAvailableFunds = s.accountPrevAvailableFunds,
                        AccountCurrency = s.accountCurrency,
                        AccountGroupName = s.AccountGroup.accountGroupName,
                        AccountSettingsMonitored = s.AccountSettings.Where(w => (userId.HasValue && w.securityUserId == userId.Value) || (!userId.HasValue && w.securityUserId == null)).Select(x => (bool?)x.accountSettingsMonitored).FirstOrDefault()
                    }).ToList();
            }
        }

        /// <summary>
        /// Rachunek z jego ustawieniami dla użytkownika (null - ustawienia wspólne); null, gdy brak rachunku.
        /// </summary>
        public AccountWithSettings GetAccountWithSettingsById(int accountId, int? securityUserId)
        {
            // The account and its settings are read by two separate calls, each with its own
            // context, so they are not one consistent snapshot.
            var a = GetAccountById(accountId);
            if (a == null) return null;
            return new AccountWithSettings
            {
                AccountAvailableFunds = a.AccountAvailableFunds,
                AccountBalance = a.AccountBalance,
                AccountCurrency = a.AccountCurrency,
                AccountGroupId = a.AccountGroupId,
                AccountId = a.AccountId,
                AccountName = a.AccountName,
                AccountNumber = a.AccountNumber,
                AccountPrevAvailableFunds = a.AccountPrevAvailableFunds,
                AccountPrevBalance = a.AccountPrevBalance,
                AccountProviderId = a.AccountProviderId,
                CreatedOn = a.CreatedOn,
                ModifiedOn = a.ModifiedOn,
                TimeStamp = a.TimeStamp,
                AccountSettings = GetAccountSettingsByAccountId(accountId, securityUserId) ?? new AccountSettings()
            };
        }
}
}
