/*
 * Signs a user in to a bank's online service over HTTP and keeps that session usable for later
 * requests. Logon walks an OpenID-style chain: it follows redirects from the login page, posts the
 * credentials to a prelogin step, and sends a device value to a strong-authentication step.
 * Depending on the answer, it waits for mobile-app approval, asks for an SMS code, or takes a
 * token directly. It then posts a final login and follows the callback to the dashboard. The tab
 * id and anti-forgery token gathered at the end are added to every later request by
 * SetCustomHeaders. The profile list fetched last lets ChangeUserProfile switch to the context
 * chosen by UserContext.
 */
using dorvaRel.SessionManager.Events;
using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Plugs into the session manager base class by overriding its logon, logout, header and
    /// profile hooks; the base class drives when each one runs.
    /// </summary>
    public class KompaktFinanseSessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        /// <summary>
        /// Parsed profile list from GetContextList; it stays null until a logon succeeds, and
        /// ChangeUserProfile does nothing while it is null.
        /// </summary>
        protected JObject _jOProfiles;
        /// <summary>
        /// Tab id returned by the final login step; while it is empty, SetCustomHeaders does not
        /// send the x-tab-id header.
        /// </summary>
        protected string _ajaxTabId = "";
        /// <summary>
        /// Anti-forgery token read from the setup data at the end of logon; while it is empty, the
        /// verification-token header is omitted.
        /// </summary>
        protected string _antiForgeryToken = "";


        public KompaktFinanseSessionManager()
        {
            // Sets the AppDomain-wide default timeout for Regex matching that has no explicit
            // timeout, so the static Regex.Match calls below give up after 30 seconds instead of
            // running without a limit.
            AppDomain.CurrentDomain.SetData(name: "REGEX_DEFAULT_MATCH_TIMEOUT", data: TimeSpan.FromSeconds(30));
        }
        public override string ProviderFriendlyName
        {
            get
            {
                return "Kompakt Finanse";
            }
        }
        public override IAccount.BankInstitutions BankInstitution
        {
            get
            {
                return IAccount.BankInstitutions.biKompaktFinanse;
            }
        }
        public override Encoding SessionManagerEncodingResponse
        {
            get
            {
                return Encoding.UTF8;
            }
        }
        /// <summary>
        /// A BaseURL value in the provider configuration overrides the built-in default; with no
        /// configuration or no such key, the fixed address is used.
        /// </summary>
        protected virtual string GetBaseURL()
        {
            var jO = this.GetSessionManagerProviderConfiguration();
            if (jO != null && jO["BaseURL"] != null)
            {
                return jO["BaseURL"].Value<string>();
            }
            else
            {
                return "https://online.kompaktfinanse.pl/or";
            }
        }
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            // The base headers are set first, so the values below add to or replace whatever the
            // base class put on the request.
            base.SetCustomHeaders(req);
            if (!String.IsNullOrEmpty(_ajaxTabId))
            {
                req.Headers["x-tab-id"] = _ajaxTabId;
            }
            if (!String.IsNullOrEmpty(_antiForgeryToken))
            {
                req.Headers.Add("x-request-verification-token", _antiForgeryToken);
            }
            // Asks for compressed responses and lets HttpWebRequest decompress gzip and deflate
            // bodies itself, so callers always receive plain text.
            req.Headers[HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
            req.AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
        }
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            HttpWebRequest req = null;
            string jsonRequest = "";
            string respL = "";
            string loginContextUrl = "";
            string resp = "";
            JObject jO = null;
            Match m1 = default(Match);

            // The logon starts from a cleared session token so that state from an earlier session
            // is not carried into the new sign-in.
            ClearSessionToken();

            //logowanie: https://online.kompaktfinanse.pl/or/login
            resp = DoGET("https://online.kompaktfinanse.pl/signin/connect/api/retry");
            // The retry endpoint reports a maintenance window with a "tech-break" marker; in that
            // case logon stops before any credentials are sent.
            if (resp.Contains("\"tech-break\""))
            {
                ThrowServiceMaintenanceBreak();
            }
            resp = DoGET(GetBaseURL() + "/login");
            // The login page sends the browser on through a script assignment; the quoted URL is
            // the start of the authorization chain, and logon cannot continue without it.
            m1 = Regex.Match(resp, @"window.location.href = '(?<url>\S+)'");
            if (!m1.Success)
            {
                ThrowException(@"Brak parametru url dla skryptu signin/connect");
            }
            loginContextUrl = m1.Groups["url"].Value;
            // Builds the return URL that prelogin and finallogin expect by turning the authorize
            // path into its callback form. For example, /x/authorize?ui_locales=pl&a=1 becomes
            // /x/authorize/callback?a=1&suppressed_prompt=login. The locale parameter is dropped
            // because the replaced text includes it.
            string returnUrl = loginContextUrl.Replace("/signin/connect/authorize?ui_locales=pl&", "/signin/connect/authorize/callback?") + "&suppressed_prompt=login";
            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                // Follows up to three hops. The out value of each DoGET is used as the next
                // address, and a relative value is prefixed with the site host. The chain ends at
                // the first empty value, so this sets up the login context cookies before
                // prelogin.
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }
            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }
            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }

            // Starts from a JSON template and fills it in with the indexer, so Json.NET escapes
            // any special characters in the login or password.
            jO = JObject.Parse("{\"language\":\"pl\",\"login\":\"\",\"password\":\"\",\"returnUrl\":\"\"}");
            jO["login"] = Login;
            jO["password"] = Password;
            jO["returnUrl"] = returnUrl;
            jsonRequest = jO.ToString(Formatting.None);
            req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/users/prelogin");
            try
            {
                resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8);
            }
            catch (WebException ex)
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.OK;

                // On an HTTP error, the response body is read back. A status field of 422 in that
                // body is treated as wrong credentials; any other error is reported together with
                // the raw data.
                resp = HandleWebException(ex, true, out httpStatusCode);

                jO = JObject.Parse(resp);
                if ((jO["status"].Value<int>()) == 422)
                {
                    ThrowAuthorizedHasFailed();
                }
                ThrowException("Błąd logowania.\r\nDane:\r\n" + resp);
            }

            jO = JObject.Parse(resp);
            // Anything other than a PreLoginResponse type means the server did not accept the
            // first step, so the strong-authentication requests are not attempted.
            if ((jO["type"].Value<string>() != "PreLoginResponse"))
            {
                ThrowException("Wystąpił problem z logowaniem (etap: prelogin).\r\nDane:\r\n" + resp);
            }

            string fp;
            fp = "";
            // Default value for fp, sent as dfp in the SCA request and in the device
            // initialization. A FingerPrint entry in the configuration replaces it.
            fp = "eJx91H1ME3cYB/D2CuxSmNYascxNO5eYxcSN4D+L2YsvQ8xkatgLxiw5r+0V7nYv3d0VS7LEm4Bz6BiCKCAgOF9AnRaVF7NJ66mIRls2AxQdvqAYl+AUhOloF3d90/rspX+01+/z+b3cc79WO0kbn02y89P0mk9WLDeg+jno40TdYLxBSjI6E16XklKdCQv0qTTOWgQzbiPm2XiSwfn8l36frEUIVv8ieuZJ5KXWqfQ6dNOzr9LBrYySxACp8pAIzP3SL/VTnjM/dxeolSgWHSvdrAaqorsMquHj1VD1exug+vG7JqhqvU6onpS0Q3XT44LqdMk5qPZ6PFB9XdIL1bXRAajcR4eg2j06DFXh0TGo7oz4oepqLkCAOjBSjAB1pLUMqq1/VEH1sKUBqp7xRqjaWpxQlVS3Q/Wg3wXVL1XnoDre74Fqe1UvVI99A1BdqRyC6iffMFR1lWNQST4/VIM7CjRAnQgUa4C67y2H6i9/FVTHvLuhOuVvhOqRpxmqIn8bVM6HbqjOT3RCNTbqherbiR6o2kevQdVZNwRVYOQeVMV1Y1C5RwJQeWoL4oD6s2JLHFBltWVQnazYCVVvTQNUX1UcgKq6xgnV2W0noLrsdkH1zbYuqHa4PVBdKu+D6qprAKqN7Xeg2uUahupC2zhUtzr8UJW0FcYDVXOrOB7+hlrLoboxWAXV9tbdUO0ZbITqSkszVHdvtkFVfsUN1aGbnVD19XuhenCjB6qd/degaioaguq67x5U9wrHoPreF4CqubAgAahfA5sTgBovKIOqPlAN1YmCBqhu+5ugGt3vhKrR3w5V634XVMMT56Ca2OeByjnRC1XHvgGofqu7A9WGfcNQ/VA3DlXnXj9UI7WFL8xeikqPED1KOGw0aSZFA2JE5qKCjcA/J3ghVf2WKl3b99rbyyTdKgldPfh09Nqap5fMpYuZ7819x7L+ZIff8eR63EKVCt2LiuWHVEsOoKoFqjkGRL02VYvqpLWq+oQNu6zTNPW5py6uLpJUC2XUKLkTdao07ar3lxo/JYl1BJ82ZUkuzzGEMSaaGopIOxMbpnxImnlO4KyiMd2S87zPJkzLSdFospO0OI9kg7UFqoUTVwOlcR8koGqd2qDO0qx4c9GaZG1C2OqTImOUj4xMk4pKXrQiIzMdI1lBxFkzYcFwnsfzBUqXvvpjzEQTrAVjSJbBHeHETJM2zMyxIs/R1IxQwtEcj5nsVivBY7k4bcWsNIeL1ORg0ULYxFxlEM7YKEMoIAWKI1kRE0lG8V/YCT4/TEOjwitSk0IBj+eEJwgPtXF0fg7HYpzVKhBiZNLkYEXIxS3KZCLhEO08gdGchXo5mEcDM8fYeEIQSGW0ySaa/7vK5yjVmbFVq9JaZW6cJQVOuWkbaaaMsXWG5Hnl/kO7wUQOI5RnRKGhXWVlLKZmLF+WhdlwHqdpgo5uNLgiSRNU8sr0jzCCJhhCaQjJWggHZld6Q00L5lYTh/FKMxTPkDYGVxoYjIOPyYLzFqUzPJmHi2QeIVBTgpWnOw613/CPCKNJlsD58KrRSswDe+Xf8+iw6cFyHsErInxGMM5EEWaRSslOX5yRGTkrVjtrxpQ5ghu3UIZw6bkjElksWgn3Xjl30ZWF+cojmP2/ZUzgc0zRdS2EyZ4T6ZQyPclaOWpqbCncdOFZGDySkekofSTk8XWRDQrRjOYEInTUFUrpwhljp0UypKMqeioZTllkZSOCOhG0HUHdCNqFGLoRlQ+RJPUNxHg3+PkAkdDHiE7SKNebNDNLNbpKja5eIxkbNWqnRt2uUbs1EtqlUf5vuoNvG9SOtP1Jpz2lY3Kp8bZctMUrz321W3Yc6Zd3vOuTs11n5FUdZ+UtLX3y5p5u+bOTPjl/epecuKlbHjN65ZT043JiymE5aWOWfPDwLLlpfJqcuCtVbjasl/Mq2+SdVKfctcclz5LPy2tsl2WH7oI8qh2WK9POyMVq5NgbfwPo/PLv";
            CookieCollection cc = GetSessionCookies();
            jO = this.GetSessionManagerProviderConfiguration();
            if (jO != null)
            {
                string trustedDeviceCookie;
                trustedDeviceCookie = "";
                if (jO["FingerPrint"] != null)
                {
                    // A FingerPrint key holding null leaves fp empty. An empty fp is then posted
                    // as dfp, and the trusted-device cookie below is skipped.
                    fp = jO["FingerPrint"].Value<string>() ?? "";
                }
                if (jO["TrustedDeviceCookie"] != null)
                {
                    trustedDeviceCookie = jO["TrustedDeviceCookie"].Value<string>() ?? "";
                }
                // The trusted-device cookie is added only when both fp and the stored cookie value
                // are non-empty. The server's IsTrusted answer depends on the two being sent
                // together.
                if (fp != "" && trustedDeviceCookie != "")
                {
                    cc.Add(new Cookie("mBank8", trustedDeviceCookie, "/", "online.kompaktfinanse.pl"));
                }
            }
            // The cookies are written back before the SCA post, so the added cookie goes out with
            // that request.
            SetSessionCookies(cc);

            jO = JObject.Parse("{\"dfp\":\"\"}");
            jO["dfp"] = fp;
            jsonRequest = jO.ToString(Formatting.None);
            req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/sca");
            resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8);

            jO = JObject.Parse(resp);

            string token;
            token = "";
            string imsStatus;
            imsStatus = jO["imsStatus"].Value<string>();
            // NotTrusted means the server does not recognise this device. A new device is
            // registered through the mediator, and the answer names the authorization method it
            // wants.
            if (imsStatus == "NotTrusted")
            {
                //Logon as a new device or browser
                jO = JObject.Parse("{\"moduleId\":\"IB20\",\"moduleData\":{\"browserName\":\"Chrome\",\"browserVersion\":\"140\",\"osName\":\"Windows\",\"authorizationAction\":1,\"deviceName\":\"Komputer Windows Chrome\",\"dfp\":\"\"}}");
                // The device description is fixed apart from dfp, which carries the same fp value
                // that was sent to the SCA step.
                jO["moduleData"]["dfp"] = fp;
                jsonRequest = jO.ToString(Formatting.None);
                req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/mediator/initialize");
                resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8);

                jO = JObject.Parse(resp);
                string authorizationType = jO["authorizationData"]["authorizationType"].Value<string>();
                if (authorizationType == "MA")
                {
                    //Mobile approval
                    string authorizationId = jO["authorizationData"]["authorizationId"].Value<string>();

                    // The event gives the host application a chance to prompt the user. Setting
                    // Cancel ends logon with cancellation set to true and does not throw.
                    AuthenticationCodeRequestedEA codeEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    codeEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    codeEA.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
                    this.OnAuthenticationCodeRequested(codeEA);
                    if (codeEA.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    //Check status
                    SlowDown(3000);
                    DateTime dt = DateTime.Now;
                    string authorizationStatus = "";
                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                    // Polls the mediator status until approval, cancellation or timeout. A 204
                    // NoContent reply means there is no decision yet, so the body is not parsed
                    // and the previous status is kept. After 4.8 minutes, that is 288 seconds from
                    // dt, logon ends as cancelled rather than failed.
                    for (; ; )
                    {
                        if ((DateTime.Now - dt).TotalMinutes > 4.8 || authorizationStatus == "AuthCancel" || authorizationStatus == "???")
                        {
                            cancellation = true;
                            return;
                        }
                        SlowDown(5000);
                        jO = JObject.Parse("{\"authorizationId\":\"\"}");
                        jO["authorizationId"] = authorizationId;
                        jsonRequest = jO.ToString(Formatting.None);
                        req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/mediator/status");
                        resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8, 0, out httpStatusCode);
                        if (httpStatusCode != HttpStatusCode.NoContent)
                        {
                            jO = JObject.Parse(resp);
                            authorizationStatus = jO["authorizationStatus"].Value<string>();
                            if (authorizationStatus == "Authorized")
                            {
                                break;
                            }
                        }
                    }
                    // At the break, resp still holds the last status body, the one that reported
                    // Authorized. Its postResult carries the token for finallogin.
                    jO = JObject.Parse(resp);
                    token = jO["postResult"]["token"].Value<string>();
                }
                else if (authorizationType == "SMS")
                {
                    //SMS Code verification
                    string authorizationId = jO["authorizationData"]["authorizationId"].Value<string>();

                    // The authorization number is shown in the hint so the user can match it to
                    // the SMS received. The validator accepts eight digits.
                    int authorizationNumber = jO["authorizationData"]["authorizationNumber"].Value<int>();
                    AuthenticationCodeRequestedEA codeEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    codeEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    codeEA.AuthCodeValidator = @"\d{8}";
                    codeEA.CodeNoHint = "SMS nr " + authorizationNumber + " z dn. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    this.OnAuthenticationCodeRequested(codeEA);
                    if (codeEA.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    string smsCode = codeEA.AuthCode;
                    jO = JObject.Parse("{\"authorizationType\":\"\",\"authorizationCode\":\"\",\"authorizationId\":\"\"}");
                    jO["authorizationType"] = "SMS";
                    jO["authorizationCode"] = smsCode;
                    jO["authorizationId"] = authorizationId;
                    jsonRequest = jO.ToString(Formatting.None);
                    req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/mediator/authorize");
                    try
                    {
                        resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8);
                    }
                    catch (WebException ex)
                    {
                        HttpStatusCode httpStatusCode = HttpStatusCode.OK;

                        // A rejected SMS code arrives as an HTTP error. Its body is read and
                        // included in the exception text.
                        resp = HandleWebException(ex, true, out httpStatusCode);
                        ThrowException("Błąd logowania na etapie silnego uwierzytelniania SMS.\r\nDane:\r\n" + resp);
                    }

                    jO = JObject.Parse(resp);
                    token = jO["postResult"]["token"].Value<string>();
                }
                else
                {
                    ThrowException("Błąd logowania - nieznany typ silnego uwierzytelniania.\r\nDane:\r\n" + resp);
                }
            }
            else if (imsStatus == "IsTrusted")
            {
                //Logon - fingerprint is OK
                token = jO["token"].Value<string>();
            }
            else if (imsStatus == "Suspicious")
            {
                // Suspicious and any other unrecognised status stop logon with the SCA response
                // attached, so no finallogin is attempted without a token.
                ThrowException("Błąd logowania: SCA suspicious.\r\nDane:\r\n" + resp);
            }
            else
            {
                ThrowException("Błąd logowania: nieznany tryb SCA.\r\nDane:\r\n" + resp);
            }

            // finallogin needs the token from whichever SCA branch ran and the same return URL
            // that was sent at prelogin.
            jO = JObject.Parse("{\"token\":\"\",\"returnUrl\":\"\",\"language\":\"Pl\"}");
            jO["token"] = token;
            jO["returnUrl"] = returnUrl;
            jsonRequest = jO.ToString(Formatting.None);
            req = CreateJsonPOST("https://online.kompaktfinanse.pl/signin/connect/api/users/finallogin");
            resp = DoPOST(req, jsonRequest, out loginContextUrl, ResponseEncoding, Encoding.UTF8);
            // The login-stage cookies are removed once finallogin has answered, so they are not
            // sent with the dashboard requests.
            DeleteCookie("LoginContext");
            DeleteCookie("mBank.PLogin");

            jO = JObject.Parse(resp);
            // The tab id is stored before the callback requests, so SetCustomHeaders adds x-tab-id
            // to them and to every later call.
            _ajaxTabId = jO["tabId"].Value<string>();
            loginContextUrl = returnUrl = jO["returnUrl"].Value<string>();


            //https://online.kompaktfinanse.pl/signin/connect/authorize/callback?ui_locales=pl&client_id=or&scope=openid&redirect_uri=https://online.kompaktfinanse.pl/or/login/callback&response_type=code&response_mode=query&acr_values=tenant%3Amk&nonce=30491
            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                // Two more hops follow the returned URL through the authorization callback. The
                // second location must point at the dashboard, or logon is reported as failed.
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }
            //https://online.kompaktfinanse.pl/or/login/callback?code=...
            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }
            //https://online.kompaktfinanse.pl/or/dashboard
            if (!loginContextUrl.Contains("dashboard"))
            {
                ThrowException("Błąd logowania - brak dashboard");
            }

            // Reads a session cookie value directly from the raw Set-Cookie header of the last
            // response. It is added with path "/" and the site host so that later requests send
            // it.
            m1 = Regex.Match(_lastResponseHeaders[HttpResponseHeader.SetCookie] ?? "", @"mBank2=(?<mBank2>[^;]+);");
            if (m1.Success)
            {
                _cc.Add(new Cookie("mBank2", m1.Groups["mBank2"].Value, "/", "online.kompaktfinanse.pl"));
            }

            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }

            // The setup data JSON carries the anti-forgery token. If this request redirects, the
            // redirect is followed and its body is parsed instead.
            resp = DoGET(GetBaseURL() + "/setup/data", out loginContextUrl);

            if (!String.IsNullOrEmpty(loginContextUrl))
            {
                resp = DoGET((loginContextUrl.StartsWith("http") ? loginContextUrl : "https://online.kompaktfinanse.pl" + loginContextUrl), out loginContextUrl);
            }

            jO = JObject.Parse(resp);
            // From here on, every request carries the verification token header. The profile list
            // request below is the first one to use it.
            _antiForgeryToken = jO["antiForgeryToken"].Value<string>();
            GetContextList();
            resp = "";
        }
        private void GetContextList()
        {
            // Posts an empty body to get the profiles that this login can switch between. The
            // result is kept for ChangeUserProfile.
            HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonGetProfiles");
            req.Referer = GetBaseURL() + "";
            string jsonRequest = "";
            string resp = DoPOST(req, jsonRequest);
            if (!String.IsNullOrEmpty(resp))
            {
                // A UserContext of TEST, in any letter case, stops with the raw profile data in
                // the exception, so the available profiles can be inspected.
                if (UserContext.ToUpper() == "TEST")
                {
                    ThrowException("Dane testowe:\r\n" + resp);
                }
                this._jOProfiles = JObject.Parse(resp);
            }
        }
        protected override void ChangeUserProfile()
        {
            if (!String.IsNullOrEmpty(UserContext))
            {
                // Maps UserContext to a profile code. Exactly "I", or "produkty własne" in any
                // case, gives I. Exactly "T", "L" or "*" map to themselves. Any other text,
                // including a lowercase "i", is treated as a company and becomes F until it is
                // resolved below.
                string profileCode = "";
                //profileCode jest product line'ą: I, L lub firmą
                if (UserContext == "I" || UserContext.ToLower() == "produkty własne")
                {
                    profileCode = "I";
                }
                else if (UserContext == "T")
                {
                    // "Produkty  dostępne w serwisie mBank z podpisywaniem transakcji kodem SMS (m.in. karty kredytowe, pożyczki i kredyty)",
                    profileCode = "T";
                }
                else if (UserContext == "L")
                {
                    // "Produkty  dostępne w serwisie mLeasing (w tym faktoring i mWarranty)",
                    profileCode = "L";
                }
                else if (UserContext == "*")
                {
                    // "Produkty dostępne poza serwisem mBank (np. Produkty mWealth Management, Konta cFX, Płatności zagraniczne, ubezpieczenia)",
                    profileCode = "*";
                }
                else
                {
                    profileCode = "F";
                }
                

                if (this._jOProfiles != null)
                {
                    if (profileCode == "F")
                    {
                        // For F, the company profiles are searched. If UserContext is literally
                        // "F" and there is only one company, that company is chosen. Otherwise
                        // firmName must equal the trimmed UserContext, ignoring case; for example
                        // " Firma X " matches "FIRMA X". The first match wins.
                        JArray firms = this._jOProfiles["fProfiles"]["profiles"].Value<JArray>();
                        foreach (JToken profile in firms)
                        {
                            if (UserContext == "F" && firms.Count == 1)
                            {
                                profileCode = profile["profileCode"].ToString();
                                break;
                            }
                            if (profile["firmName"].ToString().ToLower() == UserContext.ToLower().Trim())
                            {
                                profileCode = profile["profileCode"].ToString();
                                break;
                            }
                        }
                        // If profileCode is still F, no company matched, and the error lists every
                        // profile that is available.
                        if (profileCode == "F")
                        {
                            ThrowException("Nie odnaleziono podanego profilu firmowego: " + UserContext.ToString() + "\r\nDane:\r\n" + _jOProfiles.ToString(Formatting.None));
                        }
                    }

                    // Activates the chosen code on the server. When the profile list is null, the
                    // switch is skipped entirely.
                    HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonActivateProfile");
                    req.Referer = GetBaseURL() + "";
                    JObject jO;
                    string jsonRequest;
                    jO = JObject.Parse("{\"profileCode\":\"\"}");
                    jO["profileCode"] = profileCode;
                    jsonRequest = jO.ToString(Formatting.None);

                    try
                    {
                        DoPOST(req, jsonRequest);
                    }
                    catch (WebException ex)
                    {
                        // An HTTP failure during activation is reported with the target profile
                        // code and the profile list, to help pick a valid UserContext.
                        ThrowException("Błąd przy zmianie kontekstu / profilu użytkownika na '" + profileCode + "': " + ex.Message + ".\r\nDane:\r\n" + _jOProfiles.ToString(Formatting.None));
                    }
                }
            }
        }
        protected override void PerformLogoutImplementation()
        {
            try
            {
                DoGET(GetBaseURL() + "/Account/Logout");
            }
            catch (WebException ex)
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.OK;

                // Logout errors are read but not raised, so a failed logout request still leads to
                // the cookie reset below.
                HandleWebException(ex, false, out httpStatusCode);
            }
            // The cookies are replaced with an empty collection under a lock, so concurrent users
            // of the collection never see a partly cleared state, and the next logon starts
            // without old session cookies.
            lock (_cc)
            {
                _cc = new CookieCollection(); // clear it.
            }
        }
    }
}
