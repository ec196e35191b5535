/*
 * Logs a single session into a bank's business web banking over HTTP, switches the active company
 * and logs out, on top of SessionManagerProviderBase. PerformLogonImplementation walks the login
 * host's JSON step machine: alias, then a masked and bcrypt-hashed password, then a mobile, SMS or
 * token second factor. It then follows redirects to the banking host and stores an anti-forgery
 * token, a tab identifier, the user and company ids and the company list in fields.
 * SetCustomHeaders reads those fields to stamp gateway requests, so each must be set before the
 * calls that need it. ChangeUserProfile relies on the company list from a completed logon, and
 * ClearSessionToken empties the two header values when logon starts and at logout.
 */
using dorvaRel.SessionManager.Cryptography;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Text;


namespace dorvaRel.SessionManager
{
    namespace Providers
    {
        public class BNPParibasGoOnlineBiznesSessionManager : SessionManagerProviderBase, Interfaces.ISessionManagerSingleSession
        {
            /// <summary>
            /// Sent as header "v" on gateway requests once non-empty; it is set from the context
            /// authorization response at logon and again after a company switch.
            /// </summary>
            protected string _secureTabId = "";
            /// <summary>
            /// Copied from the XSRF-TOKEN cookie, first the login host's and later the banking
            /// host's; SetCustomHeaders echoes it as X-XSRF-TOKEN.
            /// </summary>
            protected string _x_xsrf_token = "";
            /// <summary>
            /// _userId and _companyId come from the context init response; ClearSessionToken leaves
            /// them untouched, since it only empties the two header values.
            /// </summary>
            protected string _userId = "";
            protected string _companyId = "";
            /// <summary>
            /// Company list from context init, searched by ChangeUserProfile; it stays null until a
            /// logon reaches the init call.
            /// </summary>
            private JArray _contextCompanies = null;

            public override string ProviderFriendlyName { get { return "BNP Paribas (GOonline Biznes)"; } }
            public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biBNPParibasGOonlineBiznes; } }

            /// <summary>
            /// With both fields empty, SetCustomHeaders stops sending the "v" and X-XSRF-TOKEN
            /// headers, because it skips empty values.
            /// </summary>
            protected override void ClearSessionToken()
            {
                _x_xsrf_token = "";
                _secureTabId = "";
            }

            /// <summary>
            /// Default decoding for responses; the context authorization and init calls pass UTF-8
            /// explicitly instead.
            /// </summary>
            public override Encoding SessionManagerEncodingResponse
            {
                get { return Encoding.GetEncoding("iso-8859-2"); }
            }

            /// <summary>
            /// Every request gets the login host as Origin. URLs containing "ibapigateway" are JSON
            /// API calls: they get a JSON content type and the banking host as Origin, plus the
            /// session headers whenever their fields are non-empty.
            /// </summary>
            protected override void SetCustomHeaders(HttpWebRequest req)
            {
                req.Headers.Add("Origin", "https://login.bnpparibas.pl");
                if (req.RequestUri.AbsoluteUri.Contains("ibapigateway"))
                {
                    req.ContentType = "application/json; charset=utf-8";
                    req.Headers["Origin"] = "https://goonlinebiznes.bnpparibas.pl";

                    if (!string.IsNullOrEmpty(_secureTabId))
                    {
                        req.Headers["v"] = _secureTabId;
                    }

                    if (!string.IsNullOrEmpty(_x_xsrf_token))
                    {
                        req.Headers["X-XSRF-TOKEN"] = _x_xsrf_token;
                    }
                }
            }

