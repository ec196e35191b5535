/*
 * Logs a user into a bank's web login service through JSON REST calls and keeps the session token,
 * trusted-device value and user context ids in fields. PerformLogonImplementation first clears
 * that state and restores a stored trusted-device cookie. It then fetches the login pages, asks
 * checkLogin whether a partial or full password is needed, and posts the credentials with an
 * avatar id. It reads the session token and the user contexts from that reply. After the
 * onboarding and trusted-device checks it may call DisableSca and then ChangeUserProfile.
 * SetCustomHeaders adds the stored token, trusted-device value and context id to the requests it
 * is given, and logout clears the token and trusted-device value.
 */
namespace dorvaRel.SessionManager.Providers
{
    using dorvaRel.Base;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net;
    using System.Text;

    /// <summary>
    /// The NestBankSessionManager is a session manager which provides a 
    /// way to access NestBank <see cref="Base.SessionManagerProviderBase"/> .
    /// 
    /// </summary>
    /// <seealso cref="dorvaRel.SessionManager.Providers.SessionManagerProviderBase" />
    /// <seealso cref="dorvaRel.SessionManager.Interfaces.ISessionManager" />
    public class NestBankSessionManager : SessionManagerProviderBase, Interfaces.ISessionManager
    {
        // https://login.nestbank.pl/login
        private const string ORIGIN_REFERER = "https://login.nestbank.pl";

        #region Provider Properties

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <value>
        /// The name of the provider.
        /// </value>
        public override string ProviderFriendlyName => "Nest Bank";

        /// <summary>
        /// Gets the bank institution the session manager handles.
        /// </summary>
        /// <value>
        /// The bank institution.
        /// </value>
        public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biNestBank;

        /// <summary>
        /// Gets the session manager encoding response.
        /// </summary>
        /// <value>
        /// The session manager encoding response.
        /// </value>
        public override System.Text.Encoding SessionManagerEncodingResponse => System.Text.Encoding.UTF8;
        #endregion

        #region Implementation
        /// <summary>
        /// Sets the custom headers. Leave empty if not used.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            // Only URLs containing "/rest/" or "api2." get the JSON Accept and Content-Type, the
            // Origin, the token and the trusted-device headers.
            if ((req.RequestUri.AbsoluteUri.Contains("/rest/")) || (req.RequestUri.AbsoluteUri.Contains("api2.")))
            {
                req.Accept = "*/*";
                req.Headers.Add("Origin", ORIGIN_REFERER);
                req.ContentType = "application/json";
                // Before logon, or after logout, the token is empty and no Session-Token header is
                // sent.
                if (!string.IsNullOrEmpty(_sessionToken))
                {
                    req.Headers.Add("Session-Token", _sessionToken);
                }
                if (!string.IsNullOrEmpty(_trustedDeviceCookie))
                {
                    // TrimStart removes every leading equals sign, so a stored value "==abc" is
                    // sent as "abc".
                    req.Headers.Add("Trusted-device", _trustedDeviceCookie.TrimStart('='));
                }
            }
            // This sits outside the REST check, so once a context is known, Context-Id is added to
            // every request passed here, including plain page requests.
            if (!string.IsNullOrEmpty(_currentContextId))
            {
                req.Headers.Add("Context-Id", _currentContextId);
            }
        }

        /// <summary>
        /// The names are in the same order as the cases in GetAvatarId, so index plus one equals
        /// the id. The array is used only to list the allowed names in the error message.
        /// </summary>
        private readonly string[] avatarsA = new string[]
        {
            "PIES",
            "PTAK",
            "PREZENT",
            "DONICZKA",
            "DRZEWO",
            "KUBEK",
            "STER",
            "ŁÓDŹ",
            "ROWER",
            "MIŚ",
            "KOT",
            "SŁOŃCE",
            "KAWA",
            "BUT",
            "RYBA",
            "KORONA",
            "DELFIN",
            "TORT",
            "WIATRAK",
            "ROLKI",
            "CZAPKA",
            "ŚNIEG",
            "TENIS",
            "KWIAT"
        };

