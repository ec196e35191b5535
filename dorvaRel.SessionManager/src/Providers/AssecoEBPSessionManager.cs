/*
 * Logs a session into an EBP-type internet banking site and then selects a user context. It does
 * this through a chain of form posts to one security-check endpoint. The site address comes from
 * the provider configuration or from digits inside the account number. PerformLogonImplementation
 * loads the start page, sends step 1, then step 1to2 with the login, then step 2 with the password
 * or its masked characters, plus a fingerprint hash for some subclasses. After that it runs an SMS
 * code step or polls for mobile-app confirmation. The XSRF token read from cookies is kept in
 * _xsrfToken, which SetCustomHeaders and logout send back. After login, the customer id, access
 * profile id and context list are stored for ChangeUserProfile and for the account provider built
 * on this class.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Bank-specific subclasses derive from this class, and the logon code tests `this is` against
    /// some of them to change request bodies, so adding a subclass can change which branches run.
    /// </summary>
    public class AssecoEBPSessionManager : SessionManagerProviderBase, ISessionManager
    {
        #region atrybuty klasowe

        /// <summary>
        /// Stays empty until the first cookie read; while it is empty, SetCustomHeaders sends no
        /// X-XSRF-TOKEN header.
        /// </summary>
        protected string _xsrfToken = "";
        /// <summary>
        /// Filled from user_authentication_details after login and again after a context switch;
        /// the derived provider puts it into account and history requests.
        /// </summary>
        protected long _customerId;
        protected long _accessProfileId;
        /// <summary>
        /// Set at the end of logon from the user_contexts reply; ChangeUserProfile iterates it, so
        /// it must be filled before that call.
        /// </summary>
        protected JArray _jAUserContexts;

        #endregion

        #region properties

        public override string ProviderFriendlyName => "Asseco (EBP)";

        public override IAccount.BankInstitutions BankInstitution => BankInstitutions.biAssecoEBP;

        public override Encoding SessionManagerEncodingResponse => System.Text.Encoding.UTF8;

        #endregion

        #region protected methods

        /// <summary>
        /// A BaseURL entry in the configuration always wins. Otherwise six characters after the
        /// first two of the account number are taken, and their first four digits pick the host.
        /// Example: a number whose characters 2 to 5 are "1610" takes the first branch.
        /// Substring(2, 6) needs a number at least eight characters long. An unknown prefix, or no
        /// current account, ends in ThrowException; the final return is reached only if that call
        /// returns.
        /// </summary>
        protected virtual string GetBaseURL()
        {
            JObject cfg = GetSessionManagerProviderConfiguration();
            if (cfg != null && cfg["BaseURL"] != null) return cfg["BaseURL"].Value<string>();
            if (_accountForCurrentAction != null)
            {
                string bank = _accountForCurrentAction.AccountNumber.Substring(2, 6);

                if (bank.StartsWith("1610")) return "https://sgb24.pl";
                if (bank.StartsWith("8046")) return "https://bsradzyn24.pl";
                if (bank.StartsWith("8355")) return "https://login.gbsbank.pl";
                if (bank.StartsWith("8627")) return "https://bsbiecz24.pl";
                if (bank.StartsWith("9072")) return "https://ebsd.pl";
                if (bank.StartsWith("9096")) return "https://e-bsjaroslaw.cui.pl";
                if (bank.StartsWith("9364")) return "https://ebank.wmbs.pl";
                if (bank.StartsWith("9658")) return "https://ilowabank.cui.pl";
                ThrowException("Nieznany numer rozrachunkowy banku " + bank + " dla bankowości internetowej Asseco EBP.");
            }
            ThrowException("Nieznana identyfikacja banku dla bankowości internetowej Asseco EBP.");
            return null;
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            req.Accept = "application/json, text/plain, */*";
            // GetBaseURL runs on every request here, so a missing bank identification fails each
            // request, not only logon.
            req.Headers.Add("Origin", GetBaseURL() ?? "");
            if (!string.IsNullOrEmpty(_xsrfToken))
            {
                req.Headers.Add("X-XSRF-TOKEN", _xsrfToken);
            }
        }

        /// <summary>
        /// Sets cancellation to true, without throwing, when the user cancels a code prompt or when
        /// mobile confirmation times out or is refused.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            HttpWebRequest req = null;
            JObject jDane = null;
            string data = "";
            string dane = "";
            string curr = "";
            try
            {
                // The out argument receives the address DoGET reports, which is followed below
                // when it is not empty.
                dane = DoGET(GetBaseURL() + "/", out curr);
            }
            catch (WebException ex)
            {
                // Only a 503 status is turned into a service-not-available error; every other web
                // error is rethrown unchanged.
                HttpStatusCode httpStatus = HttpStatusCode.OK;
                dane = HandleWebException(ex, true, out httpStatus);
                if (httpStatus == HttpStatusCode.ServiceUnavailable) ThrowServiceNotAvailable();
                throw;
            }
            // Maintenance is detected by Polish wording in the landing page body, not by a status
            // code.
            if (dane.Contains("niedostępn") || dane.Contains("prace techniczne")) ThrowServiceMaintenanceBreak();
            // The address is moved to https and then fetched; a relative path is prefixed with the
            // base URL, while an absolute one is used as is.
            if (curr.StartsWith("http:")) curr = curr.Replace("http:", "https:");
            if (!string.IsNullOrEmpty(curr))
            {
                dane = DoGET(curr.StartsWith("http") ? curr : GetBaseURL() + curr, out curr);
            }
            // The token is read after the landing pages so that the step posts below carry it in
            // their headers.
            _xsrfToken = ReadCookieValue("XSRF-TOKEN");
            SlowDown(2000);
            CookieCollection cookies = GetSessionCookies();
            // The language cookie is scoped to the bare host, made by stripping the scheme from
            // the base URL.
            cookies.Add(new Cookie("language", "pl", "/", GetBaseURL().Replace("https://", "") ?? ""));
            SetSessionCookies(cookies);
            // 1
            if (this is SGBBankSGB24SessionManagerProvider)
                data = "step=redirect_login&j_username=" + this._login;
            else
                data = "step=1";
            // The step 1 body is chosen just above: one subclass sends redirect_login with the
            // login, while all others send only step=1.
            req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.Referer = $"{GetBaseURL()}/frontend-web/app/auth.html";
            try
            {
                dane = DoPOST(req, data);
            }
            catch (WebException ex)
            {
                ThrowException("Błąd przy połączeniu do systemu transakcyjnego - step=1: " + ex.Message);
            }
            try
            {
                // A step 1 reply that is not JSON is reported as service not available.
                jDane = JObject.Parse(dane);
            }
            catch (Exception)
            {
                ThrowServiceNotAvailable();
            }

            // The step 1to2 reply supplies the authentication method, the optional fingerprint
            // salt and, for masked methods, the character mask.
            data = "step=1to2";
            data += "&j_username=" + this._login;
            req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
            dane = DoPOST(req, data);
            // The token is read again because this post may renew the cookie.
            _xsrfToken = ReadCookieValue("XSRF-TOKEN");
            jDane = JObject.Parse(dane);

            // 2
            string method = jDane["method"].ToString();
            string fingerprintSalt = "";
            if (jDane["fingerprintSalt"] != null && jDane["fingerprintSalt"].Type != JTokenType.Null)
            {
                // fingerprintSalt arrives as a JSON string holding another object; its content
                // field is the salt.
                fingerprintSalt = JObject.Parse(jDane["fingerprintSalt"].Value<string>()).Value<string>("content");
            }
            bool isMaskedPassword = false;
            bool isPassworded = false;
            bool isMobile = false;
            // Each method sets flags: password methods go to the SMS step later, mobile methods go
            // to polling, and masked variants send only the characters the mask selects.
            // isPassworded and isMobile are never both set. An unknown method throws with the
            // reply attached.
            switch (method)
            {
                case "PASSWORD":
                    isPassworded = true;
                    break;
                case "MASKED_PASSWORD":
                    isMaskedPassword = true;
                    isPassworded = true;
                    break;
                case "PASSWORD_AND_SMS_CODE":
                    isPassworded = true;
                    break;
                case "PASSWORD_MASKED_AND_SMS_CODE":
                    isMaskedPassword = true;
                    isPassworded = true;
                    break;
                case "MOBILE_AUTH_AND_PASSWORD":
                    isMobile = true;
                    break;
                case "MOBILE_AUTH_AND_MASKED_PASSWORD":
                    isMaskedPassword = true;
                    isMobile = true;
                    break;
                default:
                    ThrowException("Nieobsługiwana metoda silnego uwierzytelninia: '" + method + "'.\r\nDane:\r\n" + dane);
                    break;
            }

            string pass = "";
            if (isMaskedPassword)
            {
                // Each '1' in the mask keeps the password character at the same position. Example:
                // password "abcd" with mask "0101" gives "bd".
                string maska = jDane["maskIn01Format"].Value<string>();
                for (int i = 0; i < _password.Length; i++)
                    pass += maska[i] == '1' ? Password[i].ToString() : "";
            }

            // Password methods use step 2 and mobile methods use step 2M; the login and password
            // are URL-encoded.
            data = "step=" + (isPassworded ? "2" : "2M")
                + "&j_username=" + UrlEncodeExt(Login)
                + "&j_password=" + UrlEncodeExt((isMaskedPassword ? pass : Password))
            ;
            string fingerPrint = "";
            JObject cfg = GetSessionManagerProviderConfiguration();
            if (cfg != null && cfg["FingerPrint"] != null)
            {
                string fp = cfg["FingerPrint"].Value<string>() ?? "";
                if (!string.IsNullOrEmpty(fp)) fingerPrint = fp;
            }
            // For these two subclasses the hash is SHA-512 of the configured FingerPrint followed
            // by the salt, and it is added only when FingerPrint is set. Another subclass sends
            // fixed browser fields instead.
            if (this is BankBPSOnlineSessionManagerProvider || this is SGBBankSGB24SessionManagerProvider)
            {
                string fiph = Crypto.Helpers.Crypto.HashSHA512(fingerPrint + fingerprintSalt);
                if (!string.IsNullOrEmpty(fingerPrint)) data += "&j_fingerprint_hash=" + fiph;
            }
            else if (this is VWBankSessionManagerProvider)
            {
                data += "&j_fingerprint_hash=3a80b3b071d2d225c9338b80cd35289e&j_browser_name=Chrome&j_browser_version=149.0.0.0&j_os_name=Windows&j_os_version=10&j_audit_fingerprint_hash=3a80b3b071d2d225c9338b80cd35289e";
            }


            req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
            dane = DoPOST(req, data);
            jDane = JObject.Parse(dane);

            // The checks run in order: forced password change, then wrong credentials, then any
            // status other than CREDENTIALS_CORRECT, which starts the second factor.
            if (dane.Contains("CREDENTIALS_CORRECT_BUT_PASSWORD_HAS_TO_BE_CHANGED"))
            {
                ThrowException("Polityka bezpieczeństwa Banku wymaga zmiany kodu dostępu - zaloguj się przez przeglądarkę i zmień swoje hasło dostępu.");
            }
            if (dane.Contains("CREDENTIALS_INCORRECT"))
            {
                ThrowAuthorizedHasFailed();
            }
            // A status of exactly CREDENTIALS_CORRECT skips both second-factor branches and goes
            // straight to the redirect check.
            if ((jDane["status"].Value<string>() ?? "") != "CREDENTIALS_CORRECT" )
            {
                if( isPassworded )
                {
                
                    // The event handler must fill AuthCode or set Cancel; the validator asks for
                    // six digits and the hint carries the current local time.
                    AuthenticationCodeRequestedEA eaSMS = new AuthenticationCodeRequestedEA(_accountForCurrentAction);

                    eaSMS.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    eaSMS.AuthCodeValidator = "\\d{6}";
                    eaSMS.CodeNoHint = string.Format("SMS z dn. {0}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));

                    OnAuthenticationCodeRequested(eaSMS);
                    if (eaSMS.Cancel)
                    {
                        cancellation = true;
                        return;
                    }
                    string s = eaSMS.AuthCode;

                    // The SMS code is sent as step 3s without URL encoding, and the reply must
                    // contain CREDENTIALS_CORRECT to go on.
                    data = "step=3s" +
                        "&j_next_sms_code=" + s;
                    req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
                    dane = DoPOST(req, data);
                  
                    if (dane.Contains("CREDENTIALS_INCORRECT"))
                    {
                        ThrowAuthorizedHasFailed();
                    }
                    if (!dane.Contains("CREDENTIALS_CORRECT"))
                    {
                        ThrowException("Błąd logowania do systemu - uwierzytelnianie sms.\r\nDane:\r\n" + dane);
                    }
                }

                if (isMobile)
                {
                    

                    // For mobile methods the event only tells the user to confirm in the app; no
                    // code is read back, only Cancel.
                    AuthenticationCodeRequestedEA eaSMS = new AuthenticationCodeRequestedEA(_accountForCurrentAction);

                    eaSMS.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    eaSMS.CodeNoHint = string.Format("Potwierdź logowanie w aplikacji mobilnej");

                    OnAuthenticationCodeRequested(eaSMS);
                    if (eaSMS.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    // A first pause, then polling with step=3M every five seconds. The loop gives
                    // up, as a cancellation rather than an exception, after 1.8 minutes (about 108
                    // s) or on INCORRECT_AUTH or UNKNOWN_ERROR. Any other status keeps polling.
                    SlowDown(3000);

                    DateTime start = DateTime.Now;
                    string mo_status = "";
                    while (true)
                    {

                        if( (DateTime.Now - start).TotalMinutes > 1.8 || mo_status == "INCORRECT_AUTH" || mo_status == "UNKNOWN_ERROR") // czas na potwierdzenie
                        {
                            cancellation = true;
                            return;
                        }

                        SlowDown(5000);

                        req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
                        dane = DoPOST(req, "step=3M");

                        jDane = JObject.Parse(dane);
                        mo_status = jDane["status"].Value<string>();
                        if (mo_status == "OK")
                        {
                            break;
                        }
                        else if (mo_status == "MAA_SECOND_CREDENTIALS_CORRECT_ADD_TRUSTED_DEVICE_MAA")
                        {
                                // Confirming a trusted device takes one extra step 3Matd; OK or
                                // OK_TRUSTED ends the loop, and any other reply throws.
                                req = CreatePOST($"{GetBaseURL()}/frontend-web/app/j_spring_security_check");
                                dane = DoPOST(req, "step=3Matd");
                                jDane = JObject.Parse(dane);
                                mo_status = jDane["status"].Value<string>();
                                if (mo_status == "OK" || mo_status == "OK_TRUSTED")
                                {
                                    break;
                                }
                                else ThrowException("Nie zalogowano z użyciem mobile app. Ostatnia odp. z step=3Matd:\r\n" + dane);
                        }
                    }
                }
            }
            // After any path, the last reply must name an index or ebanking address and carry
            // redirectURL, which is followed next.
            _xsrfToken = ReadCookieValue("XSRF-TOKEN");
            if (!dane.Contains("/frontend-web/app/index/") && !dane.Contains("/frontend-web/app/ebanking/")) ThrowException("Błąd logowania do serwisu transakcyjnego (brak przekierowania na stronę index lub ebanking).\r\nSzczegóły:\r\n" + dane);
            jDane = JObject.Parse(dane);
            
            // Leading slashes are trimmed so that exactly one slash joins the base URL and the
            // path.
            dane = DoGET(GetBaseURL() + "/" + jDane["redirectURL"].Value<string>().TrimStart('/'), out curr);


            req = CreateGET($"{GetBaseURL()}/frontend-web/api/user/get/user_authentication_details.json");
            dane = DoGET(req, out curr);
            try
            {
                jDane = JObject.Parse(dane);
                // Both ids come from userIdentityId; a missing field lands in the catch and throws
                // with the raw reply.
                _customerId = jDane["userIdentityId"]["id"].ToObject<long>();
                _accessProfileId = jDane["userIdentityId"]["accessProfileId"].ToObject<long>();
            }
            catch (Exception ex)
            {
                ThrowException(ex.Message + "\r\nDane:\r\n" + dane);
            }

            if (dane.Contains("Polityka bezpieczeństwa Banku wymaga zmiany kodu dostępu"))
            {
                ThrowException("Polityka bezpieczeństwa Banku wymaga zmiany kodu dostępu - zaloguj się przez przeglądarkę. ");
            }
            if (!dane.Contains("userIdentityId"))
            {
                ThrowException("Błąd logowania do serwisu transakcyjnego (niezalogowany).\r\nSzczegóły:\r\n" + dane);
            }

            req = CreateGET($"{GetBaseURL()}/frontend-web/api/user_contexts");
            dane = DoGET(req, out curr);
            jDane = JObject.Parse(dane);
            // The context list is stored before ChangeUserProfile, which depends on it.
            _jAUserContexts = jDane["_embedded"]["userContexts"].Value<JArray>();
            ChangeUserProfile();
        }

        /// <summary>
        /// Does nothing when UserContext is empty. "I" or "F" picks the first context whose
        /// businessLine is or is not INDIVIDUAL. Any other value matches by name: a quoted value
        /// needs an exact match, while an unquoted one also accepts a case-insensitive substring.
        /// Each context is tried in list order, so an earlier partial match wins over a later exact
        /// one. Example: "firm" matches "Moja Firma". No match throws with the list.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!string.IsNullOrEmpty(UserContext))
            {
                string uc = UserContext.Trim();
                bool exact = false;
                if (uc.StartsWith("\"") && uc.EndsWith("\""))
                {
                    exact = true;
                    uc = uc.Trim(new char[] { '"' });
                }
                string userContextId = "";
                foreach (JToken cx in _jAUserContexts)
                {
                    bool isIndividual = cx["businessLine"].Value<string>().ToUpper() == "INDIVIDUAL";
                    string nazwaKontekstu = cx["userContextName"].Value<string>();
                    if (uc == "I" || uc == "F")
                    {
                        if (isIndividual && uc == "I") { userContextId = cx["id"].Value<string>(); break; }
                        if (!isIndividual && uc == "F") { userContextId = cx["id"].Value<string>(); break; }
                    }
                    else
                    {
                        if (nazwaKontekstu == uc) { userContextId = cx["id"].Value<string>(); break; }   // Najlepiej - dokładnie takie samo
                        if (!exact && nazwaKontekstu.ToUpper().Contains(uc.ToUpper())) { userContextId = cx["id"].Value<string>(); break; }    // Albo chociaż zawierające podany string, jeżeli nie zastrzegliśmy "nazwy dokładnej"
                    }
                }

                if (!string.IsNullOrEmpty(userContextId))
                {
                    string curr = "";
                    JObject j = null;
                    // The switch reply gives a redirectUrl that must be visited; the ids are then
                    // read again because they belong to the chosen context.
                    string dane = DoGET(GetBaseURL() + "/frontend-web/api/context/switchContext/" + userContextId, out curr);
                    j = JObject.Parse(dane);
                    dane = DoGET(
                        GetBaseURL() + j["redirectUrl"].Value<string>()
                        , out curr);
                    dane = DoGET(GetBaseURL() + "/frontend-web/api/user/get/user_authentication_details.json", out curr);
                    try
                    {
                        JObject jDane = JObject.Parse(dane);
                        _customerId = jDane["userIdentityId"]["id"].ToObject<long>();
                        _accessProfileId = jDane["userIdentityId"]["accessProfileId"].ToObject<long>();
                    }
                    catch (Exception ex)
                    {
                        ThrowException(ex.Message + "\r\nDane:\r\n" + dane);
                    }
                }
                else
                    ThrowException($"Podany kontekst '{UserContext}' nie został odnaleziony.\r\nDane:\r\n{_jAUserContexts.ToString(Formatting.Indented)}");
            }
        }

        protected override void PerformLogoutImplementation()
        {
            // The token is passed as a query parameter because this plain GET goes to a page, not
            // to the API.
            DoGET(GetBaseURL() + "/frontend-web/app/logout.html?X-XSRF-TOKEN=" + _xsrfToken);
            return;
        }
        #endregion
    }

}