            #region Maskowanie hasła
            /// <summary>
            /// Result length is the shorter of the two arrays. Where the mask byte is 255, the
            /// input byte is kept, since x &amp; 255 == x. Any other mask byte is copied through
            /// unchanged. Example: passwordBytes = {97, 98}, maskBytes = {255, 0} gives {97, 0}.
            /// </summary>
            private static byte[] ANDArrays(byte[] passwordBytes, byte[] maskBytes)
            {
                int length = 0;

                if (passwordBytes.Length <= maskBytes.Length)
                {
                    length = passwordBytes.Length;
                }
                else
                {
                    length = maskBytes.Length;
                }

                byte[] result = new byte[length];

                for (int i = 0; i < length; i++)
                {
                    if (maskBytes[i] == 255)
                    {
                        result[i] = (byte)(passwordBytes[i] & maskBytes[i]);
                    }
                    else
                    {
                        result[i] = maskBytes[i];
                    }
                }
                return result;
            }
            /// <summary>
            /// Builds one byte per char of the already masked password. The cast keeps only the low
            /// 8 bits of each char, and ANDArrays later replaces the '*' placeholders with the mask
            /// bytes.
            /// </summary>
            private static byte[] createPassMasked(string maskedHaslo, byte[] maskBytes)
            {
                byte[] passwordBytes = new byte[maskedHaslo.Length];

                for (int i = 0; i < maskedHaslo.Length; i++)
                {
                    passwordBytes[i] = (byte)maskedHaslo[i];
                }
                return ANDArrays(passwordBytes, maskBytes);
            }

            /// <summary>
            /// Reads the hex mask two digits at a time. Each "ff" pair at byte position p takes
            /// password char p, and any other pair gives "*". Example: mask "ff00ff" with password
            /// "abc" gives "a*c". An "ff" past the end of the password throws, which points at a
            /// wrong login or password.
            /// </summary>
            private static string getPassword(string loginMask, string haslo)
            {
                string result = string.Empty;
                for (int i = 0; i < loginMask.Length; i += 2)
                {
                    if (loginMask.Substring(i, 2) == "ff")
                    {
                        int position = i / 2;
                        if (position >= haslo.Length)
                        {
                            throw new Exception("Błędna maska dla hasła - sprawdź wpisany login i hasło.");
                        }
                        result += haslo[position].ToString();
                    }
                    else
                    { 
                        result += "*";
                    }
                }
                return result;
            }
            /// <summary>
            /// Parses pairs of hex digits into bytes, so "ff00" gives {255, 0}; the result has half
            /// as many bytes as the string has chars.
            /// </summary>
            public static byte[] StringToByteArray(string hex)
            {
                var NumberChars = hex.Length;
                var bytes = new byte[NumberChars / 2];
                for (var i = 0; i < NumberChars; i += 2)
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                return bytes;
            }
            private static byte[] hexString2ArrayOfBytes(string loginMask)
            {
                return BNPParibasGoOnlineBiznesSessionManager.StringToByteArray(loginMask);
            }
            /// <summary>
            /// Produces the value fed to bcrypt in the password step. Example: login "u", password
            /// "abc", mask "ff00ff": getPassword gives "a*c", the mask bytes are {255, 0, 255} and
            /// ANDArrays yields {97, 0, 99}. Each byte is then written in decimal with no
            /// separator, giving "u97099".
            /// </summary>
            private static string CalcPassMaskedHiddenValue(string login, string haslo, string loginMask)
            {
                string maskedHaslo = getPassword(loginMask, haslo);
                byte[] maskBytes = hexString2ArrayOfBytes(loginMask);
                byte[] maskedBytes = createPassMasked(maskedHaslo, maskBytes);
                return login + string.Join("", Array.ConvertAll(maskedBytes, new Converter<byte, string>(Convert.ToString)));
            }
            #endregion Maskowanie hasła

            protected override void PerformLogonImplementation(out bool cancellation)
            {
                PerformLogonImplementationNew(out cancellation);
            }
            /// <summary>
            /// Each stage checks the server's nextStep before moving on and reports an unexpected
            /// step through ThrowException with the raw response. cancellation becomes true only
            /// when the user cancels a code prompt, or when mobile confirmation runs out of time or
            /// is rejected.
            /// </summary>
            private void PerformLogonImplementationNew(out bool cancellation)
            {
                cancellation = false;
                // Empties the header tokens so that values from an earlier session are not sent on
                // the first gateway calls.
                ClearSessionToken();

                HttpWebRequest req = null;
                string json = "";
                string response = "";
                string responseUrl = "";
                JObject jo = null;

                response = DoGET("https://login.bnpparibas.pl/ibapigateway/services/auth/login", out responseUrl);

                // Read right after the first GET, because SetCustomHeaders must send it on the
                // following gateway requests to the login host.
                _x_xsrf_token = ReadCookieValue("XSRF-TOKEN", "login.bnpparibas.pl");
                if (string.IsNullOrEmpty(_x_xsrf_token))
                {
                    ThrowException("Błąd logowania do systemu - brak parametru XSRF-TOKEN");
                }

                // Up to three hops: each non-empty responseUrl reported by DoGET is fetched next,
                // and a relative one is made absolute against the login host.
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                // The state value comes from the URL reached after the hops and is passed to
                // authentication init. This needs responseUrl to be an absolute URL here, since
                // the Uri constructor throws on an empty or relative string.
                string state = System.Web.HttpUtility.ParseQueryString(new Uri(responseUrl).Query).Get("state");
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }

