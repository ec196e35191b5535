/*
 * Connects the session framework to a marketplace shop API that uses a bearer token. Every request
 * carries the trimmed token. Logon only checks the token against the /me endpoint, and Authorized
 * depends on whether a token is set. The base URL comes from the provider configuration, with a
 * sandbox and a production default.
 */
using System.Net;
using System.Text;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json.Linq;
using System;


namespace dorvaRel.SessionManager.Providers
{
    public class ErliAPISessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        protected const string API_URL = "https://erli.pl";
        protected const string API_SANDBOX_URL = "https://sandbox.erli.dev";

        public override string ProviderFriendlyName => "Erli - Marketplace (API)";
        public override BankInstitutions BankInstitution => BankInstitutions.biErliAPI;
        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            AddBearerAuthorization(req, Token.Trim());
        }

        protected override void DoRequestLatency()
        {
            // Unless a custom latency setting handled it, waits a random delay of 800 to 1000
            // between requests.
            if (!DoRequestLatencyCustomSettingsHandler()) SlowDownRandom(800, 1000);
        }

        /// <summary>
        /// An explicit BaseURL in the provider configuration wins. Otherwise TestMode true selects
        /// the sandbox URL, and anything else, including no configuration, falls back to the
        /// production URL.
        /// </summary>
        protected string GetBASEURL()
        {
            var cfgJO = GetSessionManagerProviderConfiguration();

            if (cfgJO != null)
            {
                if (cfgJO["BaseURL"] != null) return cfgJO["BaseURL"].Value<string>();
                else
                {
                    if (cfgJO["TestMode"] != null && cfgJO["TestMode"].Value<bool>()) return API_SANDBOX_URL;
                }
            }

            return API_URL;
        }

        /// <summary>
        /// The getter ignores _authorized and returns true whenever _token is not empty. Setting
        /// false clears the login, password and token first.
        /// </summary>
        public override bool Authorized
        {
            get
            {
                if (_token != "") return true;
                return false;
            }
            set
            {
                if (!value)
                {
                    _login = "";
                    _password = "";
                    _token = "";
                }

                _authorized = value;
            }
        }

        protected override void AuthorizedStatusClearance()
        {
            Authorized = false;
        }

        /// <summary>
        /// Logon is one GET to /me, and success only needs a reply that parses as JSON. A 401 goes
        /// to ThrowAuthorizedHasFailed; other web errors are rethrown.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            HttpWebRequest req = null;
            string responseUri;

            try
            {
                req = CreateJsonGET(GetBASEURL() + "/svc/shop-api/me");
                JObject.Parse(DoGET(req, out responseUri));
            }
            catch (WebException e)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                HandleWebException(e, true, out statusCode);

                if (statusCode == HttpStatusCode.Unauthorized)
                {
                    ThrowAuthorizedHasFailed();
                }

                throw;
            }
        }

        protected override void PerformLogoutImplementation()
        {
        }
    }
}
