using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dorvaRel.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Net;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraEditors.Controls;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet;
using System.Threading;
using CefSharp;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;
using IAccount;
using dorvaRel.SessionManager.Events.Classes;
using dorvaRel.Configuration;
using dorvaRel.UI;
using dorvaRel.UI.Ogolne;
using dorvaRel.Configuration.Settings;
using dorvaRel.SessionManager.Providers;

namespace dorvaRel
{
    public partial class XtraFormMain : MyXtraForm
    {
        

        private void SetLicenseLimitedAndBetaFeatures()
        {
            LicenseSettings lS = ConfigurationManager.Instance.LicenseSettings;
            
            // Extra features need a registered, unexpired licence whose ID is not the demo one.
            // CEF trusted-device option also requires CEF mode.
            if (lS.IsRegisteredVersion && lS.LicenseValidToDaysLeft > 0 && !lS.LicenseID.Contains("demo@vendor.example"))
            {
                barButtonItemTrustedDeviceEdge.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                if (AppConfiguration.IsCEFMode)
                {
                    barButtonItemTrustedDeviceCEF.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }
        }

        private void LoadPluginAssembles()
        {
            string appPath = dorvaRelApp.GetAppPath();
            // Every DLL matching Notify*.dll in the application folder is loaded into the process
            // at startup.
            string[] plugines = Directory.GetFiles(appPath, "Notify*.dll");
            foreach (string plugin in plugines)
            {
                System.Reflection.Assembly.LoadFile(plugin);
            }
        }

        private void LoadAndBindAccounts()
        {
            dorvaRelApp.AccountsManager.LoadAccounts();
            BindAccountsToAccountContext();
            // With exactly one account it is selected automatically. With zero or several, the
            // selection stays as it was.
            if (dorvaRelApp.AccountsManager.Accounts.Count == 1)
            {
                barEditItemSelectedAccount.EditValue = dorvaRelApp.AccountsManager.Accounts[0].AccountId;
            }
        }

        private void BindAccountsToAccountContext()
        {
            var uiAccData = dorvaRelApp.AccountsManager.Accounts.Select(
                 s => new ORM.Models.MojeRachunki.AccountSelectable
                 {
                     AccountId = s.AccountId,
                     AccountName = s.AccountName,
                     AccountNumber = s.AccountNumber
                 }
                ).ToList();
            accountsManagerBindingSource.DataSource = uiAccData;
        }

        private void ValidateLicensePolicy()
        {
            LicenseSettings lS = ConfigurationManager.Instance.LicenseSettings;
            // An empty licence ID is not reported as a format error, since that is the
            // unregistered state.
            if (!string.IsNullOrEmpty(lS.LicenseID) && !LicenseKeyHelper.IsLicenseIDFormatFine(lS.LicenseID))
            {
                ErrorSink.Instance.ShowInformation("Program wykrył błędny format Twojego identyfikatora licencji." + Environment.NewLine + "Sprawdź wprowadzone dane licencji - użyj przycisku \"Wklej licencję ze schowka\".");
            }
            
            // These checks may unregister the licence, so they must run before the
            // IsRegisteredVersion tests below, which then see the downgraded state.
            if (lS.IsRegisteredVersion && !lS.IsVersionForKeyDate(lS.LicenseID, dorvaRelApp.APP_REL_DATE))
            {
                lS.SetUnRegistered();
                ErrorSink.Instance.ShowInformation("Twoja licencja nie pozwala na korzystanie z tej wersji programu." + Environment.NewLine + "Zakup aktualizację programu lub wróć do starszej wersji aplikacji (i przywróć bazę danych z kopii zapasowej).");
            }
            if (!LicenseKeyHelper.IsVersionForISessionManager(Assembly.GetExecutingAssembly(), typeof(ISessionManager)))
            {
                lS.SetUnRegistered();
                ErrorSink.Instance.ShowInformation("Wykryto niezgodność aplikacji głównej z modułem zależnym." + Environment.NewLine + "Pobierz oficjalną wersję aplikacji.");
            }

            if (!lS.IsRegisteredVersion)
            {
                if (lS.IsDemoKeyExpired)
                {
                    ErrorSink.Instance.ShowInformation("Twój 14-dniowy okres testowy dobiegł końca." + Environment.NewLine + "Podstawowe funkcje programu zostały wyłączone." + Environment.NewLine + "Zakup licencję na program.");
                }
                else
                {
                    if (lS.IsTrialVersionExpired)
                    {
                        ErrorSink.Instance.ShowInformation("Ta wersja aplikacji straciła już swoją ważność." + Environment.NewLine + "Podstawowe funkcje programu zostały wyłączone." + Environment.NewLine + "Pobierz nowszą wersję demonstracyjną programu lub zakup licencję na program.");
                    }
                }
            }

            // Menus are disabled only for an expired demo key or expired trial. An unregistered
            // but still valid copy keeps them.
            if (!lS.IsRegisteredVersion)
            {
                if (lS.IsDemoKeyExpired)
                {
                    DisableAppModulePRO();
                }
                else
                {
                    if (lS.IsTrialVersionExpired)
                    {
                        DisableAppModulePRO();
                    }
                }
            }

            if (lS.IsRegisteredVersion)
            {
                int days = lS.LicenseValidToDaysLeft;
                // The warning appears only in the last 13 days (1..13). At 0 days left it is no
                // longer shown.
                if ( days >= 1 && days < 14)
                {
                    ErrorSink.Instance.ShowAlert(String.Format("Pozostała liczba dni okresu bezpłatnych aktualizacji: {0}.\r\nZamów aktualizacje na kolejny okres już dziś.", days), "Ważna informacja", true, "http://vendor.example/index.php?zobacz=cennik", null, true);
                }
            }
        }

        private void DisableAppModulePRO()
        {
            ribbonPageMyAccounts.Visible = false;
            ribbonPageAccountTransactions.Visible = false;
        }

        private void CheckForUpdatesAndRevokedVersions(bool onStart)
        {
            if (ConfigurationManager.Instance.GeneralSettings.CheckForUpdates)
            {
                // Checks are throttled to one per 6 hours. The timestamp is set before the request
                // so a slow or failing request is not retried within the window.
                if (( DateTime.Now - _lastUpdateCheck).TotalHours > 6d)
                {
                    _lastUpdateCheck = DateTime.Now;
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadStringCompleted += WebClientUpdateCheck_DownloadStringCompleted;
                        client.DownloadStringAsync(new Uri((System.Configuration.ConfigurationManager.AppSettings["VendorSiteUrl"] ?? "https://www.vendor.example/") + "?appVersion=" + dorvaRelApp.APP_VER));
                    }
                }
            }
            else
            {
                if (onStart)
                    ErrorSink.Instance.ShowAlert("Nie korzystasz z opcji powiadamiania o nowej wersji aplikacji." + Environment.NewLine + "Możesz to zmienić w ustawieniach aplikacji.", "", false, null, null, false);
            }
        }

