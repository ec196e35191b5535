/*
 * Logs in to and out of a business online-banking site over HTTP by fetching pages, scraping their
 * hidden form fields and posting them back with the stored credentials. PerformLogonImplementation
 * runs in two stages: the first posts Login and Token, and the second posts the full or masked
 * password plus any SMS or token code the caller supplies through the authentication-code event.
 * TrackHiddenFieldsValues and CollectMatchedHiddenFields share _hiddenFieldsValues, which keeps
 * the latest value of each scraped field across pages and supplies the QuartzStarted value used
 * for QuartzCache. After each step a returned redirect is followed with a GET, and the resulting
 * page text is checked for known messages before going on.
 */
using dorvaRel.Base;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    public class MillenetBiznesSessionManager: SessionManagerProviderBase, ISessionManagerSingleSession
    {
        /// <summary>
        /// Prefix for redirect targets that come back as relative paths, as in the checks that test
        /// for a leading "http".
        /// </summary>
        protected const string ORIGIN = "https://firmy.bankmillennium.pl";
        public override string ProviderFriendlyName
        {
            get
            {
                return "Millennium Bank (Millenet dla Przedsiębiorstw)";
            }
        }
        public override BankInstitutions BankInstitution { get { return BankInstitutions.biMillenetBiznes; } }

        public override Encoding SessionManagerEncodingResponse
        {
            get { return Encoding.UTF8; }
        }
        /// <summary>
        /// The getter ignores _authorized and returns true only when _login, _password and _token
        /// are all non-empty. Setting false clears all three, so the getter then returns false;
        /// setting true only stores the flag.
        /// </summary>
        public override bool Authorized
        {
            get
            {
                if (_login != "" && _password != "" && _token != "")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == false)
                {
                    _login = "";
                    _password = "";
                    _token = "";
                }
                _authorized = value;
            }
        }

        /// <summary>
        /// Keyed by field name, so a later match overwrites an earlier one and the dictionary holds
        /// the newest value seen on any page. Nothing in the shown code clears it.
        /// </summary>
        protected Dictionary<string,string> _hiddenFieldsValues = new Dictionary<string, string>();

        /// <summary>
        /// Returns scraped fields as "&amp;name=value" pairs, each beginning with '&amp;', so the
        /// result can be appended straight to form data. It is empty when nothing matches. Without
        /// quartzOnly, two more input layouts are also scanned, so a field matched by more than one
        /// pattern appears more than once.
        /// </summary>
        protected string TrackHiddenFieldsValues(string responseString, bool quartzOnly = false, string[] excludeFields = null)
        {
            string payload = "";
            MatchCollection mc = null;
            if (quartzOnly == true)
            {
                // Requires type before name, a name starting with "Quartz", and a quoted value
                // that may be empty.
                mc = Regex.Matches(responseString, "<input type=\"hidden\"\\s+name=\"(?<name>Quartz\\S+)\"\\s+value=\"(?<value>[^\"]*)\"", RegexOptions.IgnoreCase);
                payload = CollectMatchedHiddenFields(mc, payload, excludeFields);
            }
            else
            {
                mc = Regex.Matches(responseString, "<input type=\"hidden\"\\s+name=\"(?<name>Quartz\\S+)\"\\s+value=\"(?<value>[^\"]*)\"", RegexOptions.IgnoreCase);
                payload = CollectMatchedHiddenFields(mc, payload, excludeFields);
                // Name-before-type hidden inputs, with an optional id attribute and an optional
                // self-closing slash.
                mc = Regex.Matches(responseString, "<input( id=\"(?<id>\\S+)\"|)\\s+name=\"(?<name>\\S+)\"\\s+type=\"hidden\"\\s+value=\"(?<value>[^\"]*)\"\\s*(/|)>", RegexOptions.IgnoreCase);
                payload = CollectMatchedHiddenFields(mc, payload, excludeFields);
                // Text inputs whose class contains "hidden" and that carry a numeric size
                // attribute.
                mc = Regex.Matches(responseString, "<input name=\"(?<name>\\S+)\" type=\"text\" value=\"(?<value>[^\"]*)\" class=\"[^\"]*hidden[^\"]*\" size=\"\\d+\">", RegexOptions.IgnoreCase);
                payload = CollectMatchedHiddenFields(mc, payload, excludeFields);
            }
            return payload;
        }

        /// <summary>
        /// Skips MaskedPassword and QuartzCache because the logon builds those values itself;
        /// excluded names are neither stored nor added. Values go into the payload URL-encoded as
        /// UTF-8, but into the dictionary unencoded.
        /// </summary>
        private string CollectMatchedHiddenFields(MatchCollection mc, string payload, string[] excludeFields = null)
        {
            foreach (Match m in mc)
            {
                string hid_name = m.Groups["name"].Value;
                string hid_value = m.Groups["value"].Value;
                if (hid_name != "MaskedPassword" && hid_name != "QuartzCache")
                {
                    if (excludeFields == null || !excludeFields.Contains(hid_name))
                    {
                        _hiddenFieldsValues[hid_name] = hid_value;
                        payload += "&" + hid_name + "=" + UrlEncodeExt(hid_value, Encoding.UTF8);
                    }
                }
            }
            return payload;
        }
        /// <summary>
        /// Writes every stored pair as "&amp;key=value" using the raw, unencoded value, in
        /// dictionary enumeration order.
        /// </summary>
        private string GetHiddenFieldsPayload()
        {
            string payload = "";
            foreach (var hf in _hiddenFieldsValues)
            {
                payload += "&" + hf.Key + "=" + hf.Value;
            }
            return payload;
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            string postRedirectionUri = "";
            string postRedirectionContent = "";

            //sprawdzamy czy maintenance break jest zaraz na głównej
            postRedirectionContent = DoGET("https://firmy.bankmillennium.pl/firmy/LoginStepOne?LanguageID=pl-PL", out postRedirectionUri);
            // Follows the redirect, making the target absolute with ORIGIN unless it already
            // starts with "http".
            if (!string.IsNullOrEmpty(postRedirectionUri))
            {
                postRedirectionContent = DoGET(postRedirectionUri.StartsWith("http") ? postRedirectionUri : ORIGIN + postRedirectionUri);
            }
            // A maintenance notice calls the maintenance helper; a page without the expected
            // heading calls the service-unavailable helper.
            if(postRedirectionContent.Contains("Strona jest w trakcie konserwacji.") )
            {
                ThrowServiceMaintenanceBreak();
            }
            if (!postRedirectionContent.Contains("Bankowość elektroniczna dla Przedsiębiorstw"))
            {
                //może to wynikać z prób zasypania serwera
                ThrowServiceNotAvailable();
            }


            //PIERWSZY ETAP LOGOWANIA

            string hf = TrackHiddenFieldsValues(postRedirectionContent);
            // Login goes in unencoded and Token URL-encoded, followed by the hidden fields from
            // the first page. The reply must redirect to a URI containing LoginStepTwo.
            string postData = string.Format("Millecode={0}&UserLogin={1}", Login, UrlEncodeExt(Token)) + hf;
            postRedirectionContent = DoPOST("https://firmy.bankmillennium.pl/firmy/PreLogin", postData, out postRedirectionUri);
            if (!postRedirectionUri.Contains("LoginStepTwo"))
            {
                ThrowException("Błąd przekierowania do fazy drugiej logowania - sprawdź wpisany millekod i login.\r\nDane:\r\n" + postRedirectionUri + "\r\n" + postRedirectionContent);
            }
            if (!string.IsNullOrEmpty(postRedirectionUri))
            {
                postRedirectionContent = DoGET((postRedirectionUri.StartsWith("http") ? postRedirectionUri : ORIGIN + postRedirectionUri));
            }

            // The server's own message that the mask reaches past the password; the error text
            // includes the password length.
            if (postRedirectionContent.Contains("wykracza poza długość wprowadzonego hasła") )
            {
                ThrowException($"Błąd logowania: Pole maski wykracza poza długość wprowadzonego hasła ({Password.Length}).\r\nSprawdź wpisany millekod, login i hasło.\r\nDane:\r\n{postRedirectionContent}");
            }

            //mogą być 2 fazy wprowadzania hasła
            if (!postRedirectionContent.Contains("masked-password") && !postRedirectionContent.Contains("name=\"Password\"") )
            {
                ThrowException("Błąd logowania: Brak informacji o rodzaju hasła.\r\nDane:\r\n" + postRedirectionContent);
            }
            // Decides between per-character boxes and a single Password field for the rest of the
            // stage.
            bool hasMaskedPassword = postRedirectionContent.Contains("masked-password");

            #region skrypt kopiujący quartze
            // The script path is followed by any three characters and then the version text. That
            // text is requested with a "?v=" query, and the response is not used.
            Match mx = Regex.Match(postRedirectionContent, "\"/firmy/scripts/Authentication.{3}(?<v>\\S+)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!mx.Success)
            {
                ThrowException("Błąd logowania - brak skryptu uwierzytelniającego.");
            }
            DoGET("https://firmy.bankmillennium.pl/firmy/scripts/Authentication?v=" + mx.Groups["v"].Value);
            #endregion

            // Rescrapes the second page so that _hiddenFieldsValues holds its QuartzStarted before
            // the next line reads it.
            hf = TrackHiddenFieldsValues(postRedirectionContent);
            // QuartzCache is QuartzStarted parsed as an int, multiplied by the length of its own
            // text; for example "12345" gives 12345 * 5 = 61725. A missing key or non-integer text
            // throws.
            postData = "QuartzCache=" + (int.Parse(_hiddenFieldsValues["QuartzStarted"]) * (_hiddenFieldsValues["QuartzStarted"].Length)).ToString();
            if (hasMaskedPassword)
            {
                // Each match is a one-character password box. A disabled box sends its prefilled
                // value as it stands, and an enabled box sends the password character at
                // pwdFieldIdx. The index grows for every box, disabled ones included, so boxes
                // [enabled, disabled "x", enabled] with password "abc" send a, x, c.
                MatchCollection mc = Regex.Matches(postRedirectionContent, "<input [^<>]* id=\"password\\d+\" maxlength=\"1\" name=\"MaskedPasswordField\" type=\"password\"( value=\"(?<value>.{1})\"|)\\s*/>" );
                int pwdFieldIdx = 0;
                foreach (Match m1 in mc)
                {
                    if (m1.Groups[0].Value.Contains("disabled") )
                    {
                        postData += "&MaskedPassword=" + UrlEncodeExt(m1.Groups["value"].Value);
                    }
                    else if (pwdFieldIdx < Password.Length)
                    {

                        postData += "&MaskedPassword=" + UrlEncodeExt(Password.Substring(pwdFieldIdx, 1));
                    }
                    else
                    {

                        // An enabled box whose position is at or past the end of the password.
                        ThrowException($"Pole maski {pwdFieldIdx} wykracza poza długość wprowadzonego hasła {Password.Length}.\r\nDane:\r\n{m1.Value}");
                    }
                        pwdFieldIdx++;
                }
            }
            else
            {
                postData += "&Password=" + UrlEncodeExt(Password);
            }

            bool smsMode = false;
            bool tokenMode = false;
            // SmsCode is tested before TokenCode, so a page containing both is handled as SMS. A
            // cancelled request sets cancellation and returns without posting; the code is
            // appended unencoded.
            if (postRedirectionContent.Contains("SmsCode") )
            {
                smsMode = true;
                AuthenticationCodeRequestedEA authEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                authEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                authEA.AuthCodeValidator = @"\d{6}";
                // The hint is stamped with the current local time so the user can match it to the
                // SMS received.
                authEA.CodeNoHint = String.Format("SMS z dn. {0}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                OnAuthenticationCodeRequested(authEA);
                if (authEA.Cancel)
                {
                    cancellation = true;
                    return;
                }

                string smsCode = authEA.AuthCode;
                postData += "&SmsCode=" + smsCode;
            }
            else if (postRedirectionContent.Contains("TokenCode") )
            {
                tokenMode = true;
                AuthenticationCodeRequestedEA authEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                authEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.Token;
                authEA.AuthCodeValidator = @"\d{6}";
                authEA.CodeNoHint = String.Format("Podaj wskazanie tokena");
                OnAuthenticationCodeRequested(authEA);
                if (authEA.Cancel)
                {
                    cancellation = true;
                    return;
                }

                string tokenCode = authEA.AuthCode;
                postData += "&TokenCode=" + tokenCode;
            }

            // SMS and token modes each choose a Challenge endpoint when the password is masked and
            // a plain one otherwise. With neither mode, LoginChallenge is used whatever the
            // password type, for example SMS with masked boxes posts to LoginSmsChallenge.
            postRedirectionContent = DoPOST(	smsMode ? (hasMaskedPassword ? "https://firmy.bankmillennium.pl/firmy/LoginStepTwo/LoginSmsChallenge" : "https://firmy.bankmillennium.pl/firmy/LoginStepTwo/LoginSms") : 
                                                tokenMode ? (hasMaskedPassword ? "https://firmy.bankmillennium.pl/firmy/LoginStepTwo/LoginTokenChallenge" : "https://firmy.bankmillennium.pl/firmy/LoginStepTwo/LoginToken") : 
                                                "https://firmy.bankmillennium.pl/firmy/LoginStepTwo/LoginChallenge" ,
                                            postData + hf, out postRedirectionUri);

            if (!string.IsNullOrEmpty(postRedirectionUri))
            {
                postRedirectionContent = DoGET(postRedirectionUri.StartsWith("http") ? postRedirectionUri : ORIGIN + postRedirectionUri);
            }
            // Checks run in order, so the first message found decides the outcome; specific errors
            // come before the generic test for the login word still being on the page.
            if (postRedirectionContent.Contains("Hasło SMS wygasło") ) 
            {
                ThrowException("Błąd logowania - Hasło SMS wygasło.");
            }
            if (postRedirectionContent.Contains(">Nieprawidłowy MilleKod<"))
            {
                ThrowException("Błąd logowania - Nieprawidłowy MilleKod.");
            }
            if (postRedirectionContent.Contains("Podano nieprawidłowy") )
            {
                ThrowAuthorizedHasFailed();
            }
            if (postRedirectionContent.Contains("Niepoprawne hasło lub kod sms.") )
            {
                ThrowAuthorizedHasFailed();
            }
            if (postRedirectionContent.Contains("została nałożona blokada autoryzacji"))
            {
                ThrowException("Brak możliwości zalogowania - została nałożona blokada autoryzacji");
            }
            if (postRedirectionContent.Contains("Logowanie"))
            {
                ThrowException("Nie zalogowano użytkownika.\r\nDane:\r\n" + postRedirectionContent);
            }
            // Success needs the home-page path in either the redirect URI or the page content.
            if (!postRedirectionUri.Contains("/firmy/Common/HomePage") && !postRedirectionContent.Contains("/firmy/Common/HomePage"))
            {
                ThrowException("Brak przekierowania na stronę startową.\r\n" + postRedirectionUri + "\r\nDane:\r\n" + postRedirectionContent);
            }
            // Refreshes stored hidden fields from the home page; the returned payload is
            // discarded.
            hf = TrackHiddenFieldsValues(postRedirectionContent);
            postRedirectionContent = "";
        }

        /// <summary>
        /// Requests the logout address and follows one redirect; the page content is not checked.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            string postRedirectionUri = "";
            string postRedirectionContent = DoGET("https://firmy.bankmillennium.pl/firmy/Logout.qz", out postRedirectionUri);
            if (!string.IsNullOrEmpty(postRedirectionUri))
            {
                postRedirectionContent = DoGET(postRedirectionUri.StartsWith("http") ? postRedirectionUri : ORIGIN + postRedirectionUri);
            }
        }

    }
}
