/*
 * Connects to the Klarna API using HTTP Basic authorization built from the trimmed Login and
 * Password and added to every request. No session token is kept. Logon only checks that the
 * credentials work, by requesting today's payout summary. A 401 response becomes a failed
 * authorization, and other web errors are rethrown after HandleWebException. An explicit BaseURL
 * setting overrides the TestMode choice between the production and playground hosts.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class KlarnaAPISessionManager : SessionManagerProviderBase
    {
        protected const string API_URL = @"https://api.klarna.com";
        protected const string API_SANDBOX_URL = @"https://api.playground.klarna.com";

        public override string ProviderFriendlyName => "Klarna (API)";

        public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biKlarnaAPI;

        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);

            AddBasicAuthorization(req, Login.Trim(), Password.Trim());
        }

        /// <summary>
        /// BaseURL wins even when TestMode is true.
        /// </summary>
        protected string GetBASEURL()
        {
            var jO = GetSessionManagerProviderConfiguration();
            if (jO != null)
            {
                if (jO["BaseURL"] != null)
                    return jO["BaseURL"].Value<string>();
                else
                    if (jO["TestMode"] != null && jO["TestMode"].Value<bool>())
                    return API_SANDBOX_URL;
            }

            return API_URL;
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            HttpWebRequest req = null;
            string responseUri = "";

            try
            {
                // The window covers the local current day written with a "Z" suffix; the parsed
                // array is discarded, and a non-array body throws from JArray.Parse, which the
                // WebException handler does not catch.
                req = CreateJsonGET(GetBASEURL() + @"/settlements/v1/payouts/summary?start_date=" + DateTime.Today.ToString("yyyy-MM-dd") + @"T00:00:00Z&end_date=" + DateTime.Today.ToString("yyyy-MM-dd") + @"T23:59:59Z");
                JArray payoutSummary = JArray.Parse(DoGET(req, out responseUri));
            }
            catch (WebException e)
            {
                HttpStatusCode status = HttpStatusCode.OK;
                HandleWebException(e, true, out status);

                if (status == HttpStatusCode.Unauthorized)
                    ThrowAuthorizedHasFailed();

                // Rethrows the original exception for non-401 errors.
                throw;
            }
        }

        /// <summary>
        /// There is no server-side session to close.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
        }

    }
}