                // Init ties the API flow to that state and returns the first nextStep, which must
                // be ALIAS.
                req = CreateJsonGET("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/init?state=" + state + "&redirect_url=https://login.bnpparibas.pl/realms/gobp/broker/ccb-login-identity-provider/endpoint");
                response = DoGET(req);

                jo = JObject.Parse(response);
                if (jo["nextStep"].Value<string>() != "ALIAS")
                {
                    ThrowException("Wystąpił błąd podczas logowania - etap 'alias'.\r\nDane:\r\n" + response);
                }

                // The body is built through JObject so that any quotes or backslashes in the login
                // are escaped when serialized.
                jo = JObject.Parse("{\"alias\":\"\"}");
                jo["alias"] = Login;
                json = jo.ToString(Newtonsoft.Json.Formatting.None);

                req = CreateJsonPOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/alias");
                response = DoPOST(req, json);

                jo = JObject.Parse(response);
                if (jo["nextStep"].Value<string>() != "PASSWORD")
                {
                    ThrowException("Wystąpił błąd podczas logowania - etap 'password'.\r\nDane:\r\n" + response);
                }

                // The password step says how to hash. Only BCRYPT is handled: the server's mask
                // picks which password chars take part, and its salt goes to bcrypt.
                string hashAlgorithm = jo["passwordStepContext"]["hashAlgorithm"].Value<string>();
                string mask = jo["passwordStepContext"]["mask"].Value<string>();
                string salt = jo["passwordStepContext"]["salt"].Value<string>();

                string passHash = "";
                if (hashAlgorithm == "BCRYPT")
                {
                    var maskedPassword = CalcPassMaskedHiddenValue(Login, Password, mask);
                    // The masked value is lowercased before hashing, so any uppercase letters in
                    // the login are hashed in lowercase.
                    passHash = BCrypt.HashPassword(maskedPassword.ToLower(), salt);
                }
                else
                {
                    ThrowException("Błąd logowania: nieznana wartość dla parametru 'hashAlgorithm': " + hashAlgorithm);
                }

                jo = JObject.Parse("{\"password\":\"\"}");
                jo["password"] = passHash;
                json = jo.ToString(Newtonsoft.Json.Formatting.None);

                req = CreateJsonPOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/password");
                // A 401 on the password post is turned into ThrowAuthorizedHasFailed; any other
                // web error is rethrown unchanged.
                try
                {
                    response = DoPOST(req, json);
                }
                catch (WebException ex)
                {
                    HttpStatusCode status = HttpStatusCode.OK;
                    HandleWebException(ex, false, out status);
                    if (status == HttpStatusCode.Unauthorized)
                    {
                        ThrowAuthorizedHasFailed();
                    }

                    throw;
                }

                jo = JObject.Parse(response);
                string step = jo["nextStep"].Value<string>();

