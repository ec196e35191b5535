/*
 * Exchanges the login and password for an access and refresh token pair at the token endpoint,
 * then sends the access token as a bearer header on each later request built by the base class.
 * Logon fills both tokens. Logout and authorization clearance empty them, so requests made after
 * either carry no Authorization header. Subclasses reuse the base URL and the token fields to
 * refresh the session and call account endpoints.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Base.Helpers;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class GoCardlessSessionManager : SessionManagerProviderBase, ISessionManager
    {
        #region properties fields constants 
        protected const string API_URL = "https://bankaccountdata.gocardless.com/api/v2";

        public override string ProviderFriendlyName => $"GoCardless (Bank Account Data API)";
        public override IAccount.BankInstitutions BankInstitution { get => (IAccount.BankInstitutions)101; }
        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        /// <summary>
        /// While empty, SetCustomHeaders adds no bearer header.
        /// </summary>
        protected string _access_token = "";
        protected string _refresh_token = "";

        #endregion
        #region functions

        #region private
        protected string GetBASEURL()
        {
            return API_URL;
        }
        #endregion
        #region protected
        /// <summary>
        /// Runs for each request the base class builds: the base headers go on first, and the
        /// bearer token is added only after a logon has stored one.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            if (!string.IsNullOrEmpty(_access_token))
            {
                AddBearerAuthorization(req, _access_token);
            }
        }

        protected override void AuthorizedStatusClearance()
        {
            base.AuthorizedStatusClearance();
            _access_token = "";
            _refresh_token = "";
        }
        #endregion
        #endregion
        #region overrides

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            // Clearing before the request means a failed logon leaves no earlier token to be sent.
            _access_token = "";
            _refresh_token = "";

            HttpWebRequest req = null;
            JObject jO = null;
            var postData = "";
            var result = "";

            // The credentials are set by key on a parsed template, so the JSON library escapes
            // them instead of splicing them into the string.
            jO = JObject.Parse("{\"secret_id\":\"\", \"secret_key\":\"\"}");
            jO["secret_id"] = Login;
            jO["secret_key"] = Password;
            try
            {
                req = CreateJsonPOST($"{GetBASEURL()}/token/new/");
                postData = jO.ToString(Formatting.None);
                result = DoPOST(req, postData);
            }
            catch (WebException ex)
            {
                var statusCode = System.Net.HttpStatusCode.OK;
                result = HandleWebException(ex, true, out statusCode);
                // A 401 is reported as an authorization failure, separate from the generic login
                // error raised for any other status.
                if (statusCode == System.Net.HttpStatusCode.Unauthorized)
                    ThrowAuthorizedHasFailed();
                ThrowException($"Błąd logowania:\r\nDane:\r\n{result}");
            }

            // Stores both tokens from the response body; the refresh token is what the refresh
            // flow posts later.
            jO = JObject.Parse(result);
            _access_token = jO["access"].Value<string>();
            _refresh_token = jO["refresh"].Value<string>();
        }

        protected override void PerformLogoutImplementation()
        {
            _access_token = "";
            _refresh_token = "";
        }
        #endregion
    }
}
