/*
 * Logs a user into the bank's corporate web service by driving its HTML forms and JSON endpoints
 * through the base class's DoGET and DoPOST helpers, and afterwards switches the active company
 * context or logs out. Login runs in a fixed order: landing page, alias form, authorization page
 * with a password mask, masked-password post, an optional second factor by mobile-app polling or
 * SMS code, trusted-device prompt, SSO redirects, context list loading, and reading the
 * authorization type. TrackHiddenFieldsValues is called after most responses to refresh
 * _htmlToken, which every later form post carries, so responses must be tracked in the order they
 * arrive. The context list filled during login is what ChangeUserProfile searches.
 * SetCustomHeaders attaches the footprint and XSRF values to API requests once login has set them.
 */
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

using EMCrypto = dorvaRel.Crypto.Helpers;

/*
 * PB24 SERWIS
 * 
 * Podkatalogi:
 * - /do/ - adresy ze starej strony
 * - /webcorpo/ - adresy nowej strony
 * - /webcorpo/api/ - nowe api
 */
namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Session provider whose base class supplies the HTTP helpers, cookie store, configuration and
    /// error helpers used below; this class only adds the site-specific steps and state.
    /// </summary>
    public class PekaoBiznes24SessionManager : SessionManagerProviderBase, ISessionManager
    {
        // nazwa serwisu
        public override string ProviderFriendlyName
        { get { return "Pekao (PekaoBiznes24)"; } }

        // bank wyświetlany w menu
        public override BankInstitutions BankInstitution
        { get { return BankInstitutions.biPekaoBiznes24; } }

        // kodowanie odpowiedzi serwisu
        public override Encoding SessionManagerEncodingResponse
        {
            get
            {
                // Responses are decoded as ISO-8859-2, so page text with Polish letters matches
                // the literals the login code looks for with Contains; another decoding would make
                // checks such as the failed-login message miss.
                return Encoding.GetEncoding("ISO-8859-2");
            }
        }

        //
        // Pola do przechowywania wartości
        //

        protected string _htmlToken = "";
        /// <summary>
        /// Set by TrackHiddenFieldsValues from a hidden p_own_id input, accepting only digits and
        /// hyphens; an empty or missing field leaves the previous value.
        /// </summary>
        protected string _p_own_id = "";

        /// <summary>
        /// Read from the PB24-XSRF-TOKEN cookie after the shared-data init call and sent as a
        /// header on API requests while it is non-empty.
        /// </summary>
        protected string _pb24_xsrf_token = "";
        /// <summary>
        /// A fresh GUID in "D" format, created once per login in the new-API branch and sent as a
        /// header on every API request after that.
        /// </summary>
        protected string _pb24_footprint = "";


        //
        // Przechowywanie informacji o kontekście
        // 

        Dictionary<string, string> _contextList = new Dictionary<string, string>();

        //
        // Metody pomocnicze
        //

        protected void TrackHiddenFieldsValues(string htmlString)
        {
            // The hidden-input form and the TOKEN=...&quot; URL form are both checked. If both
            // match, the URL form wins. When neither matches, the previous token is kept, so later
            // requests reuse the last token seen.
            Match mToken = Regex.Match(htmlString, @"<input type=""hidden"" name=""org\.apache\.struts\.taglib\.html\.TOKEN"" value=""(?<token>\S+)"">", RegexOptions.IgnoreCase);
            if (mToken.Success)
            {
                _htmlToken = mToken.Groups["token"].Value;
            }

            // The dots in this pattern are unescaped and the capture runs up to the next double
            // quote, so the URL form yields everything between "TOKEN=" and that quote.
            mToken = Regex.Match(htmlString, @"org.apache.struts.taglib.html.TOKEN=(?<token>[^""]+)""", RegexOptions.IgnoreCase);
            if (mToken.Success)
            {
                _htmlToken = mToken.Groups["token"].Value;
            }

            // A p_own_id value holding anything other than digits and hyphens does not match, and
            // the stored value is then kept as it was.
            var mP_own_Id = Regex.Match(htmlString, @"<input type=""hidden"" name=""p_own_id"" value=""(?<p_own_id>[0-9\-]+)"">", RegexOptions.IgnoreCase);
            if (mP_own_Id.Success)
            {
                _p_own_id = mP_own_Id.Groups["p_own_id"].Value;
            }
        }

        /// <summary>
        /// Holds the single capital letter read from the signComponent page at the end of login; it
        /// stays empty until login reaches that step.
        /// </summary>
        protected string _user_ord_auth_type = "";

        /// <summary>
        /// Combines the typed passwordBytes with maskBytes, over the shorter of the two
        /// lengths. Where maskBytes is 255 the result is passwordBytes's byte, because x &amp; 0xFF == x; elsewhere it
        /// is maskBytes's own byte, normally 00. Example: passwordBytes = {61,2A,63}, maskBytes = {FF,00,FF} gives {61,00,63}.
        /// </summary>
        private static byte[] ANDArrays(byte[] passwordBytes, byte[] maskBytes)
        {
            int length = 0;
            // The result length is the smaller of the two inputs, so extra password bytes or extra
            // mask bytes are dropped without error.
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
        /// Each character is cast straight to a byte, keeping only its low 8 bits: 'a' gives 0x61,
        /// while a character above U+00FF such as 'ę' (U+0119) gives 0x19. The '*' placeholders
        /// from getPassword become 0x2A and are then replaced by the mask byte in ANDArrays.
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
        /// The hash input is the login's bytes followed by the masked password bytes. For example,
        /// login "ab" with the masked bytes {61,00,63} hashes 61 62 61 00 63. Only this hash is
        /// posted, never the password characters.
        /// </summary>
        private static string createPassMaskedBis(string login, string maskedHaslo, byte[] maskBytes)
        {
            byte[] loginBytes = new byte[login.Length];
            for (int i = 0; i < login.Length; i++)
            {
                loginBytes[i] = (byte)login[i];
            }
            byte[] maskedPasswordBytes = createPassMasked(maskedHaslo, maskBytes);
            byte[] hashInput = new byte[loginBytes.Length + maskedPasswordBytes.Length];
            Buffer.BlockCopy(loginBytes, 0, hashInput, 0, loginBytes.Length);
            Buffer.BlockCopy(maskedPasswordBytes, 0, hashInput, loginBytes.Length, maskedPasswordBytes.Length);
            // BitConverter.ToString gives pairs such as "3F-A0-..." in upper case; removing the
            // dashes leaves 40 hex characters for a SHA-1 digest, which the caller lowercases
            // before posting.
            return BitConverter.ToString(SHA1.Create().ComputeHash(hashInput)).Replace("-", "");
        }

        /// <summary>
        /// Turns the hex mask loginMask into a string as long as the mask has byte pairs. An "ff" pair at
        /// pair index k takes password[k], and any other pair gives "*". Example: loginMask = "ff00ff",
        /// password "abc" gives "a*c". Throws when an "ff" pair points past the end of the
        /// password, which usually means a wrong login or password.
        /// </summary>
        private string getPassword(string loginMask, string password)
        {
            string result = string.Empty;
            // The mask is read two hex characters at a time, so pair k covers characters 2k and
            // 2k+1; an odd-length mask makes Substring throw ArgumentOutOfRangeException on its
            // last character. Only lower-case "ff" counts as a revealed position.
            for (int i = 0; i < loginMask.Length; i += 2)
            {
                if (loginMask.Substring(i, 2) == "ff")
                {
                    int index = i / 2;
                    if (index >= password.Length)
                    {
                        ThrowException("Błędna maska dla hasła - sprawdź wpisany login i hasło.");
                    }
                    if (index < password.Length)
                    {
                        result = result + password[index];
                    }
                }
                else
                {
                    result = result + "*";
                }
            }
            return result;
        }

        /// <summary>
        /// Converts each pair of hex digits in base 16, so "ff00ff" gives {FF,00,FF}; upper and
        /// lower case both parse. An odd length throws on the last pair, and a non-hex pair throws
        /// FormatException.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int length = hex.Length;
            byte[] buffer = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                buffer[i / 2] = Convert.ToByte(hex.Substring(i, 2), 0x10);
            }
            return buffer;
        }

        private static byte[] hexString2ArrayOfBytes(string loginMask)
        {
            return StringToByteArray(loginMask);
        }

        /// <summary>
        /// Runs the three masking steps in order. Example: with password "abc" and mask "ff00ff",
        /// getPassword gives "a*c", the mask bytes are {FF,00,FF}, ANDArrays gives {61,00,63}, and
        /// the result is the SHA-1 hex of the login bytes followed by those three bytes.
        /// </summary>
        private string submitMaskForm(string login, string haslo, string loginMask)
        {
            string maskedHaslo = getPassword(loginMask, haslo);
            byte[] maskBytes = hexString2ArrayOfBytes(loginMask);
            return createPassMaskedBis(login, maskedHaslo, maskBytes);
        }

        //
        // nadpisywanie standardowych nagłówków
        //
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            // The base headers are applied first, so the values below replace any Origin, Referer
            // or Accept-Encoding it set.
            base.SetCustomHeaders(req);
            req.Headers["Origin"] = "https://www.pekaobiznes24.pl";

            string uri = req.RequestUri.AbsoluteUri;

            // Page requests under the main path are sent as if they came from the trusted-devices
            // page.
            if (uri.Contains("/main"))
            {
                req.Referer = "https://www.pekaobiznes24.pl/do/TrustedDevices";
            }

            // This check runs after the main-path check, so a URL that matches both gets this
            // Referer. The two session headers are added only once they are non-empty; the
            // shared-data init request therefore carries the footprint but not yet the XSRF token.
            if (uri.Contains("webcorpo/api/"))
            {
                req.Referer = "https://www.pekaobiznes24.pl/main/";
                if (!String.IsNullOrEmpty(_pb24_footprint))
                    req.Headers["Pb24-FootPrint"] = _pb24_footprint;
                if (!String.IsNullOrEmpty(_pb24_xsrf_token))
                    req.Headers["PB24-X-XSRF-TOKEN"] = _pb24_xsrf_token;
            }

            //
            // Return response in gzip format
            //
            req.Headers[System.Net.HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
            // Because gzip and deflate are requested explicitly, automatic decompression is turned
            // on too, so the helpers receive decoded text and not compressed bytes.
            req.AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            // Stays false unless the user cancels a code prompt or the mobile confirmation ends
            // without success; in those cases the method returns early without throwing.
            cancellation = false;

            // Sent URL-encoded as p_fds_device_print in the mask-login and trusted-device posts;
            // nothing here assigns it another value, so those fields go out empty.
            var deviceFP = "";

            string response = "";
            string reference = "";
            string requestPara = "";
            string response_Redirect = "";

            Match m = null;


            // The landing page is checked first for the two maintenance messages, so an
            // unavailable service is reported as such and not as a login failure.
            response = DoGET("https://www.pekaobiznes24.pl");

            if (response.Contains(@"System czasowo niedostępny"))
                ThrowServiceNotAvailable();
            if (response.Contains(@"zalogowanie do systemu nie jest możliwe"))
                ThrowServiceNotAvailable();

            // Ciasteczka potrzebne do serwisu transakcyjnego
            var cookies = GetSessionCookies();
            // The language cookie is added to the session before the login pages are fetched, so
            // those pages are requested with it.
            cookies.Add(new Cookie("lang", "pl", "/", "www.pekaobiznes24.pl"));
            SetSessionCookies(cookies);

            // Run login procedure
            response = DoGET("https://www.pekaobiznes24.pl/do/login");
            // The token read from the login page is the one the alias post below must carry; the
            // check before that post stops with a connection error when none was found.
            TrackHiddenFieldsValues(response);

            // The '.' in the pattern matches any one character between the name and the opening
            // quote, such as "=" or ":", and the value must contain no whitespace.
            m = Regex.Match(response, @"pb24TrustedDeviceIdentifier . '(?<value>\S+)'", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o polu df.\r\nDane:\r\n" + response);

            string fingerprint = "";
            fingerprint = m.Groups["value"].Value.ToString();

            // logowanie hasłem
            if (String.IsNullOrEmpty(_htmlToken)) ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny.");
            // The alias post sends the login, the current token and the device identifier taken
            // from the login page.
            requestPara = "p_alias=" + _login + "&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&userBrowserInternetExplorer=false&deviceFingerprint=" + fingerprint;
            response = DoPOST("https://www.pekaobiznes24.pl/do/LoginAlias", requestPara);
            TrackHiddenFieldsValues(response);
            if (response.Contains("Niepoprawna próba logowania"))
                ThrowAuthorizedHasFailed();
            // A successful alias step is recognised only by a link to the Authorization page in
            // the response; any other response is reported together with its full text.
            if (!response.Contains(@"/do/Authorization"))
                ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny (1)\r\nDane\r\n" + response + ".");

            // The Authorization page supplies the mask and the password field prefix, and the
            // "Twój identyfikator:" text confirms it is the expected page.
            response = DoGET("https://www.pekaobiznes24.pl/do/Authorization");
            TrackHiddenFieldsValues(response);

            if (!response.Contains("Twój identyfikator:"))
                ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny (2).\r\nDane:\r\n" + response);

            m = Regex.Match(response, @"var loginMask . '(?<value>\S+)'", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o masce hasła.\r\nDane:\r\n" + response);

            // W masce 00 odpowiada ** a ff odpowiada kolejnym znakom hasła
            string mask = m.Groups["value"].Value.ToString();

            // tworzenie hasła zamaskowanego
            string hasloZaszyfrowane = submitMaskForm(_login, _password, mask);

            // The body carries the raw mask and the lowercased SHA-1 hex from submitMaskForm, not
            // the password characters themselves.
            requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&p_mask=" + mask;
            requestPara += "&p_passmasked_bis=" + hasloZaszyfrowane.ToLower();


            m = Regex.Match(response, @"var passField . '(?<value>\S+)'", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o polu 'passField'.\r\nDane:\r\n" + response);

            string passField = m.Groups["value"].Value.ToString();

            // For each "ff" pair at index k an empty field named prefix plus (k+1) is added; with
            // mask "ff00ff" and prefix "p" this appends "&p1=&p3=". The fields are 1-based while
            // the pairs are 0-based.
            for (int i = 0; i < mask.Length; i += 2)
            {
                if (mask.Substring(i, 2) == "ff")
                {
                    requestPara += "&" + passField + (i / 2 + 1) + "=";
                }
            }

            // The device print is empty and the visualization choice is fixed at 3.
            requestPara += "&errorCode=&p_fds_device_print=" + UrlEncodeExt(deviceFP) + "&chosen_pb24_visualization=3";

            // Kolejne zapytania
            response = DoGET("https://www.pekaobiznes24.pl/do/ComponentsInitiator?P_COMPONENT_NAME=SIGNATORY_COMPONENT");
            // The form body above already holds the token read from the Authorization page; these
            // two GETs may refresh _htmlToken but do not change the prepared body.
            TrackHiddenFieldsValues(response);

            response = DoGET("https://www.pekaobiznes24.pl/do/DataCollector");
            TrackHiddenFieldsValues(response);

            
            // Logowanie hasłem
            response = DoPOST("https://www.pekaobiznes24.pl/do/MaskLogin", requestPara);
            // The response to the mask login decides what follows: a failed-login message, a
            // request for extra authorization, or a page that goes on to the trusted-device or SSO
            // checks.
            TrackHiddenFieldsValues(response);

            if (response.Contains("Niepoprawna próba logowania"))
                ThrowAuthorizedHasFailed();

            // Only this message starts a second-factor step, and the link found in the page
            // selects the method: mobile app first, then SMS.
            if (response.Contains(@"Wymagana jest dodatkowa autoryzacja "))
            {
                //
                // Metoda uwierzytelnienia - SILNE UWIERZYTELNIENIE
                //
                if (response.Contains("/do/ScaMobileAuthorizationLogin"))
                {
                    // The text to sign is taken from the page before the mobile authorization
                    // starts, because it must be sent back in the final post together with the
                    // signature.
                    m = Regex.Match(response, @"name=""mobileAuthorizationTextToSign"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
                    if (!m.Success)
                        ThrowException("Brak pola mobileAuthorizationTextToSign.\r\nDane:\r\n" + response);

                    string mobileAuthTextToSign = m.Groups["value"].Value;

                    requestPara = "formName=ScaMobileAuthorizationLoginForm";

                    // This servlet starts the mobile authorization; its JSON reply must hold
                    // authorizationId, which the final post sends back.
                    response = DoPOST("https://www.pekaobiznes24.pl/setMobileAuthorizationServlet", requestPara);

                    JObject json = JObject.Parse(response);
                    string mobileAuthId = json["authorizationId"].Value<string>();
                    string mobileAuthStatus = "";
                    string mobileAuthSignature = "";
                    string mobileAuthOneTimePass = "";

                    // The event lets the caller show the hint and wait; if the handler sets
                    // Cancel, login stops here with cancellation set.
                    var ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    ea.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    // One 3-second pause comes before the timer starts, so the user has time to
                    // open the app.
                    SlowDown(3000);

                    DateTime firstTry = DateTime.Now;

                    while (true)
                    {
                        // The loop gives up after 1.8 minutes (108 seconds) or when the status is
                        // "CANCEL" or "???". With 5-second pauses and instant requests, checks
                        // fall at 0, 5, …, 110 seconds, so there are at most 22 polls before the
                        // check at 110 returns.
                        if ((DateTime.Now - firstTry).TotalMinutes > 1.8 || mobileAuthStatus == "CANCEL" || mobileAuthStatus == "???")
                        {
                            cancellation = true;
                            return;
                        }

                        SlowDown(5000);

                        requestPara = @"formName=ScaMobileAuthorizationLoginForm";

                        try
                        {
                            response = DoPOST("https://www.pekaobiznes24.pl/getMobileAuthorizationServlet", requestPara);

                            json = JObject.Parse(response);
                            // Any status other than "1" keeps the loop polling; signedText and
                            // oneTimePassword from the last successful reply are used after the
                            // loop.
                            mobileAuthStatus = json["status"].Value<string>();
                            mobileAuthSignature = json["signedText"].Value<string>();
                            mobileAuthOneTimePass = json["oneTimePassword"].Value<string>();

                            if (mobileAuthStatus == "1") { break; }

                        } 
                        catch (WebException xe)
                        {
                            // A WebException does not stop polling: the error body is read, and if
                            // it contains " anulowana " the status becomes "CANCEL", which the
                            // next check turns into cancellation. Other errors simply lead to
                            // another poll until the time limit.
                            var currentStatusCode = HttpStatusCode.OK;
                            response = HandleWebException(xe, true, out currentStatusCode);
                            if (response.Contains(@" anulowana ")) mobileAuthStatus = "CANCEL";
                            continue;
                        }
                    }

                    // The final mobile post returns the text, signature, authorization id and
                    // one-time password, each URL-encoded.
                    requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=PROCESS_MOBILE_AUTHORIZATION";
                    requestPara += "&mobileAuthorizationTextToSign=" + UrlEncodeExt(mobileAuthTextToSign) + "&signedText=" + UrlEncodeExt(mobileAuthSignature);
                    requestPara += "&mobileAuthorizationId=" + UrlEncodeExt(mobileAuthId) + "&oneTimePassword=" + UrlEncodeExt(mobileAuthOneTimePass);
                    requestPara += "&p_fds_device_print=";

                    response = DoPOST("https://www.pekaobiznes24.pl/do/ScaMobileAuthorizationLogin", requestPara);
                    TrackHiddenFieldsValues(response);
                }

                //
                // Metoda uwierzytelnienia - kod SMS
                //
                else if (response.Contains(@"/do/ScaSmsLogin"))
                {

                    // The GET_SMS_CODE task asks the bank to send the code; its response holds
                    // textToSign and smsCodeNumber, which must be read before the user is
                    // prompted.
                    requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=GET_SMS_CODE&textToSign=&signedText=&smsCodeNumber=&p_fds_device_print=";
                    response = DoPOST("https://www.pekaobiznes24.pl/do/ScaSmsLogin", requestPara);
                    TrackHiddenFieldsValues(response);

                    m = Regex.Match(response, @"name=""textToSign"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
                    if (!m.Success)
                        ThrowException("Brak pola textToSign.\r\nDane:\r\n" + response);

                    string textToSign = m.Groups["value"].Value.ToString();

                    m = Regex.Match(response, @"name=""smsCodeNumber"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
                    if (!m.Success)
                        ThrowException("Brak pola smsCodeNumber.\r\nDane:\r\n" + response);

                    string smsCodeNumber = m.Groups["value"].Value.ToString();

                    var ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    // The validator accepts a six-digit code, and the hint shows the SMS number
                    // with the current time so the user can match it to the right message.
                    ea.AuthCodeValidator = @"\d{6}";
                    ea.CodeNoHint = string.Format("SMS nr {1} z dn. {0}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), smsCodeNumber);
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel)
                    {
                        cancellation = true;
                        return;
                    }

                    string smsCode = ea.AuthCode;

                    string signedText = "";
                    // The signature is the byte result of the helper's core_hmac_sha1 over the SMS
                    // code and textToSign, written as lowercase hex without dashes.
                    signedText = BitConverter.ToString(EMCrypto.SHAUtils.GetBytes(EMCrypto.SHAUtils.core_hmac_sha1(smsCode, textToSign))).Replace("-", "").ToLower();

                    // Podpisywanie kodem SMS
                    requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=LOGIN";
                    requestPara += "&textToSign=" + textToSign;
                    requestPara += "&signedText=" + signedText;
                    requestPara += "&smsCodeNumber=" + smsCodeNumber;
                    requestPara += "&smsCode=" + smsCode;
                    requestPara += "&p_fds_device_print=";
                    
                    response = DoPOST("https://www.pekaobiznes24.pl/do/ScaSmsLogin", requestPara);
                    TrackHiddenFieldsValues(response);
                }
                //
                // Brak uwierzytelnienia
                //
                else
                {
                    // Extra authorization was requested, but the page linked to neither the mobile
                    // nor the SMS login, so login stops with the page text.
                    ThrowException("Błąd logowaniwa: nieznana metoda silnego uwierzytelniania.\r\nDane:\r\n" + response);
                }
            }

            // REZYGNUJE Z LOGOWANIA
            if (response.Contains("TrustedDevicesForm"))
            {
                // The CANCEL task declines saving this device as trusted, so the login can go on
                // to the SSO redirect.
                requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=CANCEL&p_fds_device_print=" + UrlEncodeExt(deviceFP);
                response = DoPOST("https://www.pekaobiznes24.pl/do/TrustedDevices", requestPara);
                TrackHiddenFieldsValues(response);
            }

            // Every successful path must reach a page that mentions RedirectSSO; without it the
            // caller is asked to test login in a browser.
            if (!response.Contains(@"RedirectSSO"))
                ThrowException("Błąd logowania do bankowości internetowej (3).\r\nSprawdź, czy możesz zalogować się do banku przez przeglądarkę internetową i ponów próbę.");

            // Set before the SSO redirects are followed.
            _refererUri = "https://www.pekaobiznes24.pl/do/TrustedDevices";

            // The target is read from a quoted top.location assignment in the page, and any
            // leading slash is removed before it is joined to the site root.
            m = Regex.Match(response, @"""top.location='(?<url>[^<>]*)'""");
            if (m.Success)
            {
                // DoGET also reports a redirect target in response_Redirect. A relative target is
                // resolved against the webcorpo path, and a page holding SAVE_AS_READED means a
                // bank message must be accepted in the browser first.
                response = DoGET("https://www.pekaobiznes24.pl/" + m.Groups["url"].Value.TrimStart('/'), out response_Redirect);

                if (!String.IsNullOrEmpty(response_Redirect))
                {
                    response = DoGET(response_Redirect.StartsWith("http") ? response_Redirect : "https://www.pekaobiznes24.pl/webcorpo/" + response_Redirect, out response_Redirect);
                    if (response.Contains(@"SAVE_AS_READED"))
                    {
                        ThrowException("Brak możliwości zalogowania - Zaakceptuj nowy komunikat w serwisie transakcyjnym banku.");
                    }
                }

                TrackHiddenFieldsValues(response);
            } else
            {
                // Reached only when no top.location was found; response_Redirect is then still its
                // initial empty string, so this GETs the webcorpo root itself.
                response = DoGET(response_Redirect.StartsWith("http") ? response_Redirect : "https://www.pekaobiznes24.pl/webcorpo/" + response_Redirect.TrimStart('/'), out response_Redirect);
            }


            if (!String.IsNullOrEmpty(response_Redirect))
            {
                // Absolute targets are used as given. A relative target naming webcorpo is joined
                // to the site root; any other goes under webcorpo/do/, so "desktop" becomes
                // webcorpo/do/desktop and "/webcorpo/index_.jsp" becomes webcorpo/index_.jsp.
                response = DoGET(response_Redirect.StartsWith("http") ? response_Redirect : "https://www.pekaobiznes24.pl/" + (response_Redirect.Contains("webcorpo") ? "" : "webcorpo/do/") + response_Redirect.TrimStart('/'), out response_Redirect);
                TrackHiddenFieldsValues(response);
            }

            //
            // Wykrywanie nowego ("v2") i starego formatu
            //
            bool isNewApi = true;
            // A redirect into the main path loads the main page, so the index check below sees
            // that page's text.
            if (!String.IsNullOrEmpty(response_Redirect) && response_Redirect.Contains(@"/main/"))
            {
                isNewApi = true;
                response = DoGET("https://www.pekaobiznes24.pl/main/", out response_Redirect);
            }


            // isNewApi starts as true, so the new branch runs unless the provider configuration
            // has a "V2" entry set to false.
            var jsonCfg = GetSessionManagerProviderConfiguration();
            if (jsonCfg != null && jsonCfg["V2"] != null)
            {
                isNewApi = jsonCfg["V2"].Value<bool>();
            }

            // After the redirects the page must mention index_.jsp or the main path. Otherwise a
            // pending bank message stops login, a questionnaire is closed, and anything else is an
            // error.
            if (!response.Contains("index_.jsp") && !response.Contains("/main/"))
            {
                if (response.Contains(@"SAVE_AS_READED"))
                {
                    ThrowException("Brak możliwości zalogowania - Zaakceptuj nowy komunikat w serwisie transakcyjnym banku.");
                }
                else if (response.Contains(@"questionnaireDialogForm"))
                {
                    // The questionnaire is closed with task CLOSE, and at most one redirect is
                    // followed; the response is not checked again before the branch below.
                    requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=CLOSE";
                    response = DoPOST("https://www.pekaobiznes24.pl/webcorpo/do/questionnaireDialog", requestPara, out response_Redirect);

                    if (!String.IsNullOrEmpty(response_Redirect))
                    {
                        response = DoGET(response_Redirect.StartsWith("http") ? response_Redirect : "https://www.pekaobiznes24.pl/" + (response_Redirect.Contains("webcorpo") ? "" : "webcorpo/do/") + response_Redirect.TrimStart('/'), out response_Redirect);
                    }

                }
                else
                {
                    ThrowException("Błąd logowania do systemu (index_.jsp). Spróbuj zalogować się w przeglądarce internetowej, następnie ponów próbę logowania w aplikacji.\r\nDane:\r\n" + response_Redirect + "\r\n" + response);
                }
            }

            if (!isNewApi)
            {
            // Old layout: the index page, then the desktop page with the current token when it is
            // linked, and the context list parsed from the desktop HTML.
            response = DoGET("https://www.pekaobiznes24.pl/webcorpo/index_.jsp", out response_Redirect);
            TrackHiddenFieldsValues(response);

            if (response.Contains("do/desktop"))
            {
                response = DoGET("https://www.pekaobiznes24.pl/webcorpo/do/desktop?org.apache.struts.taglib.html.TOKEN=" + _htmlToken, out response_Redirect); ;
            }

            // An empty response from this step is reported with the last redirect target.
            if (String.IsNullOrEmpty(response))
                ThrowException("Błąd logowania do systemu (desktop.jsp).\r\nDane:\r\n" + response_Redirect + "\r\n" + response);

            GetContextListHTML(response);
            } else
            {
            // New layout: the account list page is loaded first to refresh the token, then the
            // contexts come from the JSON shared-data init call.
            response = DoGET("https://www.pekaobiznes24.pl/webcorpo/index_.jsp?SHELL_URL=allAccounts&task=LIST_SEARCH&p_acc_type=", out response_Redirect);
            TrackHiddenFieldsValues(response);

            if (String.IsNullOrEmpty(response))
                ThrowException("Błąd logowania do systemu (index_.jsp?SHELL_URL).\r\nDane:\r\n" + response_Redirect + "\r\n" + response);

            // Aktualny sposób pobierania kontekstów w kwietniu 2024
            _pb24_footprint = Guid.NewGuid().ToString("D");
                requestPara = "{\"lang\":\"pl\"}";
                // The init request is a JSON POST whose body is encoded as UTF-8; its reply holds
                // the companies array that GetContextListJSON reads.
                var req = CreateJsonPOST("https://www.pekaobiznes24.pl/webcorpo/api/shell/v1/shared-data/init");
                response = DoPOST(req, requestPara, out response_Redirect, Encoding.UTF8);

                GetContextListJSON(response);

                // The XSRF cookie is read after the init call, so only later API requests carry
                // the header.
                _pb24_xsrf_token = ReadCookieValue("PB24-XSRF-TOKEN");

            }
            // Both layouts finish here; the page must declare user_ord_auth_type as one letter in
            // single or double quotes, or login fails.
            response = DoGET("https://www.pekaobiznes24.pl/webcorpo/do/signComponent", out response_Redirect);
            TrackHiddenFieldsValues(response);

            m = Regex.Match(response, @"var user_ord_auth_type = ('|"")(?<user_ord_auth_type>[A-Z]{1})('|"")", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o typie autoryzacji PSD2.\r\nDane:\r\n" + response);

            _user_ord_auth_type = m.Groups["user_ord_auth_type"].Value;
        }

        /// <summary>
        /// Replaces the context list with name-to-id pairs from the "companies" array. Two
        /// companies with the same name make Dictionary.Add throw ArgumentException.
        /// </summary>
        protected void GetContextListJSON(string responseString)
        {
            _contextList.Clear();

            JObject companiesResponse = JObject.Parse(responseString);
            foreach (var company in companiesResponse["companies"].Value<JArray>())
                _contextList.Add(company["name"].Value<String>(), company["id"].Value<String>());
        }


        /// <summary>
        /// Builds the context list from the p_own_id select. The text is cut from the select's
        /// start to the first closing select tag after it, and when the select is missing the whole
        /// page is searched. The &amp;amp; and &amp;nbsp; entities are decoded so names compare as
        /// plain text.
        /// </summary>
        protected void GetContextListHTML(string responseString)
        {
            _contextList.Clear();

            var htmlDesk = responseString;

            int indexIdOwn = htmlDesk.IndexOf(@"<select name=""p_own_id""");
            if (indexIdOwn != -1) htmlDesk = htmlDesk.Substring(indexIdOwn);
            indexIdOwn = htmlDesk.IndexOf(@"</select>");
            if (indexIdOwn != -1) htmlDesk = htmlDesk.Remove(indexIdOwn);

            htmlDesk = htmlDesk.Replace("&amp;", "&");
            htmlDesk = htmlDesk.Replace("&nbsp;", " ");


            //
            // Pobieranie listy kontekstów
            //

            if (!htmlDesk.Contains(UserContext.Trim('"')))
                ThrowException("Podany kontekst użytkownika '" + UserContext + "' nie został znaleziony.\r\nDane:\r\n" + htmlDesk);

            // Each option needs a value of digits or hyphens, optionally followed by exactly
            // selected="selected", and a name with no tags. Names are trimmed before use as keys,
            // so duplicates after trimming throw.
            MatchCollection mId = Regex.Matches(htmlDesk, @"<option value=""(?<contextId>[\-0-9]+)""(| selected=""selected"")>(?<name>[^<>]*)</option>");
            foreach (Match m in mId)
                _contextList.Add(m.Groups["name"].Value.Trim(), m.Groups["contextId"].Value); // Nazwa -> Id

        }

        /// <summary>
        /// An empty UserContext leaves the context unchanged. A value in double quotes must match a
        /// name exactly; an unquoted value is tried as an exact match first and then as a
        /// substring. For contexts "Firma A" and "Firma AB", the value Firma matches both, so
        /// SingleOrDefault throws InvalidOperationException, while the quoted value "Firma A" picks
        /// one.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!String.IsNullOrEmpty(UserContext))
            {
                string contextName = UserContext.Trim();
                bool isExact = false;
                if (contextName.StartsWith(@"""") && contextName.EndsWith(@""""))
                {
                    isExact = true;
                    contextName = contextName.Trim('"');
                }

                // Szukanie dokładnie wybranego kontektu
                string newOwnerId = "";
                // Dictionary keys are unique, so the exact search finds at most one entry; a
                // missing match gives "" through the ?? fallback.
                newOwnerId = _contextList.Where(w => w.Key == contextName).Select(s => s.Value).SingleOrDefault() ?? "";

                if (!isExact && String.IsNullOrEmpty(newOwnerId))
                {
                    // Szukanie kontekstu zawierającego 
                    newOwnerId = _contextList.Where(w => w.Key.Contains(contextName)).Select(s => s.Value).SingleOrDefault() ?? "";
                }


                // Switching runs the four GETs, then the ChangeContext post, an optional SSO hop,
                // up to three redirects, a context list refresh, and the account list page,
                // refreshing the token along the way.
                if (!String.IsNullOrEmpty(newOwnerId))
                {
                    string response = "";
                    string responseUrl = "";

                    // # 1
                    response = DoGET("https://www.pekaobiznes24.pl/webcorpo/index_.jsp?SHELL_URL=changeCompanyContext?newOwnerId=" + newOwnerId, out responseUrl);
                    TrackHiddenFieldsValues(response);
                    // # 2
                    response = DoGET("https://www.pekaobiznes24.pl/webcorpo/do/changeCompanyContext?newOwnerId=" + newOwnerId + "&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken), out responseUrl);
                    TrackHiddenFieldsValues(response);
                    // # 3
                    response = DoGET("https://www.pekaobiznes24.pl/webcorpo/do/signComponent", out responseUrl);
                    TrackHiddenFieldsValues(response);
                    // # 4
                    response = DoGET("https://www.pekaobiznes24.pl/webcorpo/blank.html", out responseUrl);
                    TrackHiddenFieldsValues(response);

                    // The ChangeContext post sends task CIF_CHANGED with the new owner id and an
                    // empty scaLogged field.
                    string requestPara = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=CIF_CHANGED&p_own_id=" + newOwnerId + "&scaLogged=";
                    response = DoPOST("https://www.pekaobiznes24.pl/do/ChangeContext", requestPara, out responseUrl);
                    TrackHiddenFieldsValues(response);

                    if (response.Contains("RedirectSSO"))
                    {
                        // The '?' makes the final 'O' optional, and the match runs to the next
                        // single quote, taking any query string with it.
                        var m = Regex.Match(response, @"webcorpo/RedirectSSO?[^']+");
                        if (!m.Success)
                            ThrowException("Błąd podczas zmiany kontekstu (RedirectSSO).\r\nDane:\r\n" + response);

                        response = DoGET("https://www.pekaobiznes24.pl/" + m.Value.TrimStart('/'), out responseUrl);
                    }

                    if (!String.IsNullOrEmpty(responseUrl))
                    {
                        // The first redirect resolves a relative target under webcorpo/.
                        response = DoGET(responseUrl.StartsWith("http") ? responseUrl : "https://www.pekaobiznes24.pl/webcorpo/" + responseUrl.TrimStart('/'), out responseUrl);
                    }

                    if (!String.IsNullOrEmpty(responseUrl))
                    {
                        // The second redirect uses the same prefix rule as after login:
                        // webcorpo/do/ unless the target already names webcorpo.
                        response = DoGET(responseUrl.StartsWith("http") ? responseUrl : "https://www.pekaobiznes24.pl/" + (responseUrl.Contains("webcorpo") ? "" : "webcorpo/do/") + responseUrl.TrimStart('/'), out responseUrl);
                    }

                    if (!String.IsNullOrEmpty(responseUrl))
                    {
                        // The third redirect resolves a relative target against the site root
                        // alone.
                        response = DoGET(responseUrl.StartsWith("http") ? responseUrl : "https://www.pekaobiznes24.pl/" + responseUrl.TrimStart('/'), out responseUrl);
                    }




                    // Aktualny sposób pobierania kontekstów w kwietniu 2024
                    requestPara = "{\"lang\":\"pl\"}";
                    var req = CreateJsonPOST("https://www.pekaobiznes24.pl/webcorpo/api/shell/v1/shared-data/init");
                    response = DoPOST(req, requestPara, out responseUrl, Encoding.UTF8);

                    // The list is rebuilt after switching, because GetContextListJSON clears it
                    // before adding the new companies.
                    GetContextListJSON(response);


                    //
                    // Wejście do bankowości
                    //
                    response = DoGET("https://www.pekaobiznes24.pl/webcorpo/index_.jsp?SHELL_URL=allAccounts&task=LIST_SEARCH&p_acc_type=", out responseUrl);
                    TrackHiddenFieldsValues(response);


                    // A successful switch returns here; the only other path is the error below.
                    return;
                }
                else
                {
                    // The error lists the known context names, one per line, so the user can
                    // correct UserContext.
                    ThrowException("Podany kontekst '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\nLista kontekstów:\r\n" + String.Join("\r\n", _contextList.Keys.ToArray()));
                }
            }
        }


        protected override void PerformLogoutImplementation()
        {
            // Logout is a single GET, and its response is not checked.
            DoGET("https://www.pekaobiznes24.pl/do/Logout?messageKey=logout.loggedOut");
        }
    }
}