                if (step == "MOBILE_TOKEN")
                {
                    // The user is asked to approve in the app, then the endpoint is polled until
                    // nextStep leaves MOBILE_TOKEN; ea.Cancel aborts before any polling.
                    var ea = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;

                    ea.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    // Waits 3 s before the first poll; each later poll waits a further 5 s.
                    SlowDown(3000);

                    DateTime dtStart = DateTime.Now;
                    var errorCode = "";
                    do
                    {
                        // Gives up with cancellation after 1.8 minutes (108 s), or once a poll has
                        // reported rejection or expiry. When a poll fails with one of those codes,
                        // response still holds the previous body with nextStep MOBILE_TOKEN. The
                        // loop therefore runs again and leaves here at the top.
                        if ((((TimeSpan)(DateTime.Now - dtStart)).TotalMinutes > 1.8) || errorCode == "AUTH_FAILED" || errorCode == "MOBILE_TOKEN_EXPIRED")
                        {
                            cancellation = true;
                            return;
                        }

                        SlowDown(5000);

                        req = CreatePOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/mobile-token");
                        try
                        {
                            response = DoPOST(req, "{}");
                        }
                        catch (WebException wex)
                        {
                            HttpStatusCode status = HttpStatusCode.OK;
                            var errorContent = HandleWebException(wex, true, out status);
                            // Only the two known error codes are kept; any other failure is
                            // rethrown and ends the logon.
                            if (errorContent.Contains("AUTH_FAILED"))
                            {
                                errorCode = "AUTH_FAILED";
                            }
                            else if (errorContent.Contains("MOBILE_TOKEN_EXPIRED"))
                            {
                                errorCode = "MOBILE_TOKEN_EXPIRED";
                            }
                            else
                            {
                                throw;
                            }
                        }

                        jo = JObject.Parse(response);
                        step = jo["nextStep"].Value<string>();
                    } while (step == "MOBILE_TOKEN");
                }
                else if (step == "SMS")
                {
                    var ea = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    ea.AuthCodeValidator = @"\d{6}";

                    // The SMS count and the current time go into the hint so the user can tell
                    // which message the code belongs to.
                    var count = jo["smsStepContext"]["count"].Value<long>();
                    ea.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", count, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    var code = ea.AuthCode;

                    string smsSalt = jo["smsStepContext"]["salt"].Value<string>();
                    long iterations = jo["smsStepContext"]["iterations"].Value<long>();
                    // Builds a bcrypt salt string from the server's hex salt and iteration count.
                    // The cost is padded to two digits, and the salt bytes are encoded in bcrypt's
                    // base64 over 16 bytes. Example: iterations 9 gives the prefix "$2a$09$",
                    // while 12 gives "$2a$12$".
                    string bsalt = @"$2a$" + (iterations < 10 ? "0" : "") + iterations + @"$" + BCrypt.EncodeBase64(dorvaRel.Base.Helpers.TextExt.HexStringToBytes(smsSalt), 16);

                    string hashed = BCrypt.HashPassword(code, bsalt);

                    jo = JObject.Parse("{\"code\":\"\"}");
                    // The code is posted as the lowercased SHA-512 of its bcrypt hash rather than
                    // as typed.
                    jo["code"] = Crypto.Helpers.Crypto.HashSHA512(hashed).ToLower();
                    json = jo.ToString(Newtonsoft.Json.Formatting.None);

                    req = CreatePOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/sms");
                    try
                    {
                        response = DoPOST(req, json);
                    }
                    catch (WebException wex)
                    {
                        HttpStatusCode status = HttpStatusCode.OK;
                        HandleWebException(wex, true, out status);
                        if (status == HttpStatusCode.Unauthorized)
                        {
                            ThrowAuthorizedHasFailed();
                        }

                        throw;
                    }

                    jo = JObject.Parse(response);
                    step = jo["nextStep"].Value<string>();
                }
                else if (step == "TOKEN")
                {
                    var ea = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.Token;
                    ea.AuthCodeValidator = @"\d{6}";
                    // The fixed code number "000000" is shown to the user as the challenge; the
                    // entered code is posted as typed, unlike in the SMS branch.
                    ea.CodeNo = "000000";
                    ea.CodeNoHint = "Podaj kod dla numeru 000000";
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    var code = ea.AuthCode;

                    jo = JObject.Parse("{\"code\":\"\"}");
                    jo["code"] = code;
                    json = jo.ToString(Newtonsoft.Json.Formatting.None);

                    req = CreatePOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/token");
                    try
                    {
                        response = DoPOST(req, json);
                    }
                    catch (WebException wex)
                    {
                        HttpStatusCode status = HttpStatusCode.OK;
                        HandleWebException(wex, true, out status);
                        if (status == HttpStatusCode.Unauthorized)
                        {
                            ThrowAuthorizedHasFailed();
                        }

                        throw;
                    }

                    jo = JObject.Parse(response);
                    step = jo["nextStep"].Value<string>();
                }
                else
                {
                    ThrowException("Wystąpił błąd podczas logowania - etap 'nextStep' po 'password'.\r\nDane:\r\n" + response);
                }

