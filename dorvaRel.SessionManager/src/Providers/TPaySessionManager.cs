/*
 * Logs in to the TPay merchant panel and logs out again, scraping a csrf token from each fetched
 * page into shared state. Logon fetches the panel page, takes the token and a device cookie, posts
 * the credentials as form data and checks a JSON result flag. It then reloads the root page to
 * refresh the token. Logout posts whatever token was stored last, so it depends on an earlier
 * logon.
 */
#region using
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Serialization;
using dorvaRel.SessionManager.Interfaces;
using File = System.IO.File;
using HttpRequestHeader = System.Net.HttpRequestHeader;
using HttpResponse = System.Web.HttpResponse;
using HttpServerUtility = System.Web.HttpServerUtility;
using HttpUtility = System.Web.HttpUtility;
using Timeout = System.Threading.Timeout;
#endregion

namespace dorvaRel.SessionManager.Providers
{
    public class TPaySessionManager : SessionManagerProviderBase, ISessionManager
    {
        #region Membery
        /// <summary>
        /// Holds the most recent token found. It is empty until a page containing one is parsed,
        /// and it keeps its old value when a later page has none.
        /// </summary>
        protected string _csrf = "";
        #endregion

        #region Property
        public override string     ProviderFriendlyName     => "TPay";
        public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biTPay; } }
        public override Encoding   SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

        /// <summary>
        /// Returns the sandbox host only when the configuration exists and TestMode is true. A
        /// missing configuration or key selects production. The configuration is re-read on every
        /// call.
        /// </summary>
        protected string GetBASEURL()
        {
            JObject cfg = GetSessionManagerProviderConfiguration();

            if ((cfg != null) && (cfg["TestMode"] != null) && (cfg["TestMode"].Value<bool>()))
                return "https://panel.sandbox.tpay.com";
            else
                return "https://panel.tpay.com";
        }

        #endregion

        #region Logowanie

        protected void TrackHiddenFields(string responseString)
        {
            // Case-insensitive and takes the first match only; for example, page text
            // "csrf":"ab12" stores ab12.
            Match m = Regex.Match(responseString, "\"csrf\":\"(?<csrf>[^\"]+)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            if (m.Success)
            {
                _csrf = m.Groups["csrf"].Value;
            }
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;

            HttpRequestMessage msg = null;
            string             request;
            string             responseString;
            string postData;

            //start of login procedure...
            responseString = DoGET2(GetBASEURL() ?? "", out request);
            // Treats any page lacking this marker text as the service being unavailable, before
            // any credentials are sent.
            if (!responseString.Contains("Panel Akceptanta")) ThrowServiceNotAvailable();

            //parse hidden fields
            TrackHiddenFields(responseString);
            // Read from the cookie left by the preceding GET. It and the csrf token go into the
            // form without URL encoding, unlike login and password.
            string browserDeviceIdentifier = ReadCookieValue("tpay_pop_browser_device_identifier");
            postData = $"merchantId={UrlEncodeExt(Login)}&password={UrlEncodeExt(Password)}&rememberCheckbox=0&csrf={_csrf}&browserDeviceIdentifier={browserDeviceIdentifier}";

            msg = CreatePOST2(GetBASEURL() + "/Auth/Login/Index");
            SetPOST2Content(msg, postData, "application/x-www-form-urlencoded");

            responseString = DoPOST2(msg, postData, out request);
            // The response must be JSON whose LoginMerchantUserUsecase.result is false on rejected
            // credentials.
            if (JObject.Parse(responseString)["LoginMerchantUserUsecase"]["result"].Value<bool>() == false) ThrowAuthorizedHasFailed();

            // Reloading the root page after login picks up the token used by later requests. The
            // error text includes the last request and this response.
            responseString = DoGET2(GetBASEURL() + "/");
            TrackHiddenFields(responseString);
            if (string.IsNullOrEmpty(_csrf)) { ThrowException("Błąd logowania - brak parametru csrf.\r\nDane:\r\n" + request + "\r\n" + responseString); }
        }
        
        protected override void PerformLogoutImplementation()
        {
            string request;
            // Uses the token from the last parsed page; the logout response is not inspected.
            string postData = $"csrf={_csrf}";
            string responseString = DoPOST2(GetBASEURL() + "/Auth/Auth/logout", postData, out request);
        }
        #endregion
    }
}
