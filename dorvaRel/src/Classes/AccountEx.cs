/*
 * Extension methods that fill an Account from its stored record, build the text of a
 * balance-change alert and create its notification plugins from serialized configuration. Each
 * plugin that deserializes, implements INotify and holds its license gets event handlers, is
 * initialised with the account and an SMTP client, and joins AppliedNotifies. Plugin exceptions
 * and toast requests raised on any thread are passed to the main form's UI thread with
 * BeginInvoke, and the exception handler finds the owning account by searching every account's
 * plugin list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using INotify;
using INotify.Events;

// ReSharper disable once CheckNamespace
namespace dorvaRel.Classes
{
    public static class AccountEx
    {
        public static void LoadByKey(this Account a, int accountId)
        {
            // Settings are read per logged security user only when individual account settings are
            // enabled; otherwise a null user id is passed.
            int? securityUserId = null;
            if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings) securityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
            ORM.Models.MojeRachunki.AccountWithSettings accountWithSettings = dorvaRelRepository.Instance.AccountRep.GetAccountWithSettingsById(accountId, securityUserId);
            // When no record is found, the account is left untouched and no error is raised.
            if (null != accountWithSettings)
            {
                a.AccountAvailableFunds = accountWithSettings.AccountAvailableFunds;
                a.AccountBalance = accountWithSettings.AccountBalance;
                a.AccountCurrency = accountWithSettings.AccountCurrency;
                a.AccountGroupId = accountWithSettings.AccountGroupId;
                a.AccountId = accountWithSettings.AccountId;
                a.AccountName = accountWithSettings.AccountName;
                a.AccountNumber = accountWithSettings.AccountNumber;
                a.AccountPrevAvailableFunds = accountWithSettings.AccountPrevAvailableFunds;
                a.AccountPrevBalance = accountWithSettings.AccountPrevBalance;
                a.AccountProviderId = accountWithSettings.AccountProviderId;
                a.CreatedOn = accountWithSettings.CreatedOn;
                a.ModifiedOn = accountWithSettings.ModifiedOn;
                a.TimeStamp = accountWithSettings.TimeStamp;

                a.AccountSettings = accountWithSettings.AccountSettings;
            }
        }

        public static string GetAccountUpdateAlertInfo(this Account a, bool withSaldo)
        {
            string txt = "Zmiana stanu rachunku: " + a.AccountName;
            if (withSaldo)
            {
                // Amounts use the 0.00 format with the current culture's separator, so 1234.5
                // becomes 1234.50 or 1234,50.
                txt += "\r\nSaldo: " + a.AccountBalance.ToString("0.00") +
                       "\r\nDostępne środki: " + a.AccountAvailableFunds.ToString("0.00") +
                       "\r\nOstatnie saldo: " + a.AccountPrevBalance.ToString("0.00") +
                       "\r\nOstanie dostępne środki: " + a.AccountPrevAvailableFunds.ToString("0.00") + "\r\n";
            }
            return txt;
        }

        public static void LoadAccountPlugins(this Account a)
        {
            foreach (ORM.Models.MojeRachunki.AccountPlugin ap in dorvaRelRepository.Instance.AccountRep.GetAccountPluginsList(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, a.AccountId))
            {
                object obj = null;
                // A deserialization failure is rethrown with the plugin type, its id and only the
                // original message, and it stops loading the remaining plugins of this account.
                try { obj = ORM.Utils.ObjectSerializer.Instance.GetObjectInstance(ap.AccountPluginType, ap.AccountPluginData); }
                catch (Exception ex) { throw new Exception(string.Format("Wystąpił problem z odczytem konfiguracji pluginu: {0} ({1}).\r\nSzczegóły błędu:\r\n{2}", ap.AccountPluginType, ap.AccountPluginId, ex.Message)); }

                // A null instance is skipped without any alert.
                if (null != obj)
                {
                    INotify.INotify item = obj as INotify.INotify;
                    if (null != item)
                    {
                        // An empty RequiredLicense means the plugin needs no license.
                        if (item.RequiredLicense == "" || ConfigurationManager.Instance.LicenseSettings.HasRequiredLicense(item.RequiredLicense))
                        {
                            // Handlers are attached before Init, so exceptions and toasts raised
                            // during initialisation already reach the UI.
                            AttachNotifiesEvents(item);
                            item.Init(a, ConfigurationManager.Instance.SmtpSettings.GetSmtpClientWithFakeDomain());
                            a.AppliedNotifies.Add(item);

                            //ustawienie certyfikatu podstawowego gwarantującego użycie niezmienionego oryginalnego pluginu przez licencję
                            INotify.INotify2 item2 = item as INotify.INotify2;
                            if (null != item2)
                                item2.Certificate = INotify.CodeProtection.SECRET_KEY + "plugin";
                        }
                        else { ErrorSink.Instance.ShowAlert("Błąd podczas ładowania pluginów - brak licencji na plugin: " + item.GateName, "", ssStartOption: false); }
                    } else {  ErrorSink.Instance.ShowAlert("Błąd podczas ładowania pluginów - znaleziono niekompatybilny plugin: " + ap.AccountPluginType, "", ssStartOption: false); }
                }
            }
        }

        public static void AttachNotifiesEvents(INotify.INotify notify)
        {
            notify.ExceptionOccurred += notify_ExceptionOccurred;
            notify.PostToastNotification += notify_PostToastNotification;
        }

        static void notify_ExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        {
            // If the main form is missing or has no window handle yet, the event is dropped;
            // BeginInvoke returns at once, so the plugin's thread never waits for the UI.
            if (null != dorvaRelApp.MainForm && dorvaRelApp.MainForm.IsHandleCreated)
                dorvaRelApp.MainForm.BeginInvoke(new ExceptionOccurredEventHandler(notify_PerformExceptionOccurred), sender, e);
        }

        private static void notify_PerformExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        {
            INotify.INotify n = (INotify.INotify)sender;
            // Single throws unless exactly one loaded account holds this plugin instance, so each
            // instance must belong to one account.
            Account a = dorvaRelApp.AccountsManager.Accounts.Where(x => x.AppliedNotifies.Contains(n)).Single();
            string txt = "Plugin '" + n.GateName + "' dla konta '" + a.AccountFullName + "'.";

            Exception ex = e.Exception;
            // An event without an exception shows nothing.
            if (null != ex)
                ErrorSink.Instance.CatchAndDisplayError(ex, txt, false);
        }

        static void notify_PostToastNotification(object sender, PostToastNotificationEventArgs e)
        {
            if (null != dorvaRelApp.MainForm && dorvaRelApp.MainForm.IsHandleCreated)
                dorvaRelApp.MainForm.BeginInvoke(new PostToastNotificationEventHandler(notify_PerformPostToastNotification), sender, e);
        }

        private static void notify_PerformPostToastNotification(object sender, PostToastNotificationEventArgs e)
        {
            ErrorSink.Instance.ShowAlert(e.Message, e.Title, ssStartOption: false);
        }
    }
}
