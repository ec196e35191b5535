/*
 * Logs a user into Wise by one of two routes and then picks one profile id for later work. With
 * NoToken set, the user signs in on the website and hands back a cookie string whose oauthToken
 * becomes the session cookie, and profiles are read through the website gateway; otherwise
 * Password is used as a bearer API key against the API host. Both routes fill _jAUserContexts,
 * which ChangeUserProfile then searches using UserContext, so a logon must come first. A TestMode
 * flag in the provider configuration swaps both hosts for the sandbox ones.
 */
using IAccount;
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ITransaction;
using System.Net.Http;
using Newtonsoft.Json.Serialization;
using Org.BouncyCastle.Tls;
using dorvaRel.Base.Helpers;
using System.Xml;
using dorvaRel.Base;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;

namespace dorvaRel.SessionManager.Providers
{
    public class WiseAPISessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        #region Implementation - Session Manager Specific
        protected const string API_URL = "https://api.wise.com";
        protected const string WWW_URL = "https://wise.com";
        protected const string API_SANDBOX_URL = "https://api.sandbox.transferwise.tech";
        protected const string WWW_SANDBOX_URL = "https://sandbox.transferwise.tech";

        /// <summary>
        /// Raw HTML of the website account-selector page; only appended to the no-match error in
        /// ChangeUserProfile, and left empty after an API logon.
        /// </summary>
        private string _accountSelectorHTML = "";

        /// <summary>
        /// Id of the chosen profile; reset to null at the start of each ChangeUserProfile and set
        /// only on a match.
        /// </summary>
        protected long? _currentContextId;
        /// <summary>
        /// Profile array from the last logon; ChangeUserProfile iterates it, so it is null until a
        /// logon succeeds.
        /// </summary>
        protected JArray _jAUserContexts = null;

        public override string ProviderFriendlyName
        {
            get
            {
                return "Wise (API)";
            }
        }

