using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using dorvaRel;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    public class PKOiPKOBiznesSessionManager : SessionManagerProviderBase, ISessionManagerSingleSession
    {
        #region Override : SessionManagerProviderBase

        protected const string ORIGIN_REFERER = "https://www.ipkobiznes.pl/";
        protected JArray _jAContextList;

        
        public override string ProviderFriendlyName
        {
            get { return "PKO (iPKO Biznes)"; }
        }

        public override IAccount.BankInstitutions BankInstitution
        {
            get { return IAccount.BankInstitutions.biPKOiPKOBiznes2; } 
        }

        public override bool Authorized
        {
            get
            {
                // Authorized is derived only from the stored login and password both being
                // non-empty. The _authorized field written by the setter is never read here.
                if (_login != string.Empty && _password != string.Empty)
                    return true;
                return false;
            }

            set
            {
                // Setting false wipes login, password and token, so the getter reports false from
                // then on. Setting true leaves the credentials untouched.
                if (false == value)
                {
                    _login = "";
                    _password = "";
                    _token = "";
                }
                _authorized = value;
            }
        }

        /// <summary>
        /// Authorized goes false first, which blanks the credentials. The one-time authorization
        /// token and the session identifiers are then dropped, so no later request can reuse them.
        /// </summary>
        protected override void AuthorizedStatusClearance()
        {
            Authorized = false;
            ClearAccountAuthorizationDataToken();
            ClearSessionToken();
        }

        protected override void ClearSessionToken()
        {
            _sid = "";
            _aid = "";
        }


        /// <summary>
        /// Call this after postData is fully built. It fills the "&lt;sid&gt;" and "&lt;aid&gt;"
        /// placeholders from the current fields and also sends the sid as a header.
        /// </summary>
        protected void AddSidReqHeader(HttpWebRequest req, ref string postData)
        {
            req.Headers.Add("x-ias-ias_sid", _sid);
            postData = postData.Replace("<sid>", _sid);
            postData = postData.Replace("<aid>", _aid);
        }

        protected void SetMethodOverrideHeaders(HttpWebRequest req, string method)
        {
            req.Headers.Add("X-HTTP-Method-Override", method);
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            if (!string.IsNullOrEmpty(_sid))
                req.Headers.Add("x-ias-ias_sid", _sid);
        }

        /// <summary>
        /// Login runs as a chain of steps against the same resource. Each response supplies a fresh
        /// token, sid and flow_id, and the next step must echo them back. Reordering or skipping a
        /// step breaks the chain.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;

            ClearSessionToken();

            // Etap 0
            #region Logowanie: etap 0

            HttpWebRequest hwRequest = null;
            string strResponse = "";
            string postData = "";
            string responseUri;
            JObject jResponse;


            // A failed opening GET is swallowed, and login carries on to the JSON steps. Only a
            // 503 aborts with the service-unavailable error.
            try
            {
                strResponse = DoGET(ORIGIN_REFERER, out responseUri);
            }
            catch (WebException wex)
            {
                HttpStatusCode httpSC = HttpStatusCode.OK;
                HandleWebException(wex, false, out httpSC);
                if (httpSC == HttpStatusCode.ServiceUnavailable) ThrowServiceNotAvailable();
            }


            // A new aid is generated for every logon. It goes into every later body, including the
            // context change and logout through the "<aid>" placeholder.
            _aid = Guid.NewGuid().ToString("D");
            hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/login");
            hwRequest.Referer = ORIGIN_REFERER;
            CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);

            postData = "{\"lang\":\"pl\",\"aid\":\"" + _aid + "\",\"state_id\":\"login\"}";

            strResponse = DoPOST(hwRequest, postData);

            jResponse = JObject.Parse(strResponse);
            var jErrors = jResponse[@"response"][@"fields"][@"errors"];

            if (jErrors != null)
            {
                AuthorizedStatusClearance();
                ThrowException("Wystąpił błąd przy logowaniu (etap 0): " + jErrors["description"].Value<string>());
            }
            string token = jResponse["token"].Value<string>();
            string sid = jResponse["session"]["sid"].Value<string>();
            string flow_id = jResponse[@"response"][@"flow_id"].Value<string>();
            string state_id = jResponse[@"response"][@"state_id"].Value<string>(); ;

            _sid = sid;

            #endregion

            // Etap 1
            #region Logowanie: etap 1
            string fingerprint = @"00000000000000000000000000000000";

            hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/login");
            hwRequest.Referer = ORIGIN_REFERER;
            CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);

            postData = "{\"action\":\"submit\",\"data\":{\"login\":\"" + Login + "\", \"fingerprint\":\"" + fingerprint + "\"},\"sid\":\"" + sid + "\",\"aid\":\"" + _aid + "\",\"token\":\"" + token + "\",\"lang\":\"pl\",\"flow_id\":\"" + flow_id + "\",\"state_id\":\"login\"}";

            strResponse = DoPOST(hwRequest, postData);

            jResponse = JObject.Parse(strResponse);

            // This step checks that "fields" exists before reading "errors". A successful response
            // may carry no "fields" object.
            if (jResponse[@"response"]["fields"] != null && jResponse[@"response"]["fields"]["errors"] != null)
            {
                jErrors = jResponse[@"response"][@"fields"][@"errors"];

                if (jErrors != null)
                {
                    string strError = jErrors[@"description"].Value<string>();
                    // The entered login length is added to the message because the server's own
                    // description does not show it. The expected length is 7 to 8 characters.
                    var userLength = Login.Length;

                    AuthorizedStatusClearance();
                    ThrowException("Wystąpił błąd przy logowaniu (etap 1 - login): " + strError + "." +
                        string.Format("\r\nInfo: prawidłowa długość loginu w iPKO Biznes to 7-8 znaków (wpisany ma {0} znaków).", userLength));
                }
            }

            token = jResponse["token"].Value<string>();
            sid = jResponse["session"]["sid"].Value<string>();
            flow_id = jResponse[@"response"][@"flow_id"].Value<string>();
            state_id = jResponse[@"response"][@"state_id"].Value<string>(); ;

            _sid = sid;

            #endregion

            // This stays true unless the password step runs. It decides whether the
            // mobile-approval prompt also shows the verification code.
            bool tokenUsed = true;

            // Etap 2 (login+hasło)
            #region Logowanie: etap 2
            if (state_id == "authenticate_password")
            {
                tokenUsed = false;
                #region Zaszyfrowanie hasła

                //Pozyskanie danych klucza (do szyfrowania zaszyfrowanego hasła)
                string publicKeyXML = jResponse[@"response"][@"fields"]["password"]["widget"]["public_key"].Value<string>()
                    .Replace("-----BEGIN PUBLIC KEY-----\n", "").Replace("\n-----END PUBLIC KEY-----\n", "");

                RSAParameters publicKeyInfo = dorvaRel.Crypto.Helpers.Crypto.CreateRSAParameters(publicKeyXML);

                //Zaszyfrowanie hasła
                string securedPassword = "";
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(publicKeyInfo);
                    byte[] passwordUTF8 = Encoding.UTF8.GetBytes(Password);
                    // The true argument selects OAEP padding. The ciphertext is Base64 encoded so
                    // it can be placed in the JSON string.
                    securedPassword = Convert.ToBase64String(rsa.Encrypt(passwordUTF8, true));
                }
                #endregion


                hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/login");
                hwRequest.Referer = ORIGIN_REFERER;
                CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);
                // The request is still sent as POST. The server is told to treat it as PUT through
                // the override header.
                SetMethodOverrideHeaders(hwRequest, "PUT");

                postData = "{\"action\":\"submit\",\"data\":{\"password\":\"" + securedPassword + "\"},\"sid\":\"" + sid + "\",\"aid\":\"" + _aid + "\",\"token\":\"" + token +
                    "\",\"lang\":\"pl\",\"flow_id\":\"" + flow_id + "\",\"state_id\":\"authenticate_password\"}";

                strResponse = DoPOST(hwRequest, postData);

                jResponse = JObject.Parse(strResponse);

                if (jResponse[@"response"][@"fields"] != null && jResponse[@"response"]["fields"]["errors"] != null)
                {
                    jErrors = jResponse[@"response"]["fields"]["errors"];

                    if (jErrors != null)
                    {
                        string strError = jErrors[@"description"].Value<string>();

                        // Rejected credentials take a separate path through
                        // ThrowAuthorizedHasFailed. Every other error clears the authorization
                        // state and reports the password length as a hint.
                        if (strError.Contains("Podane dane identyfikacyjne są niepoprawne"))
                        {
                            ThrowAuthorizedHasFailed();
                        }
                        else
                        {
                            AuthorizedStatusClearance();
                            ThrowException("Wystąpił błąd przy logowaniu (etap 2 - hasło): " + strError + "." +
                                string.Format("\r\nInfo: prawidłowa długość hasła w iPKO Biznes to 6-16 znaków (wpisane ma {0} znaków).", Password.Length));
                        }

                    }
                }

                token = jResponse["token"].Value<string>();
                sid = jResponse["session"]["sid"].Value<string>();
                flow_id = jResponse[@"response"][@"flow_id"].Value<string>();
                state_id = jResponse[@"response"][@"state_id"].Value<string>(); ;

                _sid = sid;
            }
            #endregion

            // Etap 3 (autoryzacja mobilna)
            #region Logowanie: etap 3  - autoryzacja mobilna.
            if (state_id == "authenticate_mobile_auth")
            {
                // lp_id and lp_key identify the approval being polled. Both are sent unchanged in
                // every status request.
                string lpId = jResponse[@"response"]["data"]["mobile_auth_data"]["lp_id"].Value<string>();
                string lpKey = jResponse[@"response"]["data"]["mobile_auth_data"]["lp_key"].Value<string>();

                string lpValue = "";

                AuthenticationCodeRequestedEA mc = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                mc.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                // The code is shown without its "auth_id:" prefix, and only when no password step
                // took place.
                mc.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej" + (tokenUsed ? "\r\nKod weryfikacyjny: " + lpKey.Replace("auth_id:", "") : "");

                OnAuthenticationCodeRequested(mc);

                if (mc.Cancel)
                {
                    cancellation = true;
                    return;
                }
                // Polling starts after 3 s and then waits 5 s per round. The 1.8-minute limit (108
                // s) is tested before each wait, so that allows about 21 status requests.
                SlowDown(3000);
                
                DateTime dtStart = DateTime.Now;
                bool reused_on_code_fail = false;
                
                do
                {
                    // Running out of time, or getting one of the three error values, ends the
                    // login as a user cancellation rather than an exception.
                    if ((DateTime.Now - dtStart).TotalMinutes > 1.8 ||
                        lpValue == "LP_ERROR" || lpValue == "OBJECT_NOT_FOUND" || lpValue == "INTERNAL_SERVER_ERROR")
                    {
                        cancellation = true;
                        return;
                    }

                    SlowDown(5000);

                    hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/api/get_lp_hook_status");
                    hwRequest.Referer = ORIGIN_REFERER;
                    CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);

                    postData = "{\"lp_type\":\"AUTHORIZATION_STATUS\",\"lp_id\":\"" + lpId + "\",\"lp_key\":\"" + lpKey + "\",\"lp_value\":\"PENDING\"}";

                    try
                    {
                        strResponse = DoPOST(hwRequest, postData);
                    }
                    catch (WebException wex)
                    {
                        HttpStatusCode httpSC = HttpStatusCode.OK;
                        strResponse = HandleWebException(wex, true, out httpSC);
                        // One 403 is tolerated, and the body returned by HandleWebException is
                        // parsed as the status. The flag is never reset, so a second 403 at any
                        // later point throws.
                        if (httpSC == HttpStatusCode.Forbidden)
                        {
                            if (reused_on_code_fail)
                                ThrowException("Błąd logowania: autoryzacja mobilna - fallback forbidden.");
                            
                            reused_on_code_fail = true;
                        }
                    }

                    jResponse = JObject.Parse(strResponse);
                    // Any value other than READY, including PENDING, keeps the loop going until
                    // the time limit.
                    lpValue = jResponse["lp_value"].ToString();

                }
                while (lpValue != "READY");


                //Zatwierdzenie logowania
                hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/login");
                hwRequest.Referer = ORIGIN_REFERER;
                CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);
                SetMethodOverrideHeaders(hwRequest, "PUT");

                postData = "{\"action\":\"submit\",\"data\":{\"mobile_auth_status\":\"CHANGED\"},\"sid\":\"" + sid + "\",\"aid\":\"" + _aid + "\",\"token\":\"" + token +
                    "\",\"lang\":\"pl\",\"flow_id\":\"" + flow_id + "\",\"state_id\":\"authenticate_mobile_auth\"}";

                strResponse = DoPOST(hwRequest, postData);

                jResponse = JObject.Parse(strResponse);

                if (jResponse[@"response"][@"fields"] != null && jResponse[@"response"]["fields"]["errors"] != null)
                {
                    jErrors = jResponse[@"response"]["fields"]["errors"];

                    if (jErrors != null)
                    {
                        string strError = jErrors[@"description"].Value<string>();

                        // An interrupted login is reported as cancellation, not as an error.
                        if (strError.Contains("Logowanie do serwisu zostało przerwane."))
                        {
                            cancellation = true;
                            return;
                        }

                        ThrowException("Wystąpił błąd przy logowaniu (etap 3 - autoryzacja mobilna): " + strError);
                    }
                }

                // Only sid is carried forward from here. After this step no further request needs
                // the token or flow_id.
                sid = jResponse["session"]["sid"].Value<string>();
            }
            #endregion

            // Etap 3 (token+hasło)
            else if (state_id == "authenticate_token_password")
            {
                // A stored token code is used first, and the user is prompted only when none is
                // held.
                string accountAuthorizationDataToken = Token;

                if (string.IsNullOrEmpty(accountAuthorizationDataToken))
                {
                    AuthenticationCodeRequestedEA mc = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    mc.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.Token;
                    // The validator accepts two groups of four digits with an optional space
                    // between them. Spaces are removed below, so "1234 5678" is sent as
                    // "12345678".
                    mc.AuthCodeValidator = @"\d{4} {0,1}\d{4}";
                    mc.CodeNoHint = "Podaj 8-cyfrowe hasło do logowania z tokena mobilnego";

                    OnAuthenticationCodeRequested(mc);

                    if (mc.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    accountAuthorizationDataToken = mc.AuthCode;
                }

                accountAuthorizationDataToken = accountAuthorizationDataToken.Replace(" ", "");

                hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/login");
                hwRequest.Referer = ORIGIN_REFERER;
                CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);
                SetMethodOverrideHeaders(hwRequest, "PUT");

                postData = "{\"action\":\"submit\",\"data\":{\"token_password\":\"" + accountAuthorizationDataToken + "\"},\"sid\":\"" + sid + "\",\"aid\":\"" + _aid + "\",\"token\":\"" + token +
                    "\",\"lang\":\"pl\",\"flow_id\":\"" + flow_id + "\",\"state_id\":\"authenticate_token_password\"}";

                strResponse = DoPOST(hwRequest, postData);
                // The code is cleared right after sending, whatever the outcome, so a one-time
                // code is never resent on a later logon.
                ClearAccountAuthorizationDataToken();
                jResponse = JObject.Parse(strResponse);

                if (jResponse[@"response"][@"fields"] != null && jResponse[@"response"]["fields"]["errors"] != null)
                {
                    jErrors = jResponse[@"response"]["fields"]["errors"];

                    if (jErrors != null)
                    {
                        string strError = jErrors[@"description"].Value<string>();

                        if (strError.Contains("Podane dane identyfikacyjne są niepoprawne"))
                        {
                            ThrowAuthorizedHasFailed();
                        }
                        else
                        {
                            AuthorizedStatusClearance();
                            ThrowException("Wystąpił błąd przy logowaniu (etap 3 - token): " + strError);
                        }
                    }
                }

                sid = jResponse["session"]["sid"].Value<string>();
            }
            else
            {
                // Any login state other than password, mobile approval or token code stops the
                // logon. The state name is included in the message.
                ThrowException("Błąd logowania: nieznana metoda logowania - '" + state_id + "'");
            }

            _sid = sid;

            // This is a plain substring test on the raw final response, not a JSON lookup.
            if (!strResponse.Contains("session_id"))
            {
                ThrowException("Błąd logowania do systemu (session_id).\r\nDane:\r\n" + strResponse);
            }

            // The context list is kept for ChangeUserProfile, which runs after logon and reads
            // only this field.
            _jAContextList = jResponse["response"]["data"]["context_list"].Value<JArray>(); 
        }

        protected override void ChangeUserProfile()
        {
            if (!string.IsNullOrEmpty(UserContext))
            {
                //Automatyzacja zmiany kontekstu
                string userContext = "";
                try
                {
                    // The first entry whose name contains UserContext, compared
                    // case-insensitively, wins. For example, "abc" matches "Firma ABC". Order in
                    // the list therefore decides which context is chosen when names overlap.
                    foreach (var item in _jAContextList)
                    {
                        var id = item[@"id"].Value<string>();

                        // Entry "0" is the placeholder choice and is never selected.
                        if (id == "0") continue; //Nazwa kontekstu "-- wybierz kontekst --"

                        var name = item[@"name"].Value<string>();

                        if (name.ToUpper().Contains(UserContext.ToUpper()))
                        {
                            userContext = id;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any malformed entry aborts with the raw list attached, so the structure can
                    // be inspected.
                    ThrowException("Wystąpił błąd przy odczycie listy kontekstów: " + ex.Message + ".\r\nDane:\r\n" + _jAContextList.ToString(Newtonsoft.Json.Formatting.None));
                }

                if (!string.IsNullOrEmpty(userContext))
                {

                    // The "<sid>:" placeholder leaves a colon after the filled-in sid in this
                    // body.
                    string postData = @"{""action"":""change_client_context"",""data"":{""lang"":""pl"",""context_id"":""" + userContext + @"""},""sid"":""<sid>:"",""aid"":""<aid>""}";

                    HttpWebRequest hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/init");
                    hwRequest.Referer = ORIGIN_REFERER;
                    CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);
                    AddSidReqHeader(hwRequest, ref postData);

                    string response = DoPOST(hwRequest, postData);

                    JObject jResponse = JObject.Parse(response);

                    // The sid is replaced only when the response returns one. Otherwise the
                    // previous session identifier stays in use.
                    if (jResponse["session"] != null && jResponse["session"]["sid"] != null)
                    {
                        _sid = jResponse["session"]["sid"].ToString();
                    }
                }
                else
                {
                    ThrowException("Podany kontekst '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + _jAContextList.ToString(Newtonsoft.Json.Formatting.Indented));
                }
            }
        }
        protected override void PerformLogoutImplementation()
        {
            try
            {
                // Network errors during logout are ignored. The finally block clears the session
                // identifiers even when another exception propagates.
                String postData = @"{""sid"":""<sid>"",""aid"":""<aid>"",""lang"":""pl"",""logout_mode"":""LOGOUT""}";

                HttpWebRequest hwRequest = CreateJsonPOST("https://www.ipkobiznes.pl/resource/logout");
                CreateXMLHttpRequest(hwRequest, ORIGIN_REFERER, false);
                AddSidReqHeader(hwRequest, ref postData);

                DoPOST(hwRequest, postData);
            }
            catch (WebException) { }
            finally
            {
                ClearSessionToken();
            }
        }
        #endregion

        protected string _sid = "";
        protected string _aid = "";

        public PKOiPKOBiznesSessionManager() : base()
        {
        }
    }
}
