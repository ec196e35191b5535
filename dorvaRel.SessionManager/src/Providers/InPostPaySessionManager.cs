/*
 * Connects to the InPost Pay API with an OAuth2 client-credentials token. Logon posts Login and
 * Password as client id and secret to a login host derived from the API host and keeps the
 * returned access token. SetCustomHeaders then attaches it as a Bearer header to later requests,
 * and logout only clears it. The TestMode setting switches to the sandbox host.
 */
using IAccount;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class InPostPaySessionManager : SessionManagerProviderBase
    {
        protected const string API_URL = @"https://api.inpost.pl";
        protected const string API_SANDBOX_URL = @"https://sandbox-api.inpost.pl";

        public override string ProviderFriendlyName => "InPost Pay (API)";

        public override BankInstitutions BankInstitution => BankInstitutions.biInPostPayAPI;

        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        /// <summary>
        /// TestMode true selects the sandbox; a missing configuration or flag selects production.
        /// </summary>
        protected string GetBASEURL()
        {
            var jO = GetSessionManagerProviderConfiguration();
            if (jO != null)
                if (jO["TestMode"] != null && jO["TestMode"].Value<bool>())
                    return API_SANDBOX_URL;

            return API_URL;
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);

            // The header is skipped while the token is empty, which is the case during the token
            // request itself.
            if (!string.IsNullOrEmpty(_access_token))
                AddBearerAuthorization(req, _access_token);
        }

        protected string _access_token = "";

        protected override void ClearSessionToken()
        {
            _access_token = "";
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;

            // Cleared first, so the token request carries no stale Bearer header.
            ClearSessionToken();

            JObject jO = null;
            string requestData = "";
            string result = "";

            try
            {
                requestData = @"grant_type=client_credentials&client_id=" + UrlEncodeExt(Login) + "&client_secret=" + UrlEncodeExt(Password);
                // The "api." part of the host is replaced with "login.", so a "sandbox-api." host
                // becomes "sandbox-login.".
                result = DoPOST(GetBASEURL().Replace("api.", "login.") + "/auth/realms/external/protocol/openid-connect/token", requestData);
                jO = Newtonsoft.Json.Linq.JObject.Parse(result);

                _access_token = jO.Value<string>("access_token");
            }
            catch (WebException e)
            {
                HttpStatusCode status = HttpStatusCode.OK;
                result = HandleWebException(e, true, out status);

                // A 400 response with "Invalid client credentials" is reported as a failed
                // authorization; any other web error becomes a generic logon error carrying the
                // response body.
                if (status == HttpStatusCode.BadRequest && result.Contains("Invalid client credentials"))
                    ThrowAuthorizedHasFailed();

                ThrowException("Błąd logowania:\r\nDane:\r\n" + result);
            }
        }

        /// <summary>
        /// There is no server call, and the finally block clears the token even so.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            try
            {
            }
            finally
            {
                ClearSessionToken();
            }
        }
    }
}
