using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Session provider for Pekao24: masked-password logon, optional mobile-app or SMS
    /// confirmation, then a list of customer profiles that ChangeUserProfile can switch between.
    /// </summary>
    public class Pekao24SessionManager : SessionManagerProviderBase, ISessionManager
    {

        public override string ProviderFriendlyName { get { return "Pekao (Pekao24)"; } }

        public override BankInstitutions BankInstitution { get { return BankInstitutions.biPekao24; } }

        /// <summary>
        /// Empty until the logon response returns an X-CSRF-TOKEN header; every /api/ request sends
        /// it, so requests made before that carry an empty token.
        /// </summary>
        protected string _csrf = "";

        private Dictionary<string, string> _contextList = new Dictionary<string, string>();

        public override Encoding SessionManagerEncodingResponse
        {
            get { return Encoding.UTF8; }
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            req.Headers["Origin"] = "https://www.pekao24.pl";
            req.Referer = "https://www.pekao24.pl/logowanie";
            // Only the JSON API expects the CSRF token and channel header; the logon page request
            // goes without them.
            if (req.RequestUri.AbsoluteUri.Contains("https://www.pekao24.pl/api/"))
            {
                req.Headers["x-csrf-token"] = _csrf;
                req.Headers["Channel-Indicator"] = "DESKTOP";
            }
        }

        /// <summary>
        /// Left-pads the login with zeros to at least ten characters, e.g. "12345" becomes
        /// "0000012345"; a login of ten or more characters is sent unchanged.
        /// </summary>
        private string GetCusotmerId()
        {
            string ret = Login;
            while (ret.Length < 10)
                ret = "0" + ret;
            return ret;
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            HttpWebRequest req = null;
            string reqBody = "";
            string resp = "";
            string respLocation = "";
            JObject json = null;

            resp = DoGET("https://www.pekao24.pl/logowanie", out respLocation);
            // Checked before following the redirect, so a maintenance redirect ends the logon with
            // a maintenance error rather than loading that page.
            if (respLocation.Contains("przerwa-techniczna"))
                ThrowServiceMaintenanceBreak();
            if (!string.IsNullOrEmpty(respLocation))
            {
                resp = DoGET(respLocation.StartsWith("http")? respLocation: "https://www.pekao24.pl/" + respLocation, out respLocation);
            }
            
            json = JObject.Parse("{\"customer\":\"\"}");
            json["customer"] = GetCusotmerId();
            reqBody = json.ToString(Newtonsoft.Json.Formatting.None);

            req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/password-mask/get");
            resp = DoPOST(req, reqBody);
            // An HTML body here means the API did not answer with JSON; JObject.Parse would fail
            // on it, so a readable error is raised instead.
            if (resp.Trim().StartsWith("<"))
                ThrowException("Wystąpił problem z logowaniem do banku - błędny format odpowiedzi z serwera.\r\nDane:\r\n" + resp);
            json = JObject.Parse(resp);
            string pmask = json["passwordMask"].Value<string>();
            string pass = "";
            // The mask holds one flag per password position; only positions marked "1" are sent,
            // in order. Mask "0101" with password "abcd" gives "bd". A mask longer than the
            // password makes Substring throw.
            for (int i = 0; i < pmask.Length; i++)
            {
                if (pmask.Substring(i,1)=="1")
                    pass += Password.Substring(i, 1);
            }

            json = JObject.Parse("{\"customer\":\"\",\"password\":\"\"}");
            json["customer"] = GetCusotmerId();
            json["password"] = pass;
            reqBody = json.ToString(Newtonsoft.Json.Formatting.None);

            req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon");
            try
            {
                resp = DoPOST(req, reqBody);
            }
            catch (WebException wex)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                // Error responses are read as body text so the known error markers below can still
                // be matched against them.
                resp = HandleWebException(wex, true, out statusCode);
            }
            if (resp.Contains("WRONG_USERNAME_OR_PASSWORD") || resp.Contains("Wprowadzone dane są nieprawidłowe"))
                ThrowAuthorizedHasFailed();
            if (resp.Contains("BASIC_CUSTOMER_STATUS") || resp.Contains("Brak podpisanej umowy o Pekao24"))
                ThrowException("Brak podpisanej umowy o Pekao24.");
            if (resp.Contains("LOGON_TEMPORARILY_NOT_POSSIBLE") || resp.Contains("Zalogowanie do serwisów Pekao24 jest obecnie niemożliwe"))
                ThrowException("Zalogowanie do serwisów Pekao24 jest obecnie niemożliwe.");

            // The CSRF token is taken from this logon response; without it no later API call would
            // be accepted, so logon stops here.
            if (string.IsNullOrEmpty(_lastResponseHeaders["X-CSRF-TOKEN"]))
                ThrowException("Błąd logowania do systemu - brak parametru CSRF. Spróbuj ponownie za chwilę.\r\nDane:\r\n" + resp);
            _csrf = _lastResponseHeaders["X-CSRF-TOKEN"];

            json = JObject.Parse(resp);

            // With no processType the logon needs no further step and goes straight to the profile
            // list.
            if (json["processType"] != null)
            {
                string processType = json["processType"].Value<string>();
                if (processType == "SCA" || processType == "TWO_FACTOR_AUTHENTICATION_PEOPAY")
                {
                    if (processType == "SCA")
                        ProcessPSD2Auth("AUTHENTICATION", out processType, out cancellation);
                    else if (processType == "TWO_FACTOR_AUTHENTICATION_PEOPAY")
                        ProcessPSD2Auth("TWO_FACTOR_AUTHENTICATION_PEOPAY", out processType, out cancellation);
                    if (cancellation)
                        return;
                }
                // The DFP call succeeding needs nothing more; only an error response that carries
                // a processType leads to a further confirmation.
                if (processType == "DFP")
                {
                    try
                    {

                        req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/dfp/single-access");
                        resp = DoPOST(req, "");
                    }
                    catch (WebException wex)
                    {
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        resp = HandleWebException(wex, true, out statusCode);
                        json = JObject.Parse(resp);
                        if (json["processType"] != null)
                        {
                            //wymuszenie autoryzacji
                            processType = json["processType"].Value<string>();
                            if (processType == "SCA")
                            {
                                ProcessPSD2Auth("AUTHENTICATION", out processType, out cancellation);
                                if (cancellation)
                                    return;
                            }
                            else
                            {
                                ThrowException("Błąd logowania do systemu - nieznany etap logowania po DFP = " + processType + ".");
                            }
                        }
                    }
                }
            }

            GetContextList();
        }


        /// <summary>
        /// Runs one strong-authentication round. action selects the endpoint: the 2FA one for
        /// "TWO_FACTOR_AUTHENTICATION_PEOPAY", the related-customer one for
        /// "RELATED_CUSTOMER_AUTHENTICATION", the logon SCA one otherwise. nextAction is set only
        /// when the final PEOPAY call fails and returns an "action" value.
        /// </summary>
        private void ProcessPSD2Auth(string action, out string nextAction, out bool cancellation)
        {
            cancellation = false;
            nextAction = "";
            HttpWebRequest req = null;
            string reqBody = "";
            string resp = "";
            JObject json;
            if (action == "TWO_FACTOR_AUTHENTICATION_PEOPAY")
            {
                req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/2fa");
                reqBody = "{\"factor\":\"PEOPAY\",\"plainLogon\":true}";
            }
            else if (action == "RELATED_CUSTOMER_AUTHENTICATION")
            {
                req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/sca");
                reqBody = "{\"action\":\"RELATED_CUSTOMER_AUTHENTICATION\"}";
            }
            else
            {
                req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/sca");
                reqBody = "{\"action\":\"AUTHENTICATION\"}";
            }

            // The first call opens the round; its uuid names the confirmation in all later calls,
            // and basicMethod picks the branch below.
            resp = DoPOST(req, reqBody);
            json = JObject.Parse(resp);
            string uuid = json["uuid"].Value<string>();
            string authMethod = json["authorizationMethods"]["basicMethod"].Value<string>();
            if (authMethod == "PEOPAY")
            {
                AuthenticationCodeRequestedEA auth = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                auth.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                auth.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej i naciśnij OK";
                OnAuthenticationCodeRequested(auth);
                if (auth.Cancel)
                {
                    cancellation = true;
                    return;
                }
                // The user has already pressed OK, so after a short wait the app result is polled
                // every 5 seconds.
                SlowDown(3000);
                DateTime last = DateTime.Now;
                string authResult = "";
                HttpStatusCode httpStatus = HttpStatusCode.OK;
                do
                {
                    // Polling stops with cancellation after 4.8 minutes, or when the reported
                    // status is "AUTH_CANCELLED" or "???".
                    if ((DateTime.Now - last).TotalMinutes > 4.8 || authResult == "AUTH_CANCELLED" || authResult == "???")
                    {
                        cancellation = true;
                        return;
                    }
                    SlowDown(5000);
                    req = CreateJsonHEAD("https://www.pekao24.pl/api/authorization/peopay/" + uuid + "/result");
                    req.Accept= "application/vnd.pl.com.pekao.authorization.v1+json";
                    // The HEAD request answers 204 No Content while the confirmation is still
                    // pending; any other status ends the loop.
                    resp = DoGET(req, out authResult, ResponseEncoding, 0, out httpStatus);

                } while (httpStatus == HttpStatusCode.NoContent);

                // The same endpoint is called a second time with the uuid and method to complete
                // the confirmed round.
                json = JObject.Parse("{\"uuid\":\"\",\"authorizationMethod\":\"\",\"authorizationCode\":null}");
                json["uuid"] = uuid;
                json["authorizationMethod"] = authMethod;
                if (action == "TWO_FACTOR_AUTHENTICATION_PEOPAY")
                {
                    req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/2fa");
                    json["factor"] = "PEOPAY";
                    json["plainLogon"] = true;
                }
                else if (action == "RELATED_CUSTOMER_AUTHENTICATION")
                {
                    req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/sca");
                    json["action"] = "RELATED_CUSTOMER_AUTHENTICATION";
                }
                else
                {
                    req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/sca");
                    json["action"] = "AUTHENTICATION";
                }
                try
                {
                    reqBody = json.ToString(Newtonsoft.Json.Formatting.None);
                    resp = DoPOST(req, reqBody);
                }
                catch (WebException wex)
                {
                    httpStatus = HttpStatusCode.OK;                    
                    resp = HandleWebException(wex, true, out httpStatus);
                    // A cancel in the mobile app comes back as a Bad Request with AUTH_CANCELLED
                    // in the body.
                    if (resp.Contains("AUTH_CANCELLED"))//{"error_description":"AUTH_CANCELLED"} bad request
                    {
                        cancellation = true;
                        return;
                    }
                    if (resp.Contains("AUTH_ERROR"))
                        ThrowAuthorizedHasFailed();

                    json = JObject.Parse(resp);
                    if (json["action"] != null && json["action"].Type != Newtonsoft.Json.Linq.JTokenType.Null)
                        nextAction = json["action"].Value<string>();
                }
            }
            else if (authMethod == "SMS")
            {
                // For the related-customer action the uuid from the first call is used as it is;
                // other actions first ask the SCA endpoint to open the round with SMS as the
                // chosen method.
                if (action != "RELATED_CUSTOMER_AUTHENTICATION")
                {
                    reqBody = "{\"action\":\"" + action + "\",\"authorizationMethod\":\"SMS\"}";
                    if (action != "RELATED_CUSTOMER_AUTHENTICATION")
                        req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/sca");
                    else
                        req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/sca");

                    resp = DoPOST(req, reqBody);
                    json = JObject.Parse(resp);
                    uuid = json["uuid"].Value<string>();
                    authMethod = json["authorizationMethods"]["basicMethod"].Value<string>();

                }
                reqBody = "";
                // Sends the text message; the returned transactionNumber is shown to the user so
                // they can match the right SMS.
                req = CreateJsonPOST("https://www.pekao24.pl/api/authorization/sms/" + uuid + "/sms");
                resp = DoPOST(req, reqBody);
                json = JObject.Parse(resp);
                string smsNumber = json["transactionNumber"].Value<string>();

                AuthenticationCodeRequestedEA auth = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                auth.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                // Entries that do not fit this six-digit pattern are meant to be rejected before
                // they are sent.
                auth.AuthCodeValidator = @"\d{6}";
                auth.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", smsNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                OnAuthenticationCodeRequested(auth);
                if (auth.Cancel)
                {
                    cancellation = true;
                    return;
                }
                string smsCode = auth.AuthCode;
                json = JObject.Parse("{\"action\":\"" + action + "\",\"uuid\":\"\",\"authorizationMethod\":\"\",\"authorizationCode\":\"\"}");
                json["uuid"] = uuid;
                json["authorizationMethod"] = authMethod;
                json["authorizationCode"] = smsCode;
                reqBody = json.ToString(Newtonsoft.Json.Formatting.None);
                if (action == "RELATED_CUSTOMER_AUTHENTICATION")
                    req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/sca");
                else
                    req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logon/sca");
                try
                {
                    resp = DoPOST(req, reqBody);
                }
                catch (WebException wex)
                {
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    resp = HandleWebException(wex, true, out statusCode);
                    if (resp.Contains("AUTH_ERROR") || resp.Contains("REJECTED_VALUE"))
                        ThrowAuthorizedHasFailed();
                    // An error response is never treated as success here: wrong or rejected codes
                    // become an authorisation failure, anything else a general error.
                    ThrowException("Błąd podczas logowania - silne uwierzytelnianie SMS:\r\nDane:\r\n" + resp);
                }

            }
            else
                ThrowException("Nieznana metoda uwierzytelniania - " + authMethod + ".");
        }


        /// <summary>
        /// Builds the profile map from name to cis. The user's own full name is added first, plus
        /// the alias "I" for segment MASS_MARKET or "F" for MICRO, then each related customer by
        /// name. On duplicate names the first entry stays. If one request fails with a
        /// WebException, the profiles from the other are still kept.
        /// </summary>
        private void GetContextList()
        {
            _contextList.Clear();

            HttpWebRequest req = null;

            req = CreateJsonGET("https://www.pekao24.pl/api/customer/details");
            try
            {
                JObject json = JObject.Parse(DoGET(req));
                string cis = json["cis"].Value<string>();
                string customerFullName = json["fullName"].Value<string>();
                if (!_contextList.ContainsKey(customerFullName))
                    _contextList.Add(customerFullName, cis);

                if (!_contextList.ContainsKey("I") && json["customerSegment"].Value<string>() == "MASS_MARKET")
                    _contextList.Add("I", cis);
                else if (!_contextList.ContainsKey("F") && json["customerSegment"].Value<string>() == "MICRO")
                    _contextList.Add("F", cis);
            }
            catch (WebException)
            {

            }

            req = CreateJsonGET("https://www.pekao24.pl/api/authentication/related-customer");
            try
            {
                JArray jsonLst = JArray.Parse(DoGET(req));
                foreach (JObject json in jsonLst)
                {
                    string cis = json["cis"].Value<string>();
                    string userId = json["userId"].Value<string>();
                    string name = json["name"].Value<string>();
                    if (!_contextList.ContainsKey(name))
                        _contextList.Add(name, cis);
                }
            }
            catch (WebException)
            {

            }
        }

        protected override void ChangeUserProfile()
        {
            // An empty UserContext leaves the current profile unchanged.
            if (!string.IsNullOrEmpty(UserContext))
            {
                var contextName = UserContext.Trim();
                bool isExact = false;
                // A name in double quotes must match a key exactly; without quotes the exact match
                // is tried first, then the first key that contains the text.
                if (contextName.StartsWith("\"") && contextName.EndsWith("\""))
                {
                    isExact = true;
                    contextName = contextName.Trim(new char[] { '\"' });
                }
                string cis = "";
                
                cis = _contextList.Where(w => w.Key == contextName).Select(s => s.Value).SingleOrDefault() ?? "";
                // The aliases "F" and "I" are never matched by substring, so they pick only the
                // segment entry.
                if (contextName != "F" && contextName != "I" && !isExact && string.IsNullOrEmpty(cis))
                    cis = _contextList.Where(w => w.Key.Contains(contextName)).Select(s => s.Value).FirstOrDefault() ?? "";
                if (!string.IsNullOrEmpty(cis))
                {
                    string reqBody = "{\"cis\":\"" + cis + "\"}";
                    string resp = "";
                    HttpWebRequest req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/switch");
                    
                    try
                    {
                        resp = DoPOST(req, reqBody);
                    }
                    catch (WebException wex)
                    {
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        resp = HandleWebException(wex, true, out statusCode);
                        // Precondition Failed means the bank wants the related customer to sign in
                        // again before the switch. The refreshed CSRF token from that response
                        // must be saved first, or the following calls would send the old token.
                        if (statusCode == HttpStatusCode.PreconditionFailed)
                        {
                            _csrf = _lastResponseHeaders["X-CSRF-TOKEN"];
                            if (resp.Contains("RELATED_CUSTOMER_AUTHENTICATION"))
                            {
                                req = CreateJsonGET("https://www.pekao24.pl/api/authentication/related-customer/logon/password-mask/get");
                                resp = DoGET(req);
                                // Same mask rule as the main logon: only the password characters
                                // at positions marked "1" are sent.
                                string pmask = JObject.Parse(resp)["passwordMask"].Value<string>();
                                string pass = "";
                                for (int i = 0; i < pmask.Length; i++)
                                {
                                    if (pmask.Substring(i, 1) == "1")
                                        pass += Password.Substring(i, 1);
                                }
                                JObject json = JObject.Parse("{\"password\":\"\"}");
                                json["password"] = pass;
                                reqBody = json.ToString(Newtonsoft.Json.Formatting.None);

                                req = CreateJsonPOST("https://www.pekao24.pl/api/authentication/related-customer/logon");
                                resp = DoPOST(req, reqBody);

                                bool cancellation = false;
                                string nextAction = "";
                                ProcessPSD2Auth("RELATED_CUSTOMER_AUTHENTICATION", out nextAction, out cancellation);
                                // Cancelling this confirmation is reported as a failed
                                // authorisation, because no profile switch has happened.
                                if (cancellation)
                                    ThrowAuthorizedHasFailed();
                            }
                            else
                                ThrowException("Błąd przy zmianie kontekstu użytkownika:\r\n" + wex.Message + "\r\nDane:\r\n" + resp);
                        }
                        else
                            ThrowException("Błąd przy zmianie kontekstu użytkownika:\r\n" + wex.Message + "\r\nDane:\r\n" + resp);
                    }
                }
                else
                    ThrowException("Podany kontekst '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + string.Join(",",_contextList.Keys.ToArray()));
            }
        }

        protected override void PerformLogoutImplementation()
        {
            var req = this.CreateJsonPOST("https://www.pekao24.pl/api/authentication/customer/logout");
            DoPOST(req, "");
        }
    }
}
