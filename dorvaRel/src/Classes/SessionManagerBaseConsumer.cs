/*
 * Base for classes that drive a session manager on behalf of one managed account and answer its
 * requests through dialogs. Subclasses call AttachISMEvents to subscribe and DetachISMEvents to
 * remove the same handlers. Each handler moves its work to the parent form's UI thread.
 * Authentication, code and token events use Invoke, so the raising thread waits until the dialog
 * has written its answer into the event args. Exceptions use BeginInvoke and end in the
 * overridable SMExceptionHandler. The parent form defaults to the main form read at construction
 * and can be replaced with SetParentFormInstance.
 */
using System;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Events.Classes;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.UI.Ogolne;
using IAccount;

// ReSharper disable once CheckNamespace
namespace dorvaRel.Classes
{
    public class SessionManagerBaseConsumer
    {
        protected AccountManaged _am;
        protected SessionManager.Interfaces.ISessionManager _sm;
        /// <summary>
        /// Read when the instance is constructed; if the main form is null then, handlers that
        /// invoke on it throw until SetParentFormInstance supplies a form.
        /// </summary>
        protected Form _parentForm = dorvaRelApp.MainForm;

        public SessionManagerBaseConsumer(AccountManaged am, SessionManager.Interfaces.ISessionManager sm)
        {
            _am = am;
            _sm = sm;
        }

        public void SetParentFormInstance(Form parentForm) { _parentForm = parentForm; }

        #region ISessionManager events
        protected void AttachISMEvents()
        {
            _sm.AuthenticationRequested += sm_AuthenticationRequested;
            _sm.AuthenticationCodeRequested += sm_AuthenticationCodeRequested;
            _sm.TokenRefreshed += sm_TokenRefreshed;
            _sm.ExceptionOccurred += sm_ExceptionOccurred;
        }

        protected void DetachISMEvents()
        {
            _sm.AuthenticationRequested -= sm_AuthenticationRequested;
            _sm.AuthenticationCodeRequested -= sm_AuthenticationCodeRequested;
            _sm.TokenRefreshed -= sm_TokenRefreshed;
            _sm.ExceptionOccurred -= sm_ExceptionOccurred;
        }

        protected void sm_AuthenticationRequested(object sender, AuthenticationRequestedEA e)
        {
            // Invoke blocks until the dialog closes, which matters because the raiser reads the
            // credentials and Cancel from e after the event returns.
            _parentForm.Invoke(new AuthenticationRequestedEH(sm_PerformAuthenticationRequested), sender, e); 
        }

        private void sm_PerformAuthenticationRequested(object sender, AuthenticationRequestedEA e)
        {
            using (XtraFormLogonData frm = new XtraFormLogonData())
            {
                frm.LoadData(_am);
                if (frm.ShowDialog(_parentForm) == DialogResult.OK)
                {
                    e.AuthenticationData.UserLogin = frm.LogonData.UserLogin;
                    e.AuthenticationData.UserPassword = frm.LogonData.UserPassword;
                    e.AuthenticationData.Token = frm.LogonData.Token;
                    e.AuthenticationData.NoToken = frm.LogonData.NoToken;
                    e.AuthenticationData.UserContext = frm.LogonData.UserContext;

                    // An existing session is logged out before the new credentials are handed
                    // back.
                    if (_sm.ConnectionStatus != ConnectionStatusEnum.NotLogged)
                        _sm.Logout();

                    // Cancel is set on both paths: false after OK, true on any other dialog
                    // result.
                    e.Cancel = false;
                }
                else { e.Cancel = true; }
            }
        }

        protected void sm_AuthenticationCodeRequested(object sender, AuthenticationCodeRequestedEA e)
        {
            _parentForm.Invoke(new AuthenticationCodeRequestedEH(sm_PerformAuthCodeRequested), sender, e); 
        }

