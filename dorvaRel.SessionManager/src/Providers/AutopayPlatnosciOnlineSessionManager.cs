/*
 * Logs a user into the payment portal's merchant admin panel by filling in its HTML forms. It
 * fetches the login page to get a form token and posts the credentials. It then follows whatever
 * page the server redirects to, which can be a password-change demand, an SMS-code step or a
 * trusted-browser prompt, before settling on the transaction list. Every branch is chosen from the
 * final URL reported by the inherited DoGET/DoPOST helpers, not from page content. The host comes
 * from the provider configuration, and logout is a single GET.
 */
using System;
using System.Linq;
using System.Text;

using dorvaRel.SessionManager.Interfaces;
using IAccount;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using ITransaction;
using dorvaRel.Crypto;
using Newtonsoft.Json;
using System.Runtime.ConstrainedExecution;


namespace dorvaRel.SessionManager.Providers
{
    public class AutopayPlatnosciOnlineSessionManager : SessionManagerProviderBase, ISessionManager
    {
        protected const string API_URL = "https://portal.autopay.eu";
        protected const string API_SANDBOX_URL = "https://testportal.autopay.eu";

        public override string ProviderFriendlyName { get { return "Autopay (Płatności online)"; } }
        public override BankInstitutions BankInstitution { get { return BankInstitutions.biAutopay; } }
        public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }


        /// <summary>
        /// Picks the sandbox host only when the configuration exists, has a TestMode key and that
        /// key is true. A missing configuration or key falls back to the production host.
        /// </summary>
        protected string GetBASEURL()
        {
            JObject sessionManagerProviderConfiguration = GetSessionManagerProviderConfiguration();
            if (sessionManagerProviderConfiguration != null && sessionManagerProviderConfiguration["TestMode"] != null && sessionManagerProviderConfiguration["TestMode"].Value<bool>())
                return API_SANDBOX_URL;
            return API_URL;
        }


        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;

            string responseString = "";
            string requestString = "";
            string finalUrl = "";
            responseString = DoGET(GetBASEURL() + "/admin/login", out finalUrl);


            // The login form carries a per-page hidden token that must be sent back with the
            // credentials, so the form page has to be fetched before posting.
            Match m = Regex.Match(responseString, "name=\"login\\[_token\\]\"\\s*value=\"(?<login_token>[^\"]+)\"");
            if (!m.Success)
                ThrowException("Błąd logowania: brak parametru login[token].\r\nDane:\r\n" + responseString);
            string login_token = m.Groups["login_token"].Value;


            // Field names are the bracketed form names login[username], login[password] and
            // login[_token], with the brackets already percent-encoded.
            requestString = "login%5Busername%5D=" + UrlEncodeExt(Login) +
                            "&login%5Bpassword%5D=" + UrlEncodeExt(Password) +
                            "&login%5B_token%5D=" + UrlEncodeExt(login_token);
            responseString = DoPOST(GetBASEURL() + "/admin/logincheck", requestString, out finalUrl);


            // Wrong credentials come back as an error text in the page ("incorrect login or
            // password"). They are raised as an authorization failure rather than a generic
            // exception.
            if (responseString.Contains("Niepoprawny login lub hasło"))
                ThrowAuthorizedHasFailed();

            if (finalUrl.Contains("/admin/transaction/")) { }
            else
                ThrowException("Błąd logowania: nie zalogowano użytkownika.\r\nDane:\r\n" + responseString);



            // Asking for the transaction list again shows which page the portal puts in front of
            // it after login. A password-change demand ends the logon here.
            responseString = DoGET(GetBASEURL() + "/admin/transaction/", out finalUrl);

            if (finalUrl.Contains("admin/password/edit"))
                ThrowPasswordChangeRequired();