        /// <summary>
        /// Maps the avatar name taken from Token to an id from 1 to 24. The match ignores case
        /// through ToUpper, so "kot" becomes "KOT" and returns 11. An unknown name goes to
        /// ThrowException with the allowed list, and -1 is returned only if that call comes back.
        /// Token must not be null.
        /// </summary>
        private int GetAvatarId(string avatarName)
        {
            switch (avatarName.ToUpper())
            {
                case "PIES":
                    return 1;
                case "PTAK":
                    return 2;
                case "PREZENT":
                    return 3;
                case "DONICZKA":
                    return 4;
                case "DRZEWO":
                    return 5;
                case "KUBEK":
                    return 6;
                case "STER":
                    return 7;
                case "ŁÓDŹ":
                    return 8;
                case "ROWER":
                    return 9;
                case "MIŚ":
                    return 10;
                case "KOT":
                    return 11;
                case "SŁOŃCE":
                    return 12;
                case "KAWA":
                    return 13;
                case "BUT":
                    return 14;
                case "RYBA":
                    return 15;
                case "KORONA":
                    return 16;
                case "DELFIN":
                    return 17;
                case "TORT":
                    return 18;
                case "WIATRAK":
                    return 19;
                case "ROLKI":
                    return 20;
                case "CZAPKA":
                    return 21;
                case "ŚNIEG":
                    return 22;
                case "TENIS":
                    return 23;
                case "KWIAT":
                    return 24;
                default:
                    this.ThrowException("Podaj poprawną nazwę twojego avatara - dozwolone to... " + string.Join(",", avatarsA));
                    return -1;
            }
        }

        /// <summary>
        /// Performs the logon implementation.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            // Only DisableSca can set this to true, when the user cancels the code prompt or the
            // app confirmation does not succeed.
            cancellation = false;

            // Resetting first means a repeated logon does not send an earlier token or context id
            // in the headers of the requests below.
            _sessionToken = "";
            _trustedDeviceCookie = "";
            _lastContextId = "";
            _currentContextId = "";

            string responseHeader = "";
            string response = "";
            string dataPOST = "";
            JObject jObject = null;
            string trustedDeviceCookie = "";

            _sessionToken = "";
            _trustedDeviceCookie = "";
            // A trusted-device value saved in the provider configuration from an earlier logon is
            // added as a cookie for the login host. It is added only when the value is non-empty.
            JObject sessionInfo = this.GetSessionManagerProviderConfiguration();
            if (sessionInfo != null)
            {
                if (sessionInfo["TrustedDeviceCookie"] != null)
                    trustedDeviceCookie = sessionInfo["TrustedDeviceCookie"].Value<string>() ?? "";
                if (!string.IsNullOrEmpty(trustedDeviceCookie))
                {
                    CookieCollection cookies = this.GetSessionCookies();
                    cookies.Add(new Cookie("Trusted-device-bioUIe9Bpi4dWY0L7Fs4aw", trustedDeviceCookie, "/", "login.nestbank.pl"));
                    this.SetSessionCookies(cookies);
                }
            }

            // A 503 from this first request becomes ThrowServiceNotAvailable. Any other
            // WebException is rethrown unchanged after HandleWebException has read it.
            try
            {
                response = DoGET("https://login.nestbank.pl/", out responseHeader);
            }
            catch (WebException wex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                response = HandleWebException(wex, true, out statusCode);
                if (statusCode == HttpStatusCode.ServiceUnavailable)
                {
                    ThrowServiceNotAvailable();
                }
                throw;
            }

            // The login page is only fetched here; its body is overwritten by the next call.
            response = DoGET("https://login.nestbank.pl/login", out responseHeader);

            // Setting Login through the JObject lets the serializer escape it, unlike plain string
            // concatenation.
            jObject = JObject.Parse("{\"login\":\"\"}");
            jObject["login"] = this.Login;
            dataPOST = jObject.ToString(Newtonsoft.Json.Formatting.None);
            response = DoPOST("https://login.nestbank.pl/rest/v1/auth/checkLogin", dataPOST, out responseHeader);
            // Any non-empty text returned in responseHeader stops the logon. Text containing
            // "limit" gets the overload message, and any other text gets the general logon error.
            if (responseHeader.Contains("limit"))
            {
                ThrowException("Serwis transakcyjny jest przeciążony.\r\n" + responseHeader);
            }
            else if (!string.IsNullOrEmpty(responseHeader))
            {
                ThrowException("Błąd podczas logowania do banku.\r\n" + responseHeader);
            }
            jObject = JObject.Parse(response);
            