        private void WebClientUpdateCheck_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // BeginInvoke throws while the form has no window handle (e.g. before it is shown or
            // after it closes), so the result is dropped then.
            if (IsHandleCreated)
            {
                BeginInvoke(new DownloadStringCompletedEventHandler(WebClient_PerformDownloadStringCompleted), new[] { sender, e });
            }
        }

        private void WebClient_PerformDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Network errors are ignored silently. Only a successful download is compared against
            // the current version.
            if (e.Error == null)
            {
                WebUpdate.CheckActualVersion(e.Result, false);
            }
        }

        /// <summary>
        /// Command options are separated by ';' and compared in lower case, so "Silent;Minimize"
        /// works. Each option has two accepted spellings.
        /// </summary>
        private void AutoStartScript()
        {
            // A BarManager bound to the main form is needed only to fire the ribbon button's click
            // as if the user pressed it.
            BarManager emptyBarManager = new BarManager { Form = dorvaRelApp.MainForm };
            string[] opts = dorvaRelApp.Command.ToLower().Split(';');
            if (opts.Contains("silent")) ErrorSink.Instance.IsSilentMode = true;
            if (opts.Contains("silentmode")) ErrorSink.Instance.IsSilentMode = true;
            if (opts.Contains("minimize")) this.WindowState = FormWindowState.Minimized;
            if (opts.Contains("minimized")) this.WindowState = FormWindowState.Minimized;
            if (opts.Contains("exit")) dorvaRelApp.AccountsMonitor.AutoExit = true;
            if (opts.Contains("autoexit")) dorvaRelApp.AccountsMonitor.AutoExit = true;
            if (opts.Contains("checkmonitoredaccounts")) emptyBarManager.PerformClick(barButtonItemEnableAccountMonitoring);
        }

        private void xtraUserControlAccountList_GoToAccountPress(object sender, EventArgs e)
        {
            barEditItemSelectedAccount.EditValue = xtraUserControlAccountList.GetSelectedAccountId();
            xtraUserControlTransactionList.XtraUserControlTransactionListGrid.ClearFilterAndLoadedData();
            if (ribbonPageAccountTransactions.Visible)
            {
                ribbonControlMain.SelectedPage = ribbonPageAccountTransactions;
            }
        }

        private void xtraUserControlAccountList_SelectedAccountChanged(object sender, EventArgs e)
        {
            UpdateGUIConnectionStatus();
        }

        private void ErrorSink_ErrorViewerShown(object sender, EventArgs e)
        {
            // Opening the error viewer resets the counters, so the caption then shows zero.
            ErrorSink.Instance.ResetStats();
            int errorsCount = 0;
            int successCount = 0;
            barButtonItemErrorList.Caption = ErrorSink.Instance.GetErrorStats(ref errorsCount, ref successCount);
        }

        void ErrorSink_ExceptionRaised(object sender, EventArgs e)
        {
            int errorsCount = 0;
            int successCount = 0;
            barButtonItemErrorList.Caption = ErrorSink.Instance.GetErrorStats(ref errorsCount, ref successCount);
        }

        private void AccountsManager_AccountDeleted(object o, AccountsManager.AccountOperationEA ea)
        {
            // Clears the selection when the deleted account was the selected one, before
            // rebinding, so the UI never points at a removed account.
            if (ea.Account == dorvaRelApp.AccountsManager.SelectedAccount)
            {
                barEditItemSelectedAccount.EditValue = null;
            }
            BindAccountsToAccountContext();
        }

        private void AccountsManager_AccountCreated(object o, AccountsManager.AccountOperationEA ea)
        {
            // New accounts get the update handler here. Accounts loaded at startup are subscribed
            // elsewhere.
            ea.Account.AccountUpdated += new AccountUpdatedEH(Account_AccountUpdated);
            BindAccountsToAccountContext();
        }

        private void AttachSMCommonAndAccountsEvents(ISessionManagerAccounts smAccounts)
        {
            smAccounts.TaskStarted += new TaskStartedEH(smr_TaskStarted);
            smAccounts.TaskFinished += new TaskFinishedEH(smr_TaskFinished);
            smAccounts.AuthenticationRequested += new AuthenticationRequestedEH(smr_AuthenticationRequested);
            smAccounts.AuthenticationCodeRequested += new AuthenticationCodeRequestedEH(smr_AuthenticationCodeRequested);
            smAccounts.TokenRefreshed += new TokenRefreshedEH(smr_TokenRefreshed);
            smAccounts.BeginGetAccountsList += new EventHandler(smr_BeginGetAccountsList);
            smAccounts.EndGetAccountsList += new EventHandler(smr_EndGetAccountsList);
            smAccounts.AccountProcessed += new AccountProcessedEH(smr_AccountProcessed);
            smAccounts.ExceptionOccurred += new ExceptionOccurredEH(smr_ExceptionOccurred);
            smAccounts.StatusChanged += new StatusChangedEH(smr_StatusChanged);
            smAccounts.ConnectionStatusChanged += new ConnectionStatusChangedEH(smr_ConnectionStatusChanged);
            smAccounts.TransactionListCompleted += new TransactionListCompletedEH(smr_TransactionListCompleted);
        }

        private void smr_TaskStarted(object sender, TaskStartedEA e)
        { BeginInvoke(new TaskStartedEH(Smr_PerformTaskStarted), new[] { sender, e }); }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke, so the counter is only ever changed from one
        /// thread and needs no lock.
        /// </summary>
        private void Smr_PerformTaskStarted(object sender, TaskStartedEA e) { dorvaRelApp.AccountsMonitor.TaskCounter++; }

        private void smr_TaskFinished(object sender, TaskFinishedEA e)
        { BeginInvoke(new TaskFinishedEH(Smr_PerformTaskFinished), new[] { sender, e }); }

        private void Smr_PerformTaskFinished(object sender, TaskFinishedEA e)
        {
            // Decrement before PerformQueuedTasks so the queue sees the slot this task has just
            // freed.
            dorvaRelApp.AccountsMonitor.TaskCounter--;
            dorvaRelApp.AccountsMonitor.PerformQueuedTasks();
        }

        private void DetachSMCommonAndAccountsEvents(ISessionManagerAccounts smAccounts)
        {
            // Removal with new delegate instances works because delegates compare equal by target
            // and method.
            smAccounts.TaskStarted -= new TaskStartedEH(smr_TaskStarted);
            smAccounts.TaskFinished -= new TaskFinishedEH(smr_TaskFinished);
            smAccounts.AuthenticationRequested -= new AuthenticationRequestedEH(smr_AuthenticationRequested);
            smAccounts.AuthenticationCodeRequested -= new AuthenticationCodeRequestedEH(smr_AuthenticationCodeRequested);
            smAccounts.TokenRefreshed -= new TokenRefreshedEH(smr_TokenRefreshed);
            smAccounts.BeginGetAccountsList -= new EventHandler(smr_BeginGetAccountsList);
            smAccounts.EndGetAccountsList -= new EventHandler(smr_EndGetAccountsList);
            smAccounts.AccountProcessed -= new AccountProcessedEH(smr_AccountProcessed);
            smAccounts.ExceptionOccurred -= new ExceptionOccurredEH(smr_ExceptionOccurred);
            smAccounts.StatusChanged -= new StatusChangedEH(smr_StatusChanged);
            smAccounts.ConnectionStatusChanged -= new ConnectionStatusChangedEH(smr_ConnectionStatusChanged);
            smAccounts.TransactionListCompleted -= new TransactionListCompletedEH(smr_TransactionListCompleted);
        }

        private void smr_ConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        { BeginInvoke(new ConnectionStatusChangedEH(smr_PerformConnectionStatusChanged), new[] { sender, e }); }

        private void smr_PerformConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        {
            ISessionManager smt = sender as ISessionManager;
            SessionManagerPooler.Instance.GetStateInfoBySessionManager(smt).ConnectionStatus = e.ConnectionStatus;
            UpdateGUIConnectionStatus();
        }

        private void smr_StatusChanged(object sender, StatusChangedEventArgs e)
        { BeginInvoke(new StatusChangedEH(smr_PerformStatusChanged), new[] { sender, e }); }

        private void smr_PerformStatusChanged(object sender, StatusChangedEventArgs e)
        {
            ISessionManager smt = sender as ISessionManager;
            SessionManagerPooler.Instance.GetStateInfoBySessionManager(smt).ConnectionStateDetails = e.StatusInfo;
            UpdateGUIConnectionStatus();
        }

        private void smr_ExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        { BeginInvoke(new ExceptionOccurredEH(smr_PerformExceptionOccurred), new[] { sender, e }); }

        private void smr_PerformExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        {
            // e.Account may be null when the error is not tied to one account. The session
            // manager's current account is used instead for the message.
            SessionManagerBase sm = (SessionManagerBase)sender;
            IAccount.IAccount account = e.Account ?? sm.AccountForCurrentAction;
            string descEx = "System: '" + sm.ProviderFriendlyName + "' -> Konto: '" + account.AccountFullName + "'.";
            ErrorSink.Instance.CatchAndDisplayError(e.Exception, descEx, false);
        }

        private void Account_AccountUpdated(object sender, AccountUpdatedEventArgs e)
        {
            Classes.Account account = dorvaRelApp.AccountsManager.GetAccountByNumberAndProvider(e.Account);
            // UpdatedAccounts holds each account at most once, however many updates arrive.
            if (!dorvaRelApp.AccountsManager.UpdatedAccounts.Contains(account))
            {
                dorvaRelApp.AccountsManager.UpdatedAccounts.Add(account);
            }
            ErrorSink.Instance.ShowAlert(AccountEx.GetAccountUpdateAlertInfo(account, xtraUserControlAccountList.ColumnsSaldoDostepneSrodkiVisible), "", false, null, null, false);
            xtraUserControlAccountList.RefreshData(false);
        }

        /// <summary>
        /// Invoke rather than BeginInvoke: the session manager reads e.Cancel and
        /// e.AuthenticationData once the handler returns, so the worker thread must block until the
        /// dialog closes.
        /// </summary>
        private void smr_AuthenticationRequested(object sender, AuthenticationRequestedEA e)
        { Invoke(new AuthenticationRequestedEH(smr_PerformAuthenticationRequested), new[] { sender, e }); }

        private void smr_PerformAuthenticationRequested(object sender, AuthenticationRequestedEA e)
        {
            ISessionManager sessionManager = (ISessionManager)sender;
            AccountManaged account = dorvaRelApp.AccountsManager.GetAccountManagedForSessionManager(sessionManager, e.Account);

            XtraFormLogonData formLogonData = new XtraFormLogonData();
            try
            {
                // Auto cancel after 300s, which leaves e.Cancel true the same way the Cancel
                // button does.
                formLogonData.LoadData(account);
                // Auto cancel after 300s
                formLogonData.SetAutoCancellation(300000);
                if (formLogonData.ShowDialog(this) == DialogResult.OK)
                {
                    e.AuthenticationData.UserLogin = formLogonData.LogonData.UserLogin;
                    e.AuthenticationData.UserPassword = formLogonData.LogonData.UserPassword;
                    e.AuthenticationData.Token = formLogonData.LogonData.Token;
                    e.AuthenticationData.NoToken = formLogonData.LogonData.NoToken;
                    e.AuthenticationData.UserContext = formLogonData.LogonData.UserContext;

                    // Credentials have changed, so any session still open under the old ones is
                    // closed before the session manager proceeds.
                    if (sessionManager.ConnectionStatus != ConnectionStatusEnum.Logout)
                    {
                        sessionManager.Logout();
                    }
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            finally
            {
                formLogonData.Dispose();
            }
        }
        /// <summary>
        /// Invoke blocks the worker until the user answers, because e.AuthCode and e.Cancel are
        /// read as soon as the call returns. An exception thrown in the handler is passed back to
        /// the calling thread.
        /// </summary>
        private void smr_AuthenticationCodeRequested(object sender, AuthenticationCodeRequestedEA e)
        { Invoke(new AuthenticationCodeRequestedEH(smr_PerformAuthenticationCodeRequested), new[] { sender, e }); }

        private void smr_PerformAuthenticationCodeRequested(object sender, AuthenticationCodeRequestedEA e)
        {
            ISessionManager sessionManager = (ISessionManager)sender;
            AccountManaged account = dorvaRelApp.AccountsManager.GetAccountManagedForSessionManager(sessionManager, e.Account);
            // A MobileApp code only raises an alert. No dialog opens and e.Cancel is left
            // unchanged, so the session manager keeps waiting for the user to confirm elsewhere.
            if( e.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp )
            {
                ErrorSink.Instance.ShowAlert(e.CodeNoHint + "\r\nKonto: " + account.AccountName, "", false, null, null, true);
                return;
            }
            else if (e.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.GoogleReCaptchaV2 
                || e.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.AntiBotAkamai
                || e.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.AntiBotDataDome
                || e.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.ManualLogOn)
            {
                // The WebView2 form is used unless CEF mode is on without WebView2 mode. With both
                // modes set, WebView2 wins.
                if( !AppConfiguration.IsCEFMode || AppConfiguration.IsWebView2Mode)
                {
                    using (XtraFormCaptchaWebView2 frmCaptchaWebView2 = new XtraFormCaptchaWebView2())
                    {
                        frmCaptchaWebView2.InfoMsg = account.AccountFullName;
                        frmCaptchaWebView2.SetAutoCancellation(300000);
                        frmCaptchaWebView2.TopMost = true;

                        frmCaptchaWebView2.InitAndLaunch(e);

                        // On OK the form has already written its result into e through
                        // InitAndLaunch, so nothing is copied back here.
                        if (frmCaptchaWebView2.ShowDialog(this) == DialogResult.OK)
                        {
                            return;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    using (XtraFormCaptchaCEF frmCaptchaCEF = new XtraFormCaptchaCEF())
                    {
                        frmCaptchaCEF.InfoMsg = account.AccountFullName;
                        frmCaptchaCEF.SetAutoCancellation(300000);
                        frmCaptchaCEF.TopMost = true;
                        frmCaptchaCEF.InitAndLaunch(e);

                        if (frmCaptchaCEF.ShowDialog(this) == DialogResult.OK)
                        {
                            return;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            else
            {
                using (XtraFormAuthCode formAuthCode = new XtraFormAuthCode())
                {
                    formAuthCode.CodeNo = e.CodeNo;
                    formAuthCode.CodeNoHint = e.CodeNoHint;
                    formAuthCode.AccountHistoryPSD2 = e.AccountHistoryPSD2;
                    formAuthCode.AuthCodeType = e.AuthCodeType;
                    formAuthCode.AuthCodeValidator = e.AuthCodeValidator;
                    formAuthCode.AuthCode = e.AuthCode;
                    formAuthCode.Captcha = e.Captcha;
                    formAuthCode.InfoMsg = account.AccountFullName;
                    formAuthCode.OTPExchangeURL = e.OTPExchangeURL;
                    // Auto cancel after 300s
                    formAuthCode.SetAutoCancellation(300000);
                    formAuthCode.TopMost = true;

                    if (formAuthCode.ShowDialog(this) == DialogResult.OK)
                    {
                        e.AuthCode = formAuthCode.AuthCode;
                        // A successful answer resets the run of auto-cancellations for this
                        // session manager.
                        sessionManager.AuthCodeReqAutoCancelledCounter = 0;
                    }
                    else
                    {
                        // Only timeouts count towards the limit. A cancel by the user resets the
                        // counter, so three unanswered prompts in a row are needed to turn the
                        // monitor off.
                        if (formAuthCode.AutoCancelled)
                        {
                            sessionManager.AuthCodeReqAutoCancelledCounter++;
                        }
                        else
                        {
                            sessionManager.AuthCodeReqAutoCancelledCounter = 0;
                        }

                        // Cancel is set before the limit check, so the request is cancelled even
                        // when the exception below is thrown.
                        e.Cancel = true;
                        // After the third consecutive timeout (3 × 300 s with nobody at the
                        // keyboard) the monitor is turned off, so it stops asking for codes no one
                        // answers.
                        if (sessionManager.AuthCodeReqAutoCancelledCounter >= SessionManagerBase.MAX_CANCELED_AUTH_ATTEMPTS)
                        {
                            dorvaRelApp.AccountsMonitor.ForcedTurnOff();

                            string msg = string.Format("Monitor rachunków został automatycznie dezaktywowany." +
                                                       "\r\nMaksymalna liczba prób silnego uwierzytelniania ({0}) została przekroczona." +
                                                       "\r\nOstatnia próba dla rachunku:{1}", SessionManagerBase.MAX_CANCELED_AUTH_ATTEMPTS, account.AccountFullName);
                            // The exception leaves through Invoke to the session manager's thread,
                            // which reports it.
                            throw new Exception(msg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous so the token swap below finishes before the session manager goes
        /// on using the credentials.
        /// </summary>
        private void smr_TokenRefreshed(object sender, TokenRefreshedEA e)
        {   Invoke(new TokenRefreshedEH(SmAccounts_PerformTokenRefreshed), new[] { sender, e });   }

        private void SmAccounts_PerformTokenRefreshed(object sender, TokenRefreshedEA e)
        {
            ISessionManager sessionManager = (ISessionManager)sender;
            if (sessionManager != null)
            {
                AccountManaged account = dorvaRelApp.AccountsManager.GetAccountManagedForSessionManager(sessionManager, e.Account);
                ErrorSink.Instance.ShowAlert(e.Account.AccountName + ": odświeżenie tokena.", "", false, null, null, true);
                string prevToken = e.AuthenticationData.Token;
                string newToken = e.AuthenticationData.NewToken;

                // The token is swapped only if the session manager still holds exactly the
                // credentials the refresh was issued for. If the user re-logged in meanwhile, the
                // stale refresh is ignored.
                if( sessionManager.Login == e.AuthenticationData.UserLogin && sessionManager.Password == e.AuthenticationData.UserPassword  && sessionManager.Token == prevToken && sessionManager.UserContext == e.AuthenticationData.UserContext)
                {
                    e.AuthenticationData.Token = e.AuthenticationData.NewToken;
                    sessionManager.ChangeUser(e.AuthenticationData.UserLogin, e.AuthenticationData.UserPassword, e.AuthenticationData.Token, e.AuthenticationData.NoToken, e.AuthenticationData.UserContext);
                    sessionManager.SetAccountAuthorizationData(account, e.AuthenticationData, false);
                    ErrorSink.Instance.ShowAlert(e.Account.AccountName + ": podmiana tokena.", "", false, null, null, true);
                    int? currentLoggedSecurityUserId = null;
                    // With individual account settings, stored settings are looked up per
                    // logged-in security user. Otherwise the user id stays null and shared
                    // settings are used.
                    if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
                    {
                        currentLoggedSecurityUserId = ORM.dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                    }

                    ORM.Models.MojeRachunki.AccountSettings accountRepo = ORM.dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(e.Account.AccountId, currentLoggedSecurityUserId);
                    if (accountRepo != null)
                    {
                        string currPassInRepo = "";
                        if (!string.IsNullOrEmpty(accountRepo.AccountSettingsToken))
                        {
                            currPassInRepo = dorvaRelApp.Encrypter.Decrypt(accountRepo.AccountSettingsToken);
                        }
                        // The database is written only while it still holds the previous token. A
                        // token changed there in the meantime is not overwritten. An empty stored
                        // token compares as "" against prevToken.
                        if (currPassInRepo == prevToken)
                        {
                            // Every account with the same provider and stored login gets the new
                            // encrypted token, since they share one bank session. The stored
                            // encrypted value is passed as-is to match existing rows.
                            foreach( ORM.Account acc in ORM.dorvaRelRepository.Instance.AccountRep.UpdateTokenForAllRelatedAccounts( e.Account.AccountProviderId.Value, currentLoggedSecurityUserId, accountRepo.AccountSettingsLogin, accountRepo.AccountSettingsToken, dorvaRelApp.Encrypter.Encrypt(newToken) ) )
                            {
                                ErrorSink.Instance.ShowAlert(acc.accountName + ": zapis tokena w bazie.", "", false, null, null, true);
                            }
                        }
                    }
                }
            }
        }

        private void smr_AccountProcessed(object sender, AccountProcessedEA e)
        { BeginInvoke(new AccountProcessedEH(smr_PerformAccountProcessed), new[] { sender, e }); }

        private void smr_PerformAccountProcessed(object sender, AccountProcessedEA e)
        {
            Classes.Account mrAccount = dorvaRelApp.AccountsManager.GetAccountByNumberAndProvider(e.Account);
            // Results for accounts not in the local list are ignored.
            if (mrAccount != null)
            {

                mrAccount.UpdateAccountBalanceAndAvailableFunds(e.Account);
                dorvaRelApp.AccountsManager.GetStateInfoByAccountId(mrAccount.AccountId).LastSucessfulAccountCheck = DateTime.Now;
            }
        }

        private void smr_TransactionListCompleted(object sender, TransactionListCompletedEA e)
        { BeginInvoke(new TransactionListCompletedEH(smr_PerformTransactionListCompleted), new[] { sender, e }); }
        private void smr_PerformTransactionListCompleted(object sender, TransactionListCompletedEA e)
        {
            dorvaRelApp.AccountsManager.GetStateInfoByAccountId(e.Account.AccountId).LastTransactionListCompleted = DateTime.Now;
        }

        private void smr_EndGetAccountsList(object sender, EventArgs e) { }
        private void smr_BeginGetAccountsList(object sender, EventArgs e) { }

        private void AccountsMonitor_MonitorOnOff(object sender, EventArgs e)
        {
            // The timer follows the monitor state. Turning it on also runs a check immediately
            // instead of waiting for the first tick.
            timerAccountMonitor.Enabled = dorvaRelApp.AccountsMonitor.MonitorEnabled;
            if (dorvaRelApp.AccountsMonitor.MonitorEnabled) dorvaRelApp.AccountsMonitor.CheckMonitoredAccounts();
        }

    }
}