        private void sm_PerformAuthCodeRequested(object sender, AuthenticationCodeRequestedEA e)
        {
            // Mobile app confirmation only shows an alert with the hint and the account name; no
            // dialog opens and Cancel is left unchanged.
            if (AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp == e.AuthCodeType)
            {
                ErrorSink.Instance.ShowAlert(e.CodeNoHint + "\r\nKonto: " + (null != e.Account ? e.Account.AccountName : ""), "", ssStartOption: true);
            }
            else if (AuthenticationCodeRequestedEA.AuthCodeTypeEnum.GoogleReCaptchaV2 == e.AuthCodeType
                || AuthenticationCodeRequestedEA.AuthCodeTypeEnum.ManualLogOn == e.AuthCodeType
                || AuthenticationCodeRequestedEA.AuthCodeTypeEnum.AntiBotAkamai == e.AuthCodeType
                || AuthenticationCodeRequestedEA.AuthCodeTypeEnum.AntiBotDataDome == e.AuthCodeType)
            {
                // WebView2 is used unless CEF mode is on and WebView2 mode is off; only that
                // combination picks the CEF form.
                if (!Configuration.AppConfiguration.IsCEFMode || Configuration.AppConfiguration.IsWebView2Mode)
                {
                    using (XtraFormCaptchaWebView2 frm = new XtraFormCaptchaWebView2())
                    {
                        frm.InfoMsg = (null != _am ? _am.AccountFullName : string.Empty);
                        frm.TopMost = true;
                        frm.InitAndLaunch(e);
                        // OK returns with Cancel unchanged; any other result sets Cancel to true.
                        if (frm.ShowDialog(_parentForm) == DialogResult.OK)
                        {
                            return;
                        }

                       e.Cancel = true;
                    }
                }
                else
                {
                    using (XtraFormCaptchaCEF frm = new XtraFormCaptchaCEF())
                    {
                        frm.InfoMsg = (null != _am ? _am.AccountFullName : string.Empty);
                        frm.TopMost = true;
                        frm.InitAndLaunch(e);
                        if (frm.ShowDialog(_parentForm) == DialogResult.OK)
                        {
                            return;
                        }

                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // All remaining code types get the code entry dialog, filled from the event args;
                // only AuthCode is copied back, and only on OK.
                using (XtraFormAuthCode frm = new XtraFormAuthCode())
                {
                    frm.CodeNo = e.CodeNo;
                    frm.CodeNoHint = e.CodeNoHint;
                    frm.AccountHistoryPSD2 = e.AccountHistoryPSD2;
                    frm.AuthCodeType = e.AuthCodeType;
                    frm.AuthCodeValidator = e.AuthCodeValidator;
                    frm.AuthCode = e.AuthCode;
                    frm.Captcha = e.Captcha;
                    frm.InfoMsg = (null != _am ? _am.AccountFullName : string.Empty);
                    frm.OTPExchangeURL = e.OTPExchangeURL;
                    frm.TopMost = true;

                    if (frm.ShowDialog(_parentForm) == DialogResult.OK)
                        e.AuthCode = frm.AuthCode;
                    else { e.Cancel = true; }
                }
            }
        }

        private void sm_TokenRefreshed(object sender, TokenRefreshedEA e)
        {
            _parentForm.Invoke(new TokenRefreshedEH(sm_PerformTokenRefreshed), sender, e); 
        }

        private void sm_PerformTokenRefreshed(object sender, TokenRefreshedEA e)
        {
            // Nothing happens unless this consumer's account has a session manager.
            if(null != _am && null != _am.SessionManager)
            {
                ErrorSink.Instance.ShowAlert(e.Account.AccountName + ": odświeżenie tokena.", "", ssStartOption: true);

                // The old token is kept before the args change, because it is later compared with
                // the token stored in the database.
                string AuthToken = e.AuthenticationData.Token;
                string NewToken = e.AuthenticationData.NewToken;

                ISessionManager sm = _am.SessionManager;

                //update everywhere in the application
                if ( sm.Login == e.AuthenticationData.UserLogin
                    && sm.Password == e.AuthenticationData.UserPassword
                    && sm.Token == AuthToken
                    && sm.UserContext == e.AuthenticationData.UserContext)
                {
                    // The new token is copied into Token first, so ChangeUser and
                    // SetAccountAuthorizationData both receive it.
                    e.AuthenticationData.Token = e.AuthenticationData.NewToken;
                    sm.ChangeUser(e.AuthenticationData.UserLogin, e.AuthenticationData.UserPassword, e.AuthenticationData.Token, e.AuthenticationData.NoToken, e.AuthenticationData.UserContext);
                    sm.SetAccountAuthorizationData(_am, e.AuthenticationData, false);

                    ErrorSink.Instance.ShowAlert(e.Account.AccountName + ": podmiana tokena.", "", ssStartOption: true);


                    ///// zapis tokena w bazie - poszczególne profile na tym samym koncie w bazie

                    //odczyt danych z bazy dla aktualnego profilu
                    int? currentLoggedSecurityUserId = null;
                    // Settings are read for the logged profile only when individual account
                    // settings are enabled; otherwise a null user id is used.
                    if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings) currentLoggedSecurityUserId = ORM.dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                    ORM.Models.MojeRachunki.AccountSettings accSett = dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(e.Account.AccountId, currentLoggedSecurityUserId);

                    if (null != accSett)
                    {
                        string databaseStoredAuthToken = "";
                        if (!string.IsNullOrEmpty(accSett.AccountSettingsToken)) databaseStoredAuthToken = dorvaRelApp.Encrypter.Decrypt(accSett.AccountSettingsToken);

                        //zapis w bazie
                        if (databaseStoredAuthToken == AuthToken)
                        {
                            // Passes the provider id, the user id, the stored login, the stored
                            // encrypted token and the newly encrypted token; one alert is shown
                            // for each account the repository returns.
                            foreach (ORM.Account dbAcc in dorvaRelRepository.Instance.AccountRep.UpdateTokenForAllRelatedAccounts(e.Account.AccountProviderId.Value, currentLoggedSecurityUserId, accSett.AccountSettingsLogin, accSett.AccountSettingsToken, dorvaRelApp.Encrypter.Encrypt(NewToken)))
                            {
                                ErrorSink.Instance.ShowAlert(dbAcc.accountName + ": zapis tokena w bazie.", "", ssStartOption: true);
                            }
                        }
                    }
                }
            }
        }

        protected void sm_ExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        {
            // BeginInvoke does not wait, so the thread raising the exception continues while the
            // UI handles it.
            _parentForm.BeginInvoke(new ExceptionOccurredEH(sm_PerformExceptionOccurred), sender, e);
        }

        private void sm_PerformExceptionOccurred(object sender, ExceptionOccurredEventArgs e)
        {
            SMExceptionHandler(e.Exception);
        }

        protected virtual void SMExceptionHandler(Exception ex)
        {
            // Overrides replace this; the base implementation throws a new exception on the UI
            // thread carrying only the original message.
            throw new Exception("Nie zalogowano błędu (SessionManagerBaseConsumer).\r\nException message:\r\n" + ex.Message);
        }
        #endregion
    }
}
