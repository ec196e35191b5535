/*
 * Logs in to the bank's web service through a fixed series of JSON and form requests, then keeps
 * the session token for later calls and logout. PerformLogonImplementation adds an optional
 * trusted-device cookie from the provider configuration and opens the session. It then runs an
 * OAuth2-style exchange: it sends the login, then an HMAC-SHA1 hash of a masked password, and,
 * when the server asks for it, a second factor by SMS code or mobile-app approval. The field
 * _jsonToken is shared state, because SetCustomHeaders sends it in the X-Wolf-Protection header of
 * each request. The logon sets it to the CSRF token partway through and to the session token at
 * the end. ChangeUserProfile and PerformLogoutImplementation send that final token in their
 * request bodies.
 */
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Single-session provider whose logon, profile switch and logout all depend on the token held
    /// in _jsonToken.
    /// </summary>
    public class INGBankMojeINGSessionManager : SessionManagerProviderBase, ISessionManagerSingleSession, ISessionManager
    {
        public override string ProviderFriendlyName => "ING Bank (Moje ING)";
        public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biINGMojeING;

        /// <summary>
        /// Encoding that GetHmacPassword uses to turn both the key and the mixed password into
        /// bytes before hashing.
        /// </summary>
        protected Encoding encryptEncoding = Encoding.UTF8;
        /// <summary>
        /// An empty value means there is no token yet, and SetCustomHeaders then sends an
        /// epoch-based placeholder instead.
        /// </summary>
        protected string _jsonToken = "";


        /// <summary>
        /// Returns the HMAC-SHA1 of the password keyed by key, as lowercase hex without separators.
        /// For example, bytes AB 0C become "AB-0C" from BitConverter and then "ab0c" after Replace
        /// and ToLower.
        /// </summary>
        string GetHmacPassword(string key, string password)
        {
            var pass = encryptEncoding.GetBytes(password);
            var k = encryptEncoding.GetBytes(key);

            return BitConverter.ToString(dorvaRel.Crypto.Helpers.Crypto.HmacSHA1(k, pass)).Replace("-", "").ToLower() ?? "";
        }

        /// <summary>
        /// Base headers are set first, then the XMLHttpRequest-style headers, then the two custom
        /// headers, on every request this provider sends.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);

            CreateXMLHttpRequest(req, "https://login.ingbank.pl", false);

            // Without a token the header value is "0." followed by GetEpochDate(). Once a token is
            // stored, the token is sent as is.
            if (string.IsNullOrEmpty(_jsonToken))
            {
                req.Headers.Add($"X-Wolf-Protection: 0.{GetEpochDate()}");
            }
            else
            {
                req.Headers.Add("X-Wolf-Protection: " + _jsonToken);
            }
            
            req.Headers.Add("X-Accept-Language: PL");
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            // Clearing the token makes the first requests of a new logon carry the epoch
            // placeholder rather than a token left over from an earlier session.
            _jsonToken = "";
                        
            HttpWebRequest req = null;

            string html = "";
            string post_data = "";
            string post_resp = "";
            string nextUrl = "";
            JObject jObj = null;

            var sessionCookies = GetSessionCookies();
            var cnf = this.GetSessionManagerProviderConfiguration();

            if (cnf != null)
            {
                string cookieName = "";
                string cookieValue = "";

                // Each configuration key is read only if it is present. The cookie is added only
                // when both the name and the value are non-empty, and it is scoped to the /oauth2
                // path on the login host.
                if (cnf["TrustedDeviceCookieName"] != null)
                {
                    cookieName = cnf["TrustedDeviceCookieName"].Value<string>() ?? "";
                }
                if (cnf["TrustedDeviceCookie"] != null)
                {
                    cookieValue = cnf["TrustedDeviceCookie"].Value<string>() ?? "";
                }

                if (cookieName != "" && cookieValue != "")
                {
                    sessionCookies.Add(new Cookie(cookieName, cookieValue, "/oauth2", "login.ingbank.pl"));
                }

            }

            // The cookies must be written back before the first GET so that the trusted-device
            // cookie goes out with the OAuth2 requests.
            SetSessionCookies(sessionCookies);

            html = DoGET("https://login.ingbank.pl/mojeing/app/", out nextUrl);
            // A redirect to the error host is treated as a maintenance break before any login data
            // is sent.
            if (nextUrl.Contains("error.ing.pl")) ThrowServiceMaintenanceBreak(); 

            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""locale"":""PL""}");
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/reninitsession");
            post_resp = DoPOST(req, post_data);

            // Both checks only look at the raw text: the response must be non-empty and contain
            // "OK" somewhere.
            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (reninitsession - brak odpowiedzi).");
            if (!post_resp.Contains("OK")) ThrowException("Serwis może być chwilowo niedostępny (reninitsession - brak \"OK\").");


            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""locale"":""PL""}");
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/checkloginmode");
            post_resp = DoPOST(req, post_data);

            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (checkloginmode - brak odpowiedzi).");
            if (!post_resp.Contains("OK")) ThrowException("Serwis może być chwilowo niedostępny (checkloginmode - brak \"OK\").");


            // If "data" is missing, indexing "mode" on null throws. Any mode other than OAUTH2
            // stops the logon with the mode in the message.
            jObj = JObject.Parse(post_resp);
            var loginType = jObj["data"]["mode"].Value<string>();
            if (loginType != "OAUTH2") ThrowException("Błąd logowania - nieznana metoda logowania: " + loginType);

            req = CreateJsonGET("https://login.ingbank.pl/mojeing/rest/oauth2/authorization/nma?scope=standard&redirectUri=%2Fapp%2F%23authenticated%2Fhome%2Fstart");
            // A redirect is followed once, and a relative target gets the login host prepended.
            // The resulting nextUrl is what the next step parses.
            post_resp = DoGET(req, out nextUrl);
            if (!string.IsNullOrEmpty(nextUrl))
            {
                post_resp = DoGET(
                    nextUrl.StartsWith("http") ? nextUrl : "https://login.ingbank.pl" + nextUrl, out nextUrl);
            }


            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":"""", ""screenType"":""D""},""locale"":""PL""}");
            // The reference is whatever is left of nextUrl after the fixed app prefix is removed.
            // If that prefix is absent, the whole URL is sent as ref.
            jObj["data"]["ref"] = nextUrl.Replace("https://login.ingbank.pl/mojeing/app/#login-oauth2/ref=", "");
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2init");
            post_resp = DoPOST(req, post_data);

            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (oauth2init - brak odpowiedzi).");

            jObj = JObject.Parse(post_resp);
            var authRef = jObj["data"]["authorizationReference"].Value<string>(); //Reference/LoginRequest
            var csrfToken = jObj["data"]["csrfToken"].Value<string>();
            // From here on the CSRF token goes out in the X-Wolf-Protection header as well as in
            // each request body.
            _jsonToken = csrfToken;

            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":"""", ""screenType"":""D""},""locale"":""PL""}");
            jObj["token"] = csrfToken;
            jObj["data"]["ref"] = authRef;
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2getauthdata");
            post_resp = DoPOST(req, post_data);

            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (oauth2getauthdata - brak odpowiedzi).");


            jObj = JObject.Parse(post_resp);
            var factor = "";

            factor = jObj["data"]["factor"].Value<string>() ?? "";

            // The server must ask for the LOGIN factor first; any other factor ends the logon.
            if (factor != "LOGIN") ThrowException("Błąd logowania - nieznany factor: " + factor);


            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{},""locale"":""PL""}");
            jObj["token"] = csrfToken;
            jObj["data"]["ref"] = authRef;
            jObj["data"]["factor"] = "LOGIN";
            // The login is sent as the credentials of the LOGIN factor. The password goes
            // separately in the next confirm call.
            jObj["data"]["credentials"] = Login;
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2confirm");
            post_resp = DoPOST(req, post_data);

            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (oauth2confirm - LOGIN - brak odpowiedzi).");

            var hashedPassword = "";
            try
            {
                jObj = JObject.Parse(post_resp);
                // An ERROR status here means the login was rejected, and the raw response is
                // included for diagnosis.
                if (jObj["status"].Value<string>() == "ERROR") ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm)\r\nDane:\r\n" + post_resp);

                var salt = jObj["data"]["challenge"]["salt"].Value<string>();
                var mask = jObj["data"]["challenge"]["mask"].Value<string>();
                var key = jObj["data"]["challenge"]["key"].Value<string>();
                var mixedpassword = "";

                // Builds a string as long as the mask: a "*" takes the password character at that
                // index, and any other character takes the salt character. For example, mask
                // "*-*", salt "xyz" and password "abc" give "ayc". A password or salt too short
                // for the mask throws an index exception, which the catch below reports.
                for (var i = 0; i < mask.Length; i++)
                {
                    mixedpassword += mask[i].ToString() == "*" ? _password[i].ToString() : salt[i].ToString();
                }

                hashedPassword = GetHmacPassword(key, mixedpassword);

            }
            catch (Exception ex)
            {
                ThrowException($"{ex.Message}\r\nDane:\r\n" + post_resp);
            }

            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{},""locale"":""PL""}");
            jObj["token"] = csrfToken;
            jObj["data"]["ref"] = authRef;
            jObj["data"]["factor"] = "PASSWORD";
            jObj["data"]["credentials"] = hashedPassword;
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2confirm");
            post_resp = DoPOST(req, post_data);


            if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (oauth2confirm - PASSWORD - brak odpowiedzi).");

            jObj = JObject.Parse(post_resp);
            // One specific server message is mapped to an authorization failure. Every other ERROR
            // is reported together with the raw response.
            if (jObj["status"].Value<string>() == "ERROR") {
                if (jObj["msg"].Value<string>() == "Klient nie uprawniony do logowania!")
                {
                    ThrowAuthorizedHasFailed();
                }
                else
                {
                    ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm - PASSWORD)\r\nDane:\r\n" + post_resp);
                }
            }

            factor = jObj["data"]["factor"]?.Value<string>();
            // A missing "data" or "finished" makes this throw. A finished logon with no factor
            // skips the whole second-factor block.
            var finished = jObj["data"]["finished"].Value<bool>();


            if (!finished && (jObj["data"]["factor"] != null))
            {
                var confirmUrn = jObj["data"]["confirmURN"].Value<string>();
                factor = jObj["data"]["factor"].Value<string>();

                // After the browser is added, the server names the next factor, which replaces the
                // current one.
                if (factor == "ADDBROWSER")
                {
                    jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{},""locale"":""PL""}");
                    jObj["token"] = csrfToken;
                    jObj["data"]["ref"] = authRef;
                    jObj["data"]["factor"] = "ADDBROWSER";
                    post_data = jObj.ToString(Formatting.None);
                    req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2confirm");
                    post_resp = DoPOST(req, post_data);

                    if (string.IsNullOrEmpty(post_resp)) ThrowException("Serwis może być chwilowo niedostępny (oauth2confirm - ADDBROWSER - brak odpowiedzi).");

                    jObj = JObject.Parse(post_resp);
                    factor = jObj["data"]["factor"].Value<string>();
                }

                // Only SMS and MOBILE are handled below. Anything else stops the logon.
                if (factor != "SMS" && factor != "MOBILE") ThrowException("Nieznana forma silnego uwierzytelniania: " + factor);


                // With NoToken set, the factor is switched to SMS through oauth2changefactor,
                // whatever the server offered.
                if (NoToken)
                {
                    factor = "SMS";
                    jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":"""",""factor"":""""},""locale"":""PL""}");
                    jObj["token"] = csrfToken;
                    jObj["data"]["ref"] = authRef;
                    jObj["data"]["factor"] = factor;
                    post_data = jObj.ToString(Formatting.None);
                    req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2changefactor");
                    post_resp = DoPOST(req, post_data);
                    jObj = JObject.Parse(post_resp);
                }


                // Mobile approval: the user is told to confirm in the app, then the authorization
                // data is polled until the factor turns into AUTOCONFIRM.
                if (factor == "MOBILE")
                {
                    int messageId = 0;

                    var e = new AuthenticationCodeRequestedEA(this._accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    e.CodeNoHint = $"Potwierdź logowanie w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(e);
                    // Cancelling the prompt returns with cancellation set and no error.
                    if (e.Cancel) { cancellation = true; return; }

                    SlowDown(3000);
                    // The start time is taken after the first 3-second wait, so that wait does not
                    // count toward the limit below.
                    var st = DateTime.Now;

                    do
                    {
                        // TotalSeconds/60 > 1.8 means more than 108 seconds have passed. With
                        // 5-second pauses that allows roughly 21 polls before the loop gives up as
                        // a cancellation.
                        if ((DateTime.Now - st).TotalSeconds/60 > 1.8) {
                            cancellation = true;
                            return;
                        };
                        // A poll that returns no factor ends the wait as a cancellation.
                        if (String.IsNullOrEmpty(factor)) {
                            cancellation = true;
                            return;
                        }
                        // messageId starts at 0, so this check can only stop the loop after at
                        // least one poll.
                        if (messageId == 10013 || messageId == 10037) {
                            cancellation = true;
                            return;
                        } //10013 - Odrzucono w aplikacji - przerywamy
                          //10037 - Nieaktualne powiadomienie - to można przerwać
                        SlowDown(5000);

                        jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":""""},""locale"":""PL""}");
                        jObj["token"] = csrfToken;
                        jObj["data"]["ref"] = authRef;
                        post_data = jObj.ToString(Formatting.None);
                        req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2getauthdata");
                        post_resp = DoPOST(req, post_data);

                        jObj = JObject.Parse(post_resp);
                        // A missing messageId or "data" makes this line throw out of the loop
                        // instead of retrying.
                        messageId = jObj["data"]["messageId"].Value<int>();
                        factor = jObj["data"]["factor"].Value<string>() ?? "";
                    } while (factor != "AUTOCONFIRM");

                    // The AUTOCONFIRM factor from the last poll is confirmed explicitly. The logon
                    // proceeds only if the server then reports it finished.
                    jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":"""",""factor"":""""},""locale"":""PL""}");
                    jObj["token"] = csrfToken;
                    jObj["data"]["ref"] = authRef;
                    jObj["data"]["factor"] = factor;
                    post_data = jObj.ToString(Formatting.None);
                    req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2confirm");
                    post_resp = DoPOST(req, post_data);

                    jObj = JObject.Parse(post_resp);
                    if (jObj["status"].Value<string>() == "ERROR") {
                        ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm - " + factor + ")\r\nDane:\r\n" + post_resp);
                    }

                    finished = jObj["data"]["finished"].Value<bool>();

                    if (!finished) {
                        ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm - " + factor + ")\r\nDane:\r\n" + post_resp);
                    }

                }

                // After the mobile branch the factor holds AUTOCONFIRM, so this SMS branch runs
                // only when the factor is still SMS.
                if (factor == "SMS")
                {


                    var e = new AuthenticationCodeRequestedEA(this._accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    // Validator pattern for the code the user enters: eight digits.
                    e.AuthCodeValidator = @"\d{8}";
                    // The hint carries the local request time so the user can match it to the SMS
                    // that arrives.
                    e.CodeNoHint = $"SMS z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}";
                    OnAuthenticationCodeRequested(e);
                    if (e.Cancel) { cancellation = true; return; }

                    // The code is passed on as entered; any check against the validator happens in
                    // whatever handles the event.
                    string SMSCode = e.AuthCode;

                    jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""data"":{""ref"":"""",""factor"":"""",""credentials"":""""},""locale"":""PL""}");
                    jObj["token"] = csrfToken;
                    jObj["data"]["ref"] = authRef;
                    jObj["data"]["factor"] = factor;
                    jObj["data"]["credentials"] = SMSCode;
                    post_data = jObj.ToString(Formatting.None);
                    req = CreateJsonPOST("https://login.ingbank.pl/oauth2/oauth2confirm");
                    post_resp = DoPOST(req, post_data);

                    jObj = JObject.Parse(post_resp);
                    if (jObj["status"].Value<string>() == "ERROR") {
                        // One server code is turned into an authorization failure, and other
                        // errors are reported with the raw response.
                        if (jObj["code"].Value<string>() == "2204") ThrowAuthorizedHasFailed();
                        else ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm - " + factor + ")\r\nDane:\r\n" + post_resp);
                    }

                    finished = jObj["data"]["finished"].Value<bool>();

                    if (!finished)
                    {
                        ThrowException("Błąd logowania do bankowości internetowej (oauth2confirm - " + factor + ")\r\nDane:\r\n" + post_resp);
                    }



                }



            }


            // The CSRF token is cleared so that oauth2finished and getcsrftoken go out with the
            // epoch placeholder header.
            _jsonToken = "";

            if (finished)
            {

                // This step is a form post, not JSON, with a literal token value and the
                // authorization reference. Its redirect is then followed the same way as the
                // earlier one.
                post_data = "token=NOTCALCULATED&ref=" + authRef;
                html = DoPOST("https://login.ingbank.pl/oauth2/oauth2finished", post_data, out nextUrl);

                html = DoGET(
                    nextUrl.StartsWith("http") ? nextUrl : "https://login.ingbank.pl" + nextUrl, out nextUrl);
            }



            jObj = JObject.Parse(@"{""token"":"""",""trace"":"""",""locale"":""PL""}");
            post_data = jObj.ToString(Formatting.None);
            req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/getcsrftoken");
            post_resp = DoPOST(req, post_data);

            // The token from getcsrftoken becomes the session token for all later requests. An
            // empty value ends the logon with an error.
            jObj = JObject.Parse(post_resp);
            _jsonToken = jObj["data"]["token"].Value<string>();
            if (string.IsNullOrEmpty(_jsonToken)) ThrowException("Błąd logowania do bankowości internetowej (brak tokena dostępu)\r\nDane:\r\n" + post_resp);


        }


        /// <summary>
        /// Maps UserContext case-insensitively: "I" becomes "R" and "F" becomes "C", and any other
        /// value does nothing. For example, "f" is upper-cased to "F" and sent as ctx "C".
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!string.IsNullOrEmpty(this.UserContext))
            {
                var contextCode = this.UserContext.ToUpper();

                if (contextCode == "I") contextCode = "R";
                else if (contextCode == "F") contextCode = "C";
                else contextCode = "";

                if (contextCode != "")
                {

                    string json;
                    JObject jobj;
                    string html;
                    HttpWebRequest req;


                    // The body is built by string interpolation with the current session token, in
                    // the same shape as the JObject templates used during the logon.
                    json = $@"{{""token"":""{_jsonToken}"",""trace"":"""",""data"":{{""ctx"":""{contextCode}""}},""locale"":""PL""}}";
                    req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rensetuserctx");
                    html = DoPOST(req, json);

                    jobj = JObject.Parse(html);
                    // An ERROR status stops with the server's msg text. On success the login data
                    // is fetched again, and that response is not inspected.
                    if (jobj["status"].Value<string>() == "ERROR") ThrowException("Nieudana zmiana kontekstu użytkownika: '" + this.UserContext + "'.\r\nDane:\r\n" + jobj["msg"].Value<string>());

                    json = $@"{{""token"":""{_jsonToken}"",""trace"":"""",""locale"":""PL""}}";
                    req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetlogin");
                    html = DoPOST(req, json);

                }

            }
        }



        /// <summary>
        /// Sends the logout only when a session token exists. The token is cleared in finally, so a
        /// failed logout request still leaves no token, while the exception from DoPOST still
        /// reaches the caller.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {

            if (!string.IsNullOrEmpty(_jsonToken))
            {

                string json = $@"{{""token"":""{_jsonToken}"",""trace"":"""",""locale"":""PL""}}";

                HttpWebRequest req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/renlogout");
               
                try
                {
                    DoPOST(req, json);
                }

                finally
                {
                    _jsonToken = "";
                }
            }


        }
    }
}