            // loginProcess picks the next request: "PARTIAL_PASSWORD" builds a masked password,
            // "FULL_PASSWORD" sends the whole password, and any other value throws.
            string step = jObject["loginProcess"].Value<string>();
            bool partialPassword = false;
            if (step == "PARTIAL_PASSWORD")
            {
                partialPassword = true;
                // passwordKeys are 1-based character positions. For keys [2,5] and the password
                // "secret1", the object becomes {"2":"e","5":"e"}. Keys larger than
                // Password.Length are left out, and the characters are read from _password.
                JArray jAPwdKeys = (JArray)jObject["passwordKeys"];
                JObject jObjectPwdKeys = new JObject();
                for (int i = 0; i < jAPwdKeys.Count; i++)
                {
                    int key = jAPwdKeys[i].Value<int>();
                    if (key <= Password.Length)
                    {
                        jObjectPwdKeys[key.ToString()] = _password.Substring(key - 1, 1);
                    }
                }

                // The avatar id is joined in as a bare JSON number. Login and the masked password
                // are assigned afterwards so the serializer escapes them.
                jObject = JObject.Parse("{\"login\":\"\",\"maskedPassword\":null,\"avatarId\":" + GetAvatarId(Token) + ",\"loginScopeType\":\"WWW\"}");
                jObject["login"] = Login;
                jObject["maskedPassword"] = jObjectPwdKeys;
                dataPOST = jObject.ToString(Newtonsoft.Json.Formatting.None);
            }
            else if (step == "FULL_PASSWORD")
            {
                // Same body as the partial case, but with the whole password as a string instead
                // of a masked-password object.
                jObject = JObject.Parse("{\"login\":\"\",\"password\":\"\",\"avatarId\":" + GetAvatarId(Token) + ",\"loginScopeType\":\"WWW\"}");
                jObject["login"] = Login;
                jObject["password"] = Password;
                dataPOST = jObject.ToString(Newtonsoft.Json.Formatting.None);
            }
            else
            {
                ThrowException("Nieznany typ hasła: " + step);
            }

            // The flag selects the partial or full password endpoint. A 400 whose body contains
            // "login.failed" is reported as failed authorization. Any other failure is rethrown
            // with the stage name and the response body.
            try
            {
                response = DoPOST(partialPassword ? "https://login.nestbank.pl/rest/v1/auth/loginByPartialPassword" : "https://login.nestbank.pl/rest/v1/auth/loginByFullPassword", dataPOST, out responseHeader);
            }
            catch (WebException wex2)
            {
                string response2 = "";
                HttpStatusCode code = HttpStatusCode.OK;
                response2 = HandleWebException(wex2, true, out code);
                if ((code == HttpStatusCode.BadRequest) && response2.Contains("login.failed"))
                {
                    ThrowAuthorizedHasFailed();
                }
                ThrowException("Błąd podczas logowania do banku (etap: auth/password): " + wex2.Message + ".\r\nDane:\r\n" + response2);
            }
            // The token is read from the headers recorded for the password POST. Without it, no
            // later REST call can be authenticated, so the logon stops here.
            if (_lastResponseHeaders["Session-Token"] == null)
            {
                ThrowException("Nie zalogowano użytkownika - brak informacji o Session-Token.\r\nDane:\r\n" + response);
            }
            _sessionToken = _lastResponseHeaders["Session-Token"];
            // When the server returns Trusted-Device-Id, that value is stored as a cookie.
            // _trustedDeviceCookie, however, takes the value restored from configuration, not the
            // new header.
            if (_lastResponseHeaders["Trusted-Device-Id"] != null)
            {
                _trustedDeviceCookie = trustedDeviceCookie;
                string tdCookie = _lastResponseHeaders["Trusted-Device-Id"];
                CookieCollection cookies2 = this.GetSessionCookies();
                cookies2.Add(new Cookie("Trusted-device-id", tdCookie, "/", "login.nestbank.pl"));
                this.SetSessionCookies(cookies2);
            }

