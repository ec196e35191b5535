/*
 * Connects to a payments API that keeps no login session. Every request carries the account
 * password as the Basic authorization user name with an empty second part, plus a fixed
 * Stripe-Version header. Logon only checks that these credentials are accepted by reading
 * /v1/balance, and logout has nothing to undo because nothing is stored.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.Web;
using IAccount;
using ITransaction;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    public class StripeSessionManager : SessionManagerProviderBase, Interfaces.ISessionManager
    {
        protected const string API_URL = "https://api.stripe.com";

        public override string ProviderFriendlyName => "Stripe (API)";
        public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biStripe; // 0x53, 'S'
        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;
        protected string GetBASEURL()
        {
            return API_URL;
        }

        /// <summary>
        /// Base headers go first, then the version header, then the credentials, with Password as
        /// the first part and an empty string as the second.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            req.Headers.Add("Stripe-Version", "2026-05-27.dahlia");
            this.AddBasicAuthorization(req, Password, "");
        }

        #region Logowanie

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            string response = "";
            try
            {
                // A 401 from the balance read is reported as failed authorization. Any other
                // WebException is reported with the response body that HandleWebException returns.
                response = DoGET(GetBASEURL() + "/v1/balance");
            }
            catch (WebException ex)
            {
                HttpStatusCode hsc = HttpStatusCode.OK;
                response = HandleWebException(ex, true, out hsc);
                if (hsc == HttpStatusCode.Unauthorized)
                {
                    ThrowAuthorizedHasFailed();
                }
                ThrowException("Błąd logowania:\r\nDane:\r\n" + response);
            }
        }


        protected override void PerformLogoutImplementation()
        {
        }

        #endregion


        #region Odczyt parametrów konta

        #endregion


        #region Zakres dat pobierania historii rachunków
        #endregion


        #region Pobieranie historii rachunków
        #endregion
    }
}
