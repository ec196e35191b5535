namespace dorvaRel.SessionManager.Providers {
    using dorvaRel.SessionManager.Actions;
    using dorvaRel.SessionManager.Base;
    using dorvaRel.SessionManager.Events;
    using dorvaRel.SessionManager.Interfaces;
    using IAccount;
    using ITransaction;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Serialization;
	using dorvaRel.Base;

    /// <summary>
    /// RevolutAPISessionManagerProvider implements a WEB/REST connection with [Revolut Merchant (business) API].
    /// <par>Available only if [Revolut Merchant (business) API] is available for the logged user.</par>
    /// </summary>
    public class RevolutMerchantAPISessionManager : SessionManagerProviderBase, ISessionManager {

        #region ISessionManager members

        /// <summary>
        /// Base URLs; GetBASEURL picks the sandbox one only when TestMode is true in the provider
        /// configuration.
        /// </summary>
        protected const string API_URL = "https://merchant.revolut.com/api/1.0";
        protected const string API_SANDBOX_URL = "https://sandbox-merchant.revolut.com/api/1.0";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RevolutMerchantAPISessionManager() {
        }

        #endregion

        #region Implementing the *ISessionManager* interface

        /// <summary>
        /// Override for original *Base* property.
        /// </summary>
        public override string ProviderFriendlyName {
            get { return "Revolut (Merchant API)"; }
        }

        /// <summary>
        /// Bank institution identifier.
        /// </summary>
        public override BankInstitutions BankInstitution { get { return BankInstitutions.biRevolutMerchantAPI; } }

        /// <summary>
        /// Expected encoding of the response from *ISessionManager*. This has to be overriden
        /// in any class which inherits from *SessionManagerProvider*.
        /// </summary>
        public override Encoding SessionManagerEncodingResponse {
            get { return Encoding.UTF8; }
        }

        /// <summary>
        /// Return BaseURL.
        /// </summary>
        /// <returns></returns>
        protected string GetBASEURL() {
            JObject jCfg = GetSessionManagerProviderConfiguration();
            //
            if (jCfg != null) {
                // A missing TestMode key or a false value means the live API is used.
                if (jCfg["TestMode"] != null) {
                    if (jCfg["TestMode"].Value<bool>()) {
                        return API_SANDBOX_URL;
                    }
                }
            }
            //
            return API_URL;
        }

        /// <summary>
        /// <see cref="https://developer.revolut.com/docs/business/access-token#section-fetch-the-initial-access-token-with-a-code"/>
        /// </summary>
        /// <param name="req"></param>
        protected override void SetCustomHeaders(HttpWebRequest req) {
            base.SetCustomHeaders(req);
            // The Password field holds the API secret and is sent as the bearer token on every
            // request.
            AddBearerAuthorization(req, Password);
        }

        /// <summary>
        /// Override for original *PerformLogon* procedure.
        /// </summary>
        /// <param name="cancellation"></param>
        protected override void PerformLogonImplementation(out bool cancellation) {
            cancellation = false;
            HttpWebRequest req = null;
            string res = "";
            try {
                // The webhooks list is requested only to check that the key works; the result is
                // not used.
                req = CreateJsonGET($"{GetBASEURL()}/webhooks");
                res = DoGET(req);
                // Parsing checks that the response is a JSON array; an unexpected body throws
                // outside the WebException handler.
                JArray.Parse(res);
            }
            catch (WebException ex) {
                HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                res = HandleWebException(ex, true, out httpStatusCode);
                if (httpStatusCode == HttpStatusCode.Unauthorized) {
                    // A 401 is reported as an authorization failure, separate from the general
                    // logon error below.
                    ThrowAuthorizedHasFailed();
                }
                //
				var controlMessage = $"Błąd logowania: {ex.Message}. ({Enum.GetName(typeof(WebExceptionStatus), ex.Status)}) ({(ex.Response == null ? "Unknown" : Enum.GetName(typeof(HttpStatusCode), httpStatusCode))}).\r\n{GetBASEURL()}\r\nDane:\r\n{res}";
                ThrowException(controlMessage);
            }
        }

        /// <summary>
        /// Override for original *PerformLogout* procedure.
        /// </summary>
        protected override void PerformLogoutImplementation() {
        }

        #endregion

    }
}