            jObject = JObject.Parse(response);
            // The first context flagged "selected" becomes the current one. If none is flagged,
            // the id stays empty and the check at the end throws.
            _jAUserContexts = jObject["userContexts"].Value<JArray>();

            foreach (JToken jToken in _jAUserContexts)
            {
                if (jToken["selected"].Value<bool>())
                {
                    _currentContextId = jToken["id"].Value<long>().ToString();
                    break;
                }
            }
            // Starting both ids equal gives ChangeUserProfile a fromContextId to send if it
            // switches context.
            _lastContextId = _currentContextId;

            // The onboarding status reply is only parsed. On failure, the error includes the
            // context id and the context list to help diagnosis.
            try
            {
                response = DoGET("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/onboarding/status");
                jObject = JObject.Parse(response);
            }
            catch (WebException wex12)
            {
                string response3 = "";
                HttpStatusCode code2 = HttpStatusCode.OK;
                response3 = HandleWebException(wex12, true, out code2);
                ThrowException("Błąd podczas logowania do banku (etap: onboarding/status): " + wex12.Message + ".\r\nDane:\r\n" + response3 + "\r\n" + _currentContextId + "\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None));
            }
            // The parsed reply of this check is the one whose dashboardSca flag is tested below.
            try
            {
                response = DoGET("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/trustedDevices/check");
                jObject = JObject.Parse(response);
            }
            catch (WebException wex13)
            {
                string response4 = "";
                HttpStatusCode code3 = HttpStatusCode.OK;
                response4 = HandleWebException(wex13, true, out code3);
                ThrowException("Błąd podczas logowania do banku (etap: trustedDevices/check): " + wex13.Message + ".\r\nDane:\r\n" + response4 + "\r\n" + _currentContextId + "\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None));
            }

            // If the user cancels inside DisableSca, cancellation becomes true, but logon still
            // goes on to profile selection.
            if (jObject["dashboardSca"].Value<bool>())
            {
                this.DisableSca(ref cancellation);
            }

            // ChangeUserProfile can replace the context chosen above with one that matches
            // UserContext.
            this.ChangeUserProfile();

            // This runs after profile selection, so it catches the case where no context was ever
            // selected.
            if (string.IsNullOrEmpty(_currentContextId))
            {
                ThrowException("Nie odnaleziono kontekstu użytkownika '" + this.UserContext + "'.\r\nDane:\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None));
            }
            response = "";
        }

        /// <summary>
        /// Sends prepareSign to get the authorization method, SMS counter, identifier and the
        /// object to sign. For SMS it asks the host for a code and posts it with the object's id
        /// and digest. For the mobile-app method it asks the host to prompt the user and then polls
        /// for the result. A cancel sets cancellation through the ref parameter, and an unknown
        /// method throws.
        /// </summary>
        protected void DisableSca(ref bool cancellation)
        {
            string dataPOST = "";
            string resp = "";
            string responseHeader = "";

            // Both request URLs embed the context id, so an empty id would give invalid paths.
            if (string.IsNullOrEmpty(_currentContextId))
            {
                ThrowException("Brak aktywnego kontekstu użytkownika.\r\nDane:\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None));
            }
            dataPOST = "{\"disableDashboardSca\":true}";
            try
            {
                resp = DoPOST("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/dashboardSca/prepareSign?signedOperation=confirmation", dataPOST, out responseHeader);
            }
            catch (WebException wex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                string response = HandleWebException(wex, true, out statusCode);
                ThrowException("Wystąpił błąd przy próbie wyłączenia ograniczeń SCA: " + wex.Message + ".\r\nDane:\r\n" + response);
            }
            JObject jObject = JObject.Parse(resp);
            string authorizationMethod = jObject["authorizationMethod"].Value<string>();
            string authCountNumber = jObject["authCountNumber"].Value<string>();
            string authIdentifier = jObject["authIdentifier"].Value<string>();
            // Only the first entry of "objects" is signed, and its id and digest are copied into
            // the sign request.
            JObject jObjectToSign = jObject["objects"].Value<JArray>()[0].Value<JObject>();
            string id = jObjectToSign["id"].Value<string>();
            string digest = jObjectToSign["digest"].Value<string>();
            if (authorizationMethod == "SMS")
            {
                Events.AuthenticationCodeRequestedEA ea = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
                ea.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                // The host's code must match six digits. The hint shows the SMS counter and the
                // local time so the user can match the right message.
                ea.AuthCodeValidator = @"\d{6}";
                ea.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", authCountNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                OnAuthenticationCodeRequested(ea);
                if (ea.Cancel)
                {
                    cancellation = true;
                    return;
                }
                string authCode = ea.AuthCode;

                // The id is inserted unquoted, so it must be numeric text for the body to stay
                // valid JSON.
                dataPOST = "{\"authorizationPassword\":\"\",\"credential\":\"" + authCode + "\",\"signedObject\":{\"$objectType\":\"dashboardScaSignableObject\",\"id\":" + id + ",\"digest\":\"" + digest + "\",\"relatedContextId\":null,\"disableDashboardSca\":true,\"signedProperties\":[],\"activeLogin\":false}}";
                try
                {
                    resp = DoPOST("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/dashboardSca/sign?signedOperation=dashboardSca", dataPOST, out responseHeader);

                }
                catch (WebException wex2)
                {
                    string response2 = "";
                    HttpStatusCode code = HttpStatusCode.OK;
                    response2 = HandleWebException(wex2, true, out code);
                    // A 400 whose body contains this text is treated as a wrong code. Any other
                    // failure is rethrown unchanged.
                    if ((code == HttpStatusCode.BadRequest) && response2.Contains("Niepoprawny kod SMS"))
                    {
                        ThrowAuthorizedHasFailed();
                    }
                    throw;
                }
                // The sign reply is only parsed, so a body that is not JSON throws here.
                JObject jObject2 = JObject.Parse(resp);
                return;
            }
            else if (authorizationMethod == "FINANTEQ_TOKEN")
            {
                Events.AuthenticationCodeRequestedEA ea = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
                ea.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                ea.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
                OnAuthenticationCodeRequested(ea);
                if (ea.Cancel)
                {
                    cancellation = true;
                    return;
                }
                // Waits 3 s and then polls every 5 s. It stops with cancellation once more than
                // 1.8 minutes (108 s) have passed since the loop began, or after a poll returns
                // CANCEL or EXPIRED. Ignoring request time, that is at most about 21 polls. Only
                // "SUCCESS" ends the loop normally.
                SlowDown(3000);
                DateTime timeOutCheck = DateTime.Now;
                string statusInfo = "";
                do
                {
                    if (((DateTime.Now - timeOutCheck).TotalMinutes > 1.8) ||
                        (statusInfo == "CANCEL") ||
                        (statusInfo == "EXPIRED"))
                    {
                        cancellation = true;
                        return;
                    }
                    SlowDown(5000);
                    resp = DoGET("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/authorization/getCrossChannelAuthorizationStatus");
                    JObject jObjAuth = JObject.Parse(resp);
                    // For a JSON string value, ToString gives the raw text without quotes, so the
                    // comparisons work on plain words.
                    statusInfo = jObjAuth["status"].ToString();
                } while (statusInfo != "SUCCESS");
                JObject jObject2 = JObject.Parse(resp);
                return;
            }
            // Reached only when the method is neither SMS nor the mobile-app token.
            ThrowException("Błąd logowania - nieznany rodzaj autoryzacji.\r\nDane:\r\n" + resp);
        }

        /// <summary>
        /// Selects the current user profile (currentContextId).
        /// </summary>
        protected override void ChangeUserProfile()
        {
            // An empty UserContext keeps the context chosen at logon. A value in double quotes,
            // such as "\"Shop\"", is trimmed and matched only by exact name. Two quote characters
            // with nothing between them fall back to the context flagged selected.
            if (!string.IsNullOrEmpty(this.UserContext))
            {
                string userContext = this.UserContext.Trim();
                bool exact = false;
                if (userContext.StartsWith("\"") && userContext.EndsWith("\""))
                {
                    exact = true;
                    userContext = userContext.Trim('\"');
                }
                string id = "";
                foreach (JToken jToken in _jAUserContexts)
                {
                    if (string.IsNullOrEmpty(userContext))
                    {
                        if (jToken["selected"].Value<bool>())
                        {
                            id = jToken["id"].Value<long>().ToString();
                            break;
                        }
                    }
                    else if ((userContext.ToUpper() == "I") || (userContext.ToUpper() == "F"))
                    {
                        if ((jToken["type"].Value<string>().ToUpper() == "PRIVATE") && (userContext.ToUpper() == "I"))
                        {
                            id = jToken["id"].Value<long>().ToString();
                            break;
                        }
                        if ((jToken["type"].Value<string>().ToUpper() == "CORPORATE") && (userContext.ToUpper() == "F"))
                        {
                            id = jToken["id"].Value<long>().ToString();
                            break;
                        }
                    }
                    else
                    {
                        // The loop stops at the first entry that matches by name, whether exactly
                        // or by substring. For contexts "Shop North" then "Shop", the input Shop
                        // picks "Shop North" by substring. Quoting the input forces the exact
                        // match.
                        string s = jToken["name"].Value<string>();
                        if (s.ToUpper() == userContext.ToUpper())
                        {
                            id = jToken["id"].Value<long>().ToString();
                            break;
                        }
                        if (!exact && s.ToUpper().Contains(userContext.ToUpper()))
                        {
                            id = jToken["id"].Value<long>().ToString();
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(id))
                {
                    // Before the id switches, the server is told the new last context and its
                    // dashboard config is loaded. After logon, _lastContextId equals
                    // _currentContextId, so fromContextId is the context selected at logon.
                    if (!string.IsNullOrEmpty(_currentContextId))
                    {
                        string responseHeader;
                        HttpWebRequest req = CreateJsonPOST("https://login.nestbank.pl/rest/v1/context/" + id + "/userSettings/general/setLastContext/" + id);
                        // The last context id is joined in as a bare number, so it must be numeric
                        // text.
                        DoPOST(req, "{\"fromContextId\":" + _lastContextId + "}", out responseHeader);
                        DoGET("https://login.nestbank.pl/rest/v1/context/" + id + "/dashboard/www/config");
                    }
                    _lastContextId = _currentContextId;
                    _currentContextId = id;
                    return;
                }
                // Reached when no entry matched; the message lists every context, indented.
                ThrowException("Podany kontekst '" + this.UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + (_jAUserContexts.ToString(Newtonsoft.Json.Formatting.Indented)));
            }
        }

        /// <summary>
        /// Formally perform a logout, which shuts down active sessions etc.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            // The logout error goes through HandleWebException and is then swallowed, so the
            // fields below are always cleared.
            try
            {
                string response = this.DoGET("https://login.nestbank.pl/rest/v1/auth/logout");
            }
            catch (System.Net.WebException wex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                string response = this.HandleWebException(wex, false, out statusCode);
            }

            // With these empty, SetCustomHeaders stops sending the token and trusted-device
            // headers. The context ids are kept until the next logon resets them.
            _sessionToken = "";
            _trustedDeviceCookie = "";
        }

        /// <summary>
        /// Taken from the Session-Token response header of the password step and sent back on REST
        /// requests.
        /// </summary>
        protected string _sessionToken = "";
        /// <summary>
        /// Holds the trusted-device value restored from configuration; it is set only when the
        /// server also returns Trusted-Device-Id.
        /// </summary>
        protected string _trustedDeviceCookie = "";
        /// <summary>
        /// The context that was current before the last switch; sent as fromContextId.
        /// </summary>
        protected string _lastContextId = "";
        /// <summary>
        /// The numeric context id as text; it is embedded in REST paths and in the Context-Id
        /// header.
        /// </summary>
        protected string _currentContextId = "";
        /// <summary>
        /// The userContexts array from the password reply; ChangeUserProfile and error messages
        /// read it. It is null until a logon reaches that point.
        /// </summary>
        protected JArray _jAUserContexts;
        #endregion
    }
}
