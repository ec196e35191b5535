/*
 * Logs into a bank's internet currency-exchange service over HTTP and keeps that single session
 * usable for later requests. PerformLogonImplementation runs a fixed sequence: it loads the login
 * page, restores a configured trusted-device cookie, asks which password type applies, sends the
 * full or masked password, and handles an optional SMS or mobile-push second step. It ends by
 * loading the list of available contexts and taking a CSRF token from the response headers.
 * _csrfToken and _jAContextList are shared state: SetCustomHeaders adds the token to requests, and
 * ChangeUserProfile needs the context list that the logon has already filled.
 */
using System;
using System.Text;
using System.Net;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;

namespace dorvaRel.SessionManager.Providers
{
    public class AliorKantorSessionManager : SessionManagerProviderBase, ISessionManagerSingleSession
    {
        #region ISessionManagerProvider - properties
        public override string ProviderFriendlyName { get { return "Alior Bank (kantor internetowy)"; } }
        public override BankInstitutions BankInstitution { get { return BankInstitutions.biAliorBankKantor; } }
        public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }
        #endregion

        #region ISessionManagerProvider - methods
        /// <summary>
        /// Origin goes on every request passed here, but the CSRF header only once a token has been
        /// captured, so requests made before the first capture carry Origin alone.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            req.Headers.Add("Origin", "https://systemkantor.aliorbank.pl");
            if (!String.IsNullOrEmpty(_csrfToken))
            {
                req.Headers.Add("X-CSRF-TOKEN", _csrfToken);
            }
        }

        /// <summary>
        /// Sets cancellation to true and returns early when the user cancels a second-step prompt
        /// or a push approval times out or is rejected; every other failure goes through the Throw
        /// helpers.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            string url;
            string response;
            string req;
            HttpWebRequest req1;

            cancellation = false;

            url = "";
            response = "";
            req = "";
            // The redirect target shows whether the service is down: a final URL with any of these
            // path fragments is reported as service unavailable before credentials are sent.
            response = DoGET("https://systemkantor.aliorbank.pl/login", out url);
            if (url.Contains("komunikat") || url.Contains("niedostepnosc") ||
                url.Contains("informacje") || url.Contains("prace-serwisowe"))
            {
                ThrowServiceNotAvailable();
            }

            JObject jO;
            jO = this.GetSessionManagerProviderConfiguration();
            // An optional TrustedDeviceCookie value from the provider configuration is added as
            // the browser-id cookie before login, so the server can see an already trusted
            // browser; an empty value adds nothing.
            if (jO is object && jO["TrustedDeviceCookie"] is object)
            {
                string s;
                s = (jO["TrustedDeviceCookie"] as JToken).Value<string>() ?? "";
                if (!String.IsNullOrEmpty(s))
                {
                    CookieCollection ccCookies;
                    ccCookies = GetSessionCookies();
                    ccCookies.Add(new Cookie("browser-id", s, "/", "systemkantor.aliorbank.pl"));
                    SetSessionCookies(ccCookies);
                }
            }

            // Building from a template and then assigning Login lets JObject handle escaping of
            // the login string.
            jO = JObject.Parse("{\"login\":\"\"}");
            jO["login"] = Login;
            req = jO.ToString(Newtonsoft.Json.Formatting.None);

            req1 = CreateJsonPOST("https://systemkantor.aliorbank.pl/login/password");
            response = DoPOST(req1, req);

            // The password/login reply gives the password type and, for masked passwords, an array
            // of booleans with one entry per password position.
            jO = JObject.Parse(response);

            string passwordType;
            passwordType = jO["type"].ToString();
            JArray passwordMask;
            passwordMask = null;
            if (jO["mask"] is object)
            {
                passwordMask = jO["mask"] as JArray;
            }

            jO = JObject.Parse("{\"username\":\"\",\"password\":\"\",\"refConsentHash\":\"\"}");
            jO["username"] = Login;
            if (passwordType == "MASKED") // maskowane
            {
                JArray jA;
                string p;
                jA = passwordMask;
                p = "";
                // Only positions marked true in the mask are sent, in order; with Password
                // "secret1" and mask [true,false,true,false,false,true], indexes 0, 2 and 5 give
                // "sct", and index 6 stops the loop because it lies past the mask.
                for (int i = 0; i < Password.Length; i++)
                {
                    if (i > jA.Count - 1)
                    {
                        break;
                    }
                    if (jA[i].Value<bool>() == true)
                    {
                        p = p + Password[i].ToString();
                    }
                }
                jO["password"] = p;
            }
            else if (passwordType == "FULL") // całe
            {
                jO["password"] = Password;
            }
            else // nieznany typ hasła
            {
                ThrowException("Błąd logowania - nieznany typ hasła.\r\nDane:\r\n" + response);
            }

            req = jO.ToString(Newtonsoft.Json.Formatting.None);
            req1 = CreateJsonPOST("https://systemkantor.aliorbank.pl/login");
            response = DoPOST(req1, req);

            jO = JObject.Parse(response);
            // An authorization value of "failed" means the credentials were rejected; any other
            // value goes on to the requiredStep check.
            if (jO["authorization"].ToString() == "failed")
            {
                ThrowAuthorizedHasFailed();
            }
            // A second factor is needed only when requiredStep is SCA_CONFIRMATION; otherwise the
            // flow skips straight to loading contexts.
            if (jO["requiredStep"].Value<string>() == "SCA_CONFIRMATION")
            {
                // The 2fa endpoints need the CSRF header, so a token is fetched from this page
                // first; SetCustomHeaders adds it to the following requests.
                response = DoGET("https://systemkantor.aliorbank.pl/dashboard/accounts", out url);
                _csrfToken = _lastResponseHeaders["X-CSRF-TOKEN"];
                if (String.IsNullOrEmpty(_csrfToken))
                {
                    ThrowException("Błąd logowania - krok sms - brak wymaganego tokena CSRF.");
                }

                response = DoGET("https://systemkantor.aliorbank.pl/login/2fa/init", out url);
                jO = JObject.Parse(response);
                string authMethod;
                string codeNumber;
                string authorizationToken;
                string authorizationRequired;
                authMethod = jO["authMethod"].Value<string>();
                codeNumber = jO["codeNumber"].Value<string>();
                authorizationToken = jO["authorizationPushWWWToken"].Value<string>();
                authorizationRequired = jO["authorizationRequired"].Value<string>();
                // The 2fa init reply decides the route: SMS asks the user for a code, PUSH waits
                // for approval in the mobile app, and any other method ends the logon with an
                // exception.
                if (authMethod == "SMS")
                {
                    AuthenticationCodeRequestedEA args;
                    args = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    args.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    // The validator pattern tells the caller to expect exactly six digits; the
                    // hint shows the SMS sequence number and the local time of the request.
                    args.AuthCodeValidator = @"\d{6}";
                    args.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", codeNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));

                    OnAuthenticationCodeRequested(args);
                    if (args.Cancel == true)
                    {
                        cancellation = true;
                        return;
                    }

                    string code;
                    code = args.AuthCode;
                    // The body is built by string concatenation, so authorizationRequired must be
                    // the text of a JSON boolean (lowercased here) and codeNumber must already be
                    // numeric text.
                    req = "{\"authorizationRequired\":" + authorizationRequired.ToLower() + ",\"codeNumber\":" + codeNumber + ",\"credential\":\"" + code + "\",\"authorizationPushWWWToken\":null,\"saveBrowserAsTrusted\":false}";
                    req1 = CreateJsonPOST("https://systemkantor.aliorbank.pl/login/2fa/confirm/sms");
                    response = DoPOST(req1, req);

                    jO = JObject.Parse(response);
                    if (response.Contains("Nieprawidłowy kod SMS"))
                    {
                        ThrowAuthorizedHasFailed();
                    }
                }
                else if (authMethod == "PUSH")
                {
                    AuthenticationCodeRequestedEA args;
                    args = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    args.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    args.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";

                    OnAuthenticationCodeRequested(args);
                    if (args.Cancel == true)
                    {
                        cancellation = true;
                        return;
                    }

                    // Polling starts after an initial 3 s pause and then waits 5 s before each
                    // status request.
                    SlowDown(3000);

                    DateTime startTime;
                    string authStatus;
                    startTime = DateTime.Now;
                    authStatus = "";
                    do
                    {
                        // The check runs before each poll: past 1.8 minutes (108 s) of waiting, or
                        // after a REJECTED status, the logon is cancelled rather than thrown; the
                        // first pass always continues because authStatus is still empty.
                        if ((DateTime.Now - startTime).TotalMinutes > 1.8 || authStatus == "REJECTED")
                        {
                            cancellation = true;
                            return;
                        }
                        SlowDown(5000);
                        req1 = CreateJsonGET("https://systemkantor.aliorbank.pl/auth_push/" + authorizationToken + "/status");
                        response = DoGET(req1);
                        jO = JObject.Parse(response);
                        authStatus = jO["status"].Value<string>();
                    } while (authStatus != "ACCEPTED");

                    // After approval the push token goes in authorizationPushWWWToken and
                    // credential is null, the reverse of the SMS body.
                    req = "{\"authorizationRequired\":" + authorizationRequired.ToLower() + ",\"codeNumber\":" + codeNumber + ",\"credential\":null,\"authorizationPushWWWToken\":\"" + authorizationToken + "\",\"saveBrowserAsTrusted\":false}";
                    req1 = CreateJsonPOST("https://systemkantor.aliorbank.pl/login/2fa/confirm/sms");
                    response = DoPOST(req1, req);

                    jO = JObject.Parse(response);
                }
                else
                {
                    ThrowException("Błąd logowania - nieznana metoda uwierzytelniania.\r\nDane:\r\n" + response);
                }
            }

            // The context list must be loaded before ChangeUserProfile runs, because that method
            // searches _jAContextList.
            GetContextList();
            response = DoGET("https://systemkantor.aliorbank.pl/dashboard", out url);
            // The dashboard reply supplies the token used after logon; an empty or null header
            // value ends the logon with an exception.
            _csrfToken = _lastResponseHeaders["X-CSRF-TOKEN"];
            if (String.IsNullOrEmpty(_csrfToken))
            {
                ThrowException("Błąd logowania - brak wymaganego tokena CSRF.");
            }
        }

        /// <summary>
        /// Replaces _jAContextList with the JSON array returned by the context endpoint; each entry
        /// is read as name.value and cif.value.
        /// </summary>
        private void GetContextList()
        {
            string response;

            response = DoGET("https://systemkantor.aliorbank.pl/login/context/change");
            _jAContextList = JArray.Parse(response);
        }

        /// <summary>
        /// Does nothing when UserContext is empty. Otherwise it picks the first context, in list
        /// order, whose name matches, posts its cif and takes the new CSRF token from that reply.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!String.IsNullOrEmpty(UserContext))
            {
                string hdr;
                string response;
                string req;
                HttpWebRequest req1;
                hdr = UserContext;
                bool exactMatch = false;
                // A value wrapped in double quotes asks for a whole-name match: "\"Firma A\""
                // matches only a name equal to Firma A, while Firma matches any name containing
                // it; both comparisons ignore case.
                if (hdr.StartsWith("\"") && hdr.EndsWith("\""))
                {
                    exactMatch = true;
                    hdr = hdr.Trim('\"');
                }

                string selectedCif;
                selectedCif = "";
                foreach (JToken jToken in _jAContextList)
                {
                    string s;
                    bool m;
                    s = jToken["name"]["value"].Value<string>();
                    m = false;
                    if (exactMatch)
                    {
                        m = s.ToUpper() == hdr.ToUpper();
                    }
                    else
                    {
                        m = s.ToUpper().Contains(hdr.ToUpper());
                    }
                    if (m)
                    {
                        selectedCif = jToken["cif"]["value"].ToString();
                        break;
                    }
                }
                if (!String.IsNullOrEmpty(selectedCif))
                {
                    // The cif token text goes into the body without quotes, so it is sent as
                    // whatever JSON type the list gave it.
                    req = "{\"selectedCif\":" + selectedCif + "}";
                    req1 = CreateJsonPOST("https://systemkantor.aliorbank.pl/login/context/change");
                    response = DoPOST(req1, req);
                    _csrfToken = _lastResponseHeaders["X-CSRF-TOKEN"];
                    if (String.IsNullOrEmpty(_csrfToken))
                    {
                        ThrowException("Błąd zmiany kontekstu - brak wymaganego tokena CSRF.");
                    }
                }
                else
                {
                    // Nothing matched, so the exception lists every available context to show the
                    // caller valid names.
                    ThrowException("Podany kontekst '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + _jAContextList.ToString(Newtonsoft.Json.Formatting.Indented));
                }
            }
        }

        /// <summary>
        /// Sends a single GET to the logout page; the response and final URL are not examined.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            string url;
            string response;

            url = "";
            response = DoGET("https://systemkantor.aliorbank.pl/logout", out url);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Starts empty so no CSRF header is sent until the first token is read; each capture
        /// overwrites it.
        /// </summary>
        private string _csrfToken = "";
        /// <summary>
        /// Null until GetContextList runs during logon; ChangeUserProfile iterates it directly.
        /// </summary>
        protected JArray _jAContextList;
        #endregion
    }
}
