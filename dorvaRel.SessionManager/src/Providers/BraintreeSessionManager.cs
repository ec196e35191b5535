/*
 * Connects sessions to the Braintree gateway's XML HTTP API. Requests use a merchant-specific base
 * URL, with the production or sandbox host chosen by the TestMode configuration entry. Each
 * request the base class prepares here gets XML content headers, an API version header and Basic
 * authorization from the login and password. Logon is a GET of the first page of merchant
 * accounts. A web error with a 401 status goes to the authorization-failure path, and any other
 * web error becomes a logon error containing the response body.
 */
using IAccount;
using System.Net;
using System.Text;
using System.Web;
using dorvaRel.SessionManager.Interfaces;
using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    public class BraintreeSessionManager : SessionManagerProviderBase, ISessionManager
    {
        protected const string API_URL = @"https://api.braintreegateway.com";
        protected const string API_SANDBOX_URL = @"https://api.sandbox.braintreegateway.com";

        public override string ProviderFriendlyName
        {
            get
            {
                return @"Braintree (API)";
            }
        }

        public override BankInstitutions BankInstitution
        {
            get
            {
                return BankInstitutions.biBraintree;
            }
        }

        public override Encoding SessionManagerEncodingResponse
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        protected string GetBASEURL()
        {
            var configuration = GetSessionManagerProviderConfiguration();
            // A missing configuration or TestMode entry falls back to production. For example,
            // TestMode true and Token "abc" give the sandbox host followed by "/merchants/abc".
            if (configuration != null && configuration["TestMode"] != null && ((bool)configuration["TestMode"]))
            {
                return API_SANDBOX_URL + @"/merchants/" + Token;
            }
            return API_URL + @"/merchants/" + Token;
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            req.Accept = "application/xml";
            req.ContentType = "application/xml";
            req.UserAgent = "Braintree .NET 5.0.0.0";
            req.Headers.Add("X-ApiVersion", "6");
            AddBasicAuthorization(req, Login, Password);
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            string response = "";
            try
            {
                // On success the response is not inspected, so any non-error reply counts as a
                // valid logon.
                response = DoGET(GetBASEURL() + @"/merchant_accounts?page=1");
            }
            catch (WebException wex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                response = HandleWebException(wex, false, out statusCode);
                // The 401 check comes before the generic error so rejected credentials are
                // reported separately.
                if (statusCode == HttpStatusCode.Unauthorized)
                {
                    ThrowAuthorizedHasFailed();
                }
                ThrowException(@"Błąd logowania:" + "\r\n" + "Dane:" + "\r\n" + response);
            }
        }

        protected override void PerformLogoutImplementation()
        {

        }

    }
}