        public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biWiseAPI; } }

        public override System.Text.Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

        /// <summary>
        /// API token copied from Password in the API logon, sent as bearer by SetCustomHeaders and
        /// cleared at logout.
        /// </summary>
        protected string _API_Key = "";

        /// <summary>
        /// Returns the sandbox API host only when configuration exists and its TestMode key is
        /// true; a missing configuration or key gives production.
        /// </summary>
        protected string GetBASEURL()
        {
            JObject preferences = GetSessionManagerProviderConfiguration();
            if (preferences != null && preferences["TestMode"] != null && ((bool)preferences["TestMode"]) == true)
            {
                return API_SANDBOX_URL;
            }

            return API_URL;
        }
        /// <summary>
        /// Same TestMode rule as GetBASEURL, for the website host.
        /// </summary>
        protected string GetBASEURLWWW()
        {
            JObject preferences = GetSessionManagerProviderConfiguration();
            if (preferences != null && preferences["TestMode"] != null && ((bool)preferences["TestMode"]) == true)
            {
                return WWW_SANDBOX_URL;
            }

            return WWW_URL;
        }

        /// <summary>
        /// The bearer header is added only while an API key is held, so website sessions rely on
        /// the oauthToken cookie instead; the access-token header goes on every request.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            if (!string.IsNullOrEmpty(_API_Key))
            {
                AddBearerAuthorization(req, _API_Key);
            }
            req.Headers.Add("X-Access-Token", "<X_ACCESS_TOKEN>");
        }
        /// <summary>
        /// True for the website cookie route; recomputed from NoToken at every logon.
        /// </summary>
        protected bool _useWWWGateway = true;

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            _useWWWGateway = NoToken;
            if (_useWWWGateway)
                PerformLogonImplementationWWW(out cancellation);
            else
                PerformLogonImplementationAPI(out cancellation);
        }
        private void PerformLogonImplementationWWW(out bool cancellation)
        {
            cancellation = false;

            HttpWebRequest req = null;
            string response = "";
            string redirecturl = "";
            // The host both builds the login page address shown to the user and serves as the
            // cookie domain, so the cookie matches later requests to GetBASEURLWWW.
            string host = new Uri(GetBASEURLWWW()).Host;
            AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
            ea.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.ManualLogOn;
            ea.CaptchaURL = "https://" + host + "/login";
            // The handler is expected to either fill AuthCode with a cookie string or set Cancel;
            // on Cancel the method returns before any request is made.
            OnAuthenticationCodeRequested(ea);
            if (ea.Cancel)
            {
                cancellation = true;
                return;
            }
            //Wystarczy, tylko oauthToken
            CookieCollection cc = ParseCookieString(ea.AuthCode, "/", host, new string[] { "oauthToken" });

            // From the pasted string only the oauthToken cookie is kept, and it is stored for all
            // following requests.
            SetSessionCookies(cc);

            try
            {
                // The selector page is kept only for diagnostics in the no-profile error.
                req = CreateGET(GetBASEURLWWW() + "/account-selector/");
                response = DoGET(req, out redirecturl);
                _accountSelectorHTML = response;

                // This method runs only when _useWWWGateway is true, so both profile paths go
                // through /gateway; only the v2 response is parsed into the profile list.
                req = CreateJsonGET(GetBASEURLWWW() + (_useWWWGateway ? "/gateway" : "") + "/v1/profiles");
                response = DoGET(req, out redirecturl);

                req = CreateJsonGET(GetBASEURLWWW() + (_useWWWGateway ? "/gateway" : "") + "/v2/profiles");
                response = DoGET(req, out redirecturl);

                _jAUserContexts = JArray.Parse(response);
            }
            catch (WebException webex)
            {
                // A 401 becomes an authorization failure; any other HTTP error is rethrown with
                // the response body attached.
                HttpStatusCode statusCode = HttpStatusCode.OK;
                response = HandleWebException(webex, true, out statusCode);
                if (statusCode == HttpStatusCode.Unauthorized)
                    ThrowAuthorizedHasFailed();
                ThrowException("Błąd logowania:\r\nDane:\r\n" + response);
            }
        }
        private void PerformLogonImplementationAPI(out bool cancellation)
        {
            cancellation = false;

            // The key is assigned before the request is created so SetCustomHeaders already adds
            // the bearer header to it.
            _API_Key = Password;
            HttpWebRequest req = null;
            string response = "";
            string redirecturl = "";
            try
            {
                req = CreateJsonGET(GetBASEURL() + "/v1/profiles");
                response = DoGET(req, out redirecturl);
                _jAUserContexts = JArray.Parse(response);

            }
            catch (WebException webex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                response = HandleWebException(webex, true, out statusCode);
                if (statusCode == HttpStatusCode.Unauthorized)
                    ThrowAuthorizedHasFailed();
                ThrowException("Błąd logowania:\r\nDane:\r\n" + response);
            }
        }

        protected override void ChangeUserProfile()
        {
            _currentContextId = null;
            foreach (JObject jocontext in _jAUserContexts)
            {
                // An empty UserContext selects the first profile in the list.
                if (string.IsNullOrEmpty(UserContext))
                {
                    _currentContextId = (long)(jocontext["id"]);
                    break;
                }
                else
                {
                    // An all-digit UserContext is taken as the id itself without checking it
                    // against the list, e.g. "12345" yields 12345 on the first pass; with an empty
                    // list the loop never runs and the error below is thrown.
                    if (Regex.Match(UserContext, @"^[0-9]+$").Success)
                    {
                        _currentContextId = Int64.Parse(UserContext);
                        break;
                    }
                    // Case-insensitive: "i" picks the first PERSONAL profile and "f" the first
                    // BUSINESS one; other profiles are skipped without trying the name rules.
                    if (UserContext.ToUpper() == "I" || UserContext.ToUpper() == "F")
                    {
                        if ((((string)jocontext["type"]).ToUpper() == "PERSONAL" && UserContext.ToUpper() == "I") ||
                            (((string)jocontext["type"]).ToUpper() == "BUSINESS" && UserContext.ToUpper() == "F"))
                        {
                            _currentContextId = (long)(jocontext["id"]);
                            break;
                        }
                        continue;
                    }
                    // For each profile the first name field present among fullName, businessName
                    // and name alone decides, by case-insensitive substring, e.g. "abc" matches
                    // fullName "Abc Ltd"; later fields of that profile are not tried.
                    if (jocontext["fullName"] != null)
                    {
                        if (((string)jocontext["fullName"]).ToUpper().Contains(UserContext.ToUpper()))
                        {
                            _currentContextId = (long)(jocontext["id"]);
                            break;
                        }
                        continue;
                    }
                    if (jocontext["businessName"] != null)
                    {
                        if (((string)jocontext["businessName"]).ToUpper().Contains(UserContext.ToUpper()))
                        {
                            _currentContextId = (long)(jocontext["id"]);
                            break;
                        }
                        continue;
                    }
                    if (jocontext["name"] != null)
                    {
                        if (((string)jocontext["name"]).ToUpper().Contains(UserContext.ToUpper()))
                        {
                            _currentContextId = (long)(jocontext["id"]);
                            break;
                        }
                        continue;
                    }
                    // Reached only when none of the three name fields exists: tries "firstName
                    // lastName" from details, then details.name.
                    if (jocontext["details"] != null)
                    {
                        if (jocontext["details"]["lastName"] != null)
                        {
                            if ((((string)jocontext["details"]["firstName"]) + " " + ((string)jocontext["details"]["lastName"])).ToUpper().Contains(UserContext.ToUpper()))
                            {
                                _currentContextId = (long)(jocontext["id"]);
                                break;
                            }
                        }
                        if (jocontext["details"]["name"] != null)
                        {
                            if (((string)jocontext["details"]["name"]).ToUpper().Contains(UserContext.ToUpper()))
                            {
                                _currentContextId = (long)(jocontext["id"]);
                                break;
                            }
                        }
                    }
                }
            }
            // With no match the exception carries the profile JSON and any selector HTML to show
            // what was available.
            if (!_currentContextId.HasValue)
            {
                ThrowException("Nie odnaleziono profilu o podane nazwie '" + UserContext + "'.\r\nDane:\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None) + "\r\nDane HTML:\r\n" + _accountSelectorHTML);
            }
        }

        /// <summary>
        /// Clears the key and the cookie so the next logon starts without credentials; the profile
        /// list and chosen id stay as they were.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            _API_Key = "";
            DeleteCookie("oauthToken");
        }
        #endregion Implementation - Session Manager Specific
    }
}
