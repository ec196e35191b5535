using System;
using dorvaRel.Classes;
using dorvaRel.SessionManager.Events.Classes;
using dorvaRel.SessionManager.Interfaces;

namespace dorvaRel
{
    /// <summary>
    /// Pobiera historię operacji rachunku przez jego menedżera sesji; okno, które go tworzy, podpina
    /// się pod zdarzenia menedżera.
    /// </summary>
    public class TransactionDownloader : SessionManagerBaseConsumer
    {
        protected ISessionManagerAccounts _smAccounts;

        public TransactionDownloader(AccountManaged am, ISessionManagerAccounts sm) : base(am, sm)
        {
            _smAccounts = sm;
        }

        /// <summary>
        /// Podpina obsługę logowania, kodów i błędów oraz zdarzenia rachunków wskazane przez okno.
        /// </summary>
        public void AttachISMAccountsEvents(AccountsManager.AccountManagerSMEventsAttacher attacher)
        {
            AttachISMEvents();
            attacher(_smAccounts);
        }

        public void DetachISMAccountsEvents(AccountsManager.AccountManagerSMEventsAttacher detacher)
        {
            DetachISMEvents();
            detacher(_smAccounts);
        }

        /// <summary>
        /// Przekazuje menedżerowi zapisane dane logowania rachunku i zleca pobranie historii z okresu.
        /// </summary>
        public void DownloadTransactions(DateTime dateFrom, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            if (_am.AccountSettings != null)
            {
                var authData = new AuthenticationData();
                authData.UserLogin = _am.AccountSettings.AccountSettingsLogin;
                authData.UserPassword = string.IsNullOrEmpty(_am.AccountSettings.AccountSettingsPassword) ? "" : dorvaRelApp.Encrypter.Decrypt(_am.AccountSettings.AccountSettingsPassword);
                authData.Token = string.IsNullOrEmpty(_am.AccountSettings.AccountSettingsToken) ? "" : dorvaRelApp.Encrypter.Decrypt(_am.AccountSettings.AccountSettingsToken);
                authData.NoToken = _am.AccountSettings.AccountSettingsNoToken ?? false;
                authData.UserContext = _am.AccountSettings.AccountSettingsUserContext;
                _smAccounts.SetAccountAuthorizationData(_am, authData, true);
            }
            _smAccounts.GetAccountHistoryAsync(_am, dateFrom, dateTo, latestTransaction);
        }
    }
}