            if (finalUrl.Contains("/admin/sms/"))
            {
                responseString = DoGET(GetBASEURL() + "/admin/sms/", out finalUrl);

                m = Regex.Match(responseString, "name=\"sms_code\\[_token\\]\"\\s*value=\"(?<sms_code_token>[^\"]+)\"");
                if (!m.Success)
                    ThrowException("Błąd logowania: brak parametru sms_code[token].\r\nDane:\r\n" + responseString);
                string sms_code_token = m.Groups["sms_code_token"].Value;

                m = Regex.Match(responseString, "name=\"sms_code\\[uuid\\]\"\\s*value=\"(?<sms_code_uuid>[^\"]+)\"");
                if (!m.Success)
                    ThrowException("Błąd logowania: brak parametru sms_code[uuid].\r\nDane:\r\n" + responseString);
                string sms_code_uuid = m.Groups["sms_code_uuid"].Value;


                // The code is collected through an event. The handler fills AuthCode or sets
                // Cancel. The validator expects six digits, and the hint carries the current local
                // time so the user can match the right SMS.
                AuthenticationCodeRequestedEA eventData = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                eventData.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                eventData.AuthCodeValidator = "\\d{6}";
                eventData.CodeNoHint = "SMS z dn. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                OnAuthenticationCodeRequested(eventData);
                // Cancelling ends the logon without an exception and is reported only through the
                // out flag.
                if (eventData.Cancel)
                {
                    cancellation = true;
                    return;
                }
                string authCode = eventData.AuthCode;


                requestString = "sms_code%5Bcode%5D=" + authCode +
                                "&sms_code%5B_token%5D=" + UrlEncodeExt(sms_code_token) +
                                "&sms_code%5Buuid%5D=" + UrlEncodeExt(sms_code_uuid);
                responseString = DoPOST(GetBASEURL() + "/admin/sms/authorize", requestString, out finalUrl);

                // Still being on an SMS page after posting the code means the code was rejected.
                if (finalUrl.Contains("/admin/sms/"))
                    ThrowAuthorizedHasFailed();
            }

            if (finalUrl.Contains("/admin/transaction/"))
            {
                responseString = DoGET(GetBASEURL() + "/admin/transaction/", out finalUrl);
            }

            if (finalUrl.Contains("/admin/trusted-browser/"))
            {
                responseString = DoGET(GetBASEURL() + "/admin/trusted-browser/", out finalUrl);

                m = Regex.Match(responseString, "name=\"trusted_browser\\[_token\\]\"\\s*value=\"(?<trusted_browser_token>[^\"]+)\"");
                if (!m.Success)
                    ThrowException("Błąd logowania: brak parametru trusted_browser[token].\r\nDane:\r\n" + responseString);
                string trusted_browser_token = m.Groups["trusted_browser_token"].Value;


                // Sends addTrustedBrowser=0, declining to remember this browser, together with the
                // prompt's form token.
                requestString = "trusted_browser%5BaddTrustedBrowser%5D=0" +
                                "&trusted_browser%5B_token%5D=" + UrlEncodeExt(trusted_browser_token);
                responseString = DoPOST(GetBASEURL() + "/admin/trusted-browser/sms", requestString, out finalUrl);
            }

            // The trusted-browser post can lead back to the transaction area, so the list is
            // fetched once more. The password-edit check is repeated because that final redirect
            // may now point there.
            if (finalUrl.Contains("/admin/transaction/"))
            {
                responseString = DoGET(GetBASEURL() + "/admin/transaction/", out finalUrl);
            }

            if (finalUrl.Contains("admin/password/edit"))
                ThrowPasswordChangeRequired();


            // UserContext must hold the numeric service identifier used later to pick the account
            // and filter history. It is checked only after the portal login has succeeded.
            if (String.IsNullOrEmpty(UserContext))
                ThrowException("Wypełnij pole kontekst w danych do logowania identyfikatorem serwisu.");
        }


        protected override void PerformLogoutImplementation()
        {
            string finalUrl = "";
            DoGET(GetBASEURL() + "/admin/logout", out finalUrl);
        }
    }
}
