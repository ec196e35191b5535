/*
 * Keeps the in-memory list of bank accounts in step with the repository and gives lookups over it.
 * ReloadAccounts asks the repository for the current user's accounts: new ids go through
 * AddAccount, and known ones are refreshed in place. AddAccount builds a plain or managed account
 * and gives a managed one a session manager from the pooler. Creation and removal raise
 * AccountCreated and AccountDeleted. A lazily filled catalogue keeps one session state object per
 * account id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorvaRel.SessionManager.Interfaces;
using System.Windows.Forms;
using dorvaRel.SessionManager;
using IAccount;
using INotify;
using dorvaRel.ORM;
using dorvaRel.Configuration;

namespace dorvaRel
{
    using dorvaRel.Classes;
    public class AccountsManager
    {
        public delegate void AccountOperationEH(object o, AccountOperationEA ea);
        public class AccountOperationEA : EventArgs
        {
            private readonly Account _account;

            public AccountOperationEA(Account a)
            {
                _account = a;
            }

            public Account Account { get { return _account; } }
        }

        public delegate void AccountManagerSMEventsAttacher(ISessionManagerAccounts sm);
        /// <summary>
        /// Called by AddAccount with a newly obtained session manager when the pooler did not
        /// report it through pullManaged; it must be assigned before such an account is added.
        /// </summary>
        public AccountManagerSMEventsAttacher AccountManagerSMEventsDefaultHandler = null;

        private bool filterAllAccounts;
        private Dictionary<int, SessionManagerStateInfoAccounts> _sessionManagerStateInfoAccountCatalogue = new Dictionary<int, SessionManagerStateInfoAccounts>();

        public AccountsManager()
        {
            this.Accounts = new List<Account>();
            this.UpdatedAccounts = new List<Account>();
        }

        public event AccountOperationEH AccountCreated;

        protected void OnAccountCreated(AccountOperationEA ea)
        {
            AccountCreated?.Invoke(this, ea);
        }

        public event AccountOperationEH AccountDeleted;

        protected void OnAccountDeleted(AccountOperationEA ea)
        {
            AccountDeleted?.Invoke(this, ea);
        }

        // holded accounts
        public List<Account> Accounts { get; private set; }

        public List<Account> UpdatedAccounts { get; private set; }

        public Account SelectedAccount { get; set; }

        public bool FilterAllAccounts
        {
            get { return filterAllAccounts; }
            set { filterAllAccounts = value; }
        }

        /// <summary>
        /// Refreshes the accounts, then shows a welcome alert if the app's shared AccountsManager
        /// still holds no accounts.
        /// </summary>
        public void LoadAccounts()
        {
            ReloadAccounts();

            if(dorvaRelApp.AccountsManager.Accounts.Count == 0)
            {
                ErrorSink.Instance.ShowAlert("Witam w programie emSzmal 3.\r\nAby rozpocząć pracę dodaj rachunek bankowy.", "");
            }


        }

        /// <summary>
        /// Only adds or refreshes: an account that is in Accounts but missing from the fetched list
        /// stays in memory.
        /// </summary>
        public void ReloadAccounts()
        {
            bool individualSettings = ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings;
            // The list depends on the logged-in security user and on the global
            // individual-accounts-settings switch.
            var accounts = ORM.dorvaRelRepository.Instance.AccountRep.GetAccountsList(ORM.dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, individualSettings);
            foreach (var acc in accounts)
            {
                var account = GetAccountById(acc.AccountId);
                if (account == null)
                {
                    // A new id goes through AddAccount, so AccountCreated fires and a session
                    // manager may be attached before its plugins load.
                    account = dorvaRelApp.AccountsManager.AddAccount(acc.AccountId, acc.AccountProviderId);
                    AccountEx.LoadAccountPlugins(account);
                }
                else
                {
                    // A known account keeps its object, so references held elsewhere stay valid,
                    // and only its data is reloaded by key.
                    AccountEx.LoadByKey(account, acc.AccountId);
                }
            }
        }

        public void ReloadAccount(int accountId)
        {
            AccountEx.LoadByKey(GetAccountById(accountId), accountId);
        }

        public Account AddAccount(int accountId, int? accountProviderId)
        {

            // Outside debug mode the clock is checked: with APP_REL_DATE on day D, any time before
            // D minus three days throws and no account is created.
            if (!dorvaRel.dorvaRelApp.IsDebugMode)
            {
                if (DateTime.Now < dorvaRelApp.APP_REL_DATE.AddDays(-3))
                {
                    throw new Exception("Ustaw poprawną datę w systemie operacyjnym.");
                }
            }

            Account acc = null;
            // A provider id that is null, or 1 (no online banking), means a plain account. Any other
            // id, the test service 0 included, is a managed account that needs a session manager.
            if (accountProviderId == null || accountProviderId.Value == 1)
            {
                acc = new Account();
            }
            else
            {
                acc = new AccountManaged();
            }

            // Loading by key comes first, because the settings read below (custom settings, login,
            // password, user context) come from this load.
            AccountEx.LoadByKey(acc, accountId);
            this.Accounts.Add(acc);

            if (acc is AccountManaged)
            {
                var ac = acc as AccountManaged;
                // Stores the account's custom provider settings under its id as text, so account
                // 42 gets key "42"; null is stored as an empty string.
                SessionManagerConfigurationService.AccountsProviderSettings[ac.AccountId.ToString()] = ac.AccountSettings.AccountSettingsCustom ?? "";

                bool pooling = ConfigurationManager.Instance.MonitorSettings.SessionManagerPoolingEnabled;
                bool switching = ConfigurationManager.Instance.MonitorSettings.SessionManagerContextSwitchingEnabled;
                bool pullManaged = false;

                ISessionManagerAccounts sm;
                // The pooling and context-switching monitor settings decide whether the pooler may
                // share or switch a session manager. If it returns null, the account is still
                // created, with no session manager.
                if ((sm = SessionManagerPooler.Instance.GetSessionManager(accountProviderId.Value, pooling, switching, acc.AccountSettings.AccountSettingsLogin, acc.AccountSettings.AccountSettingsPassword, acc.AccountSettings.AccountSettingsUserContext, out pullManaged)) != null)
                {
                    sm.SelfManaged = true;
                    ac.SessionManager = sm;
                    ac.InitTransactionDownloader();

                    if (!pullManaged)
                    {
                        AccountManagerSMEventsDefaultHandler(sm);
                    }
                }
            }

            // Raised only after the account is loaded, listed and given its session manager, so
            // handlers see it complete.
            OnAccountCreated(new AccountOperationEA(acc));
            return acc;
        }


        public void DeleteAccount(Account a)
        {
            // The account leaves the list and AccountDeleted fires before the repository call, so
            // if that call throws, the account is already gone from memory.
            this.Accounts.Remove(a);
            OnAccountDeleted(new AccountOperationEA(a));
            dorvaRel.ORM.dorvaRelRepository.Instance.AccountRep.DeleteAccountById(a.AccountId);

        }

        /// <summary>
        /// Same order as DeleteAccount, but the repository closes the account by id instead of
        /// deleting it. Handlers get AccountDeleted in both cases.
        /// </summary>
        public void CloseAccount(Account a)
        {
            this.Accounts.Remove(a);
            OnAccountDeleted(new AccountOperationEA(a));
            dorvaRel.ORM.dorvaRelRepository.Instance.AccountRep.CloseAccountById(a.AccountId);

        }


        public dorvaRel.Classes.Account GetAccountById(int accountId)
        {
            // Returns null when no account has the id, and SingleOrDefault throws if two listed
            // accounts share it.
            return this.Accounts.Where(w => w.AccountId == accountId).SingleOrDefault();
        }
        
        public List<dorvaRel.Classes.Account> GetAccountSByIds(int[] accountIds)
        {
            // Results follow the order of Accounts, not of accountIds, and a repeated id does not
            // repeat an account.
            return this.Accounts.Where(w => accountIds.Contains(w.AccountId)).ToList();
        }

        public dorvaRel.Classes.Account GetAccountByNumberAndProvider(IAccount.IAccount account)
        {
            // Matches on bank institution and account number together. More than one match throws.
            return this.Accounts.Where(w => w.BankInstitution == account.BankInstitution && w.AccountNumber == account.AccountNumber).SingleOrDefault();
        }

        /// <summary>
        /// Compares session managers by reference. With an account given, the account number must
        /// also match; with null, the first managed account on that session manager in list order
        /// is returned. Plain accounts are skipped, and null means no match.
        /// </summary>
        public AccountManaged GetAccountManagedForSessionManager(ISessionManager sm, IAccount.IAccount account)
        {
            foreach (var acc in this.Accounts)
            {
                var managed = acc as AccountManaged;
                if (managed == null)
                {
                    continue;
                }

                if (account != null)
                {
                    if (object.ReferenceEquals(managed.SessionManager, sm) && managed.AccountNumber == account.AccountNumber)
                    {
                        return managed;
                    }
                }
                else if (object.ReferenceEquals(managed.SessionManager, sm))
                {
                    return managed;
                }
            }
            return null;
        }

        public bool AreAccountsPluginsReady()
        {
            // Scans every notify of every account without stopping early. With no accounts or
            // notifies the result stays true.
            bool ready = true;
            foreach (var acc in this.Accounts)
            {
                foreach (INotify.INotify notify in acc.AppliedNotifies)
                {
                    // Only enabled notifies that are both INotify4 and NotifyBase4 are checked.
                    // One of them whose IsWorkDone returns false makes the whole result false.
                    if (notify.IsEnabled && notify is INotify.INotify4 && notify is INotify.NotifyBase4 && !(notify as INotify.NotifyBase4).IsWorkDone())
                    {
                        ready = false;
                    }
                }
            }
            return ready;
        }

        /// <summary>
        /// Returns the same state object for an id on every call, creating it on first request.
        /// Entries are never removed anywhere in this class.
        /// </summary>
        public SessionManagerStateInfoAccounts GetStateInfoByAccountId(int accountId)
        {
            if (!_sessionManagerStateInfoAccountCatalogue.ContainsKey(accountId))
            {
                _sessionManagerStateInfoAccountCatalogue.Add(accountId, new SessionManagerStateInfoAccounts());
            }
            return _sessionManagerStateInfoAccountCatalogue[accountId];
        }
    }
}