                // A password-expiry notice is passed by asking to skip the change, and the reply
                // supplies the next step.
                if (step == "PASSWORD_EXPIRING")
                {
                    req = CreatePOST("https://login.bnpparibas.pl/ibapigateway/services/login/v1/authentication/password-expiring");
                    response = DoPOST(req, "{\"skipPasswordChange\":true}");
                    jo = JObject.Parse(response);
                    step = jo["nextStep"].Value<string>();
                }                

                // Any other step here, including an unchanged second-factor step, ends the logon.
                if (step != "COMPLETED")
                {
                    ThrowException("Wystąpił błąd podczas logowania - etap 'nextStep' po 'PSD2'.\r\nDane:\r\n" + response);
                }

                // Leads back to the banking host. The first redirect is followed whenever
                // non-empty, and the next two hops only when the URL contains the broker-login
                // markers. "after-first-broker-login" also contains "first-broker-login", so it
                // satisfies the earlier check too. The last hop resolves a relative URL against
                // the banking host rather than the login host.
                responseUrl = jo["completedStepContext"]["redirectUrl"].Value<string>();
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                if (!string.IsNullOrEmpty(responseUrl) && responseUrl.Contains("first-broker-login"))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                if (!string.IsNullOrEmpty(responseUrl) && responseUrl.Contains("after-first-broker-login"))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://login.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }
                if (!string.IsNullOrEmpty(responseUrl))
                {
                    response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://goonlinebiznes.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                }

                // After the redirects the banking host's own XSRF-TOKEN replaces the login host's
                // token for all later gateway calls.
                _x_xsrf_token = ReadCookieValue("XSRF-TOKEN", "goonlinebiznes.bnpparibas.pl");
                if (string.IsNullOrEmpty(_x_xsrf_token))
                {
                    ThrowException("Błąd logowania do systemu - brak parametru: 'XSRF-TOKEN' (2)");
                }

                response = DoGET("https://goonlinebiznes.bnpparibas.pl/planet/main");

                // The authorization response supplies secureTabId, stored before context init so
                // that this call already carries it as header "v".
                req = CreateJsonGET("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/authorization");
                response = DoGET(req, out responseUrl, Encoding.UTF8);

                jo = JObject.Parse(response);
                _secureTabId = jo["secureTabId"].Value<string>();

                req = CreateJsonPOST("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/init");
                // Context init is decoded as UTF-8 and supplies the company id, user id and
                // company list used by ChangeUserProfile.
                response = DoPOST(req, "{\"lang\":\"pl\"}", out responseUrl, Encoding.UTF8);

                var contextInit = JObject.Parse(response);
                _companyId = contextInit["companyId"].Value<string>();
                _userId = contextInit["userContext"]["userData"]["id"].Value<string>();
                _contextCompanies = contextInit["companies"].Value<JArray>();
            }
            /// <summary>
            /// Switches the session to the company named by UserContext; an empty UserContext
            /// leaves the current company. It needs _contextCompanies from a completed logon.
            /// </summary>
            protected override void ChangeUserProfile()
            {
                if (!string.IsNullOrEmpty(UserContext))
                {
                    HttpWebRequest req = null;
                    string response = "";
                    string responseUrl = "";

                    string cId = "";
                    // Matching is case-insensitive: the upper-cased UserContext must equal a
                    // company's eqNumber or appear inside its name or short name. The first match
                    // in list order wins, so "abc" matches a company named "Abc Trade".
                    string eqUpper = UserContext.ToUpper();
                    foreach (JObject com in _contextCompanies)
                    {
                        // Holding entries, blocked ones and entries without an eqNumber are
                        // skipped. A missing or mistyped field raises an exception that is
                        // reported together with the whole list.
                        try
                        {
                            //tylko firmy, tylko aktywne
                            if (com["holding"].Value<bool>()
                                || com["isBlocked"].Value<bool>()
                                || ((com["eqNumber"] == null) || (com["eqNumber"].Type == JTokenType.Null)))
                            {
                                continue;
                            }

                            string cEq = com["eqNumber"].Value<string>().ToUpper();
                            string cName = com["name"].Value<string>().ToUpper();
                            string cShortName = com["shortName"].Value<string>().ToUpper();
                            string cIdTest = com["id"].Value<string>();

                            if ((cEq == eqUpper) || cName.Contains(eqUpper) || cShortName.Contains(eqUpper))
                            {
                                cId = cIdTest;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            ThrowException("Wystąpił problem przy wyborze kontekstu: " + ex.Message + ".\r\nDane:\r\n" + _contextCompanies.ToString(Newtonsoft.Json.Formatting.None));
                        }
                    }

                    // After the change post, the response must contain redirectUrl, which is then
                    // followed on the banking host.
                    if (!string.IsNullOrEmpty(cId))
                    {
                        JObject jo = JObject.Parse("{\"companyId\":\"\"}");
                        jo["companyId"] = cId;

                        req = CreateJsonPOST("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/change");
                        try
                        {
                            response = DoPOST(req, jo.ToString(Newtonsoft.Json.Formatting.None));

                            // _companyId is updated as soon as the post returns, before its
                            // response is checked.
                            _companyId = cId;

                            jo = JObject.Parse(response);
                            if (jo["redirectUrl"] == null)
                            {
                                ThrowException("Wystąpił błąd podczas zmiany kontekstu na '" + UserContext + "'.\r\nDane:\r\n/context/change\r\n" + response);
                            }

                            responseUrl = jo["redirectUrl"].Value<string>();
                            if (!string.IsNullOrEmpty(responseUrl))
                            {
                                response = DoGET((responseUrl.StartsWith("http") ? responseUrl : "https://goonlinebiznes.bnpparibas.pl/" + responseUrl.TrimStart('/')), out responseUrl);
                            }
                        }
                        catch (WebException wex)
                        {
                            HttpStatusCode status = HttpStatusCode.OK;
                            var errorContent = HandleWebException(wex, true, out status);
                            throw;
                        }

                        // As at logon, a fresh secureTabId and a new context init follow the
                        // switch, replacing the ids and the company list.
                        req = CreateJsonGET("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/authorization");
                        response = DoGET(req, out responseUrl, Encoding.UTF8);

                        jo = JObject.Parse(response);
                        _secureTabId = jo["secureTabId"].Value<string>();

                        req = CreateJsonPOST("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/init");
                        response = DoPOST(req, "{\"lang\":\"pl\"}", out responseUrl, Encoding.UTF8);

                        var contextInit = JObject.Parse(response);
                        try
                        {
                            _companyId = contextInit["companyId"].Value<string>();
                            _userId = contextInit["userContext"]["userData"]["id"].Value<string>();
                            _contextCompanies = contextInit["companies"].Value<JArray>();
                        }
                        catch (Exception ex)
                        {
                            ThrowException("Wystąpił błąd podczas zmiany kontekstu na '" + UserContext + "': " + ex.Message + ".\r\nDane:\r\n/context/init\r\n" + response);
                        }
                    }
                    else
                    {
                        // Reached when no active company matched; the error message lists every
                        // company.
                        ThrowException("Nie odnaleziono podanego kontekstu użytkownika: '" + UserContext + "'.\r\nDane:" + _contextCompanies.ToString(Newtonsoft.Json.Formatting.Indented));
                    }
                }
            }

            /// <summary>
            /// Posts to context logout, then loads the logout page. A WebException is swallowed,
            /// while other exceptions propagate, and the finally block empties the header tokens in
            /// either case.
            /// </summary>
            protected override void PerformLogoutImplementation()
            {
                try
                {
                    HttpWebRequest req = CreateJsonPOST("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/logout");
                    string resp = DoPOST(req, "{}");

                    resp = DoGET("https://goonlinebiznes.bnpparibas.pl/hades/do/Logout");
                }
                catch (WebException)
                {
                }
                finally
                {
                    ClearSessionToken();
                }
            }
        }
    }
}
