/*
 * Logs a user into the bank's business web banking by filling in HTML login forms on the login
 * host, then moves to the JSON gateway of the banking host. PerformLogonImplementation drives the
 * flow: it posts the login alias, reads hashAlgo and saltPrim from the SSO page, and answers
 * either a masked-password form or a full-password form with a BCrypt hash. PSD2AuthImplementation
 * then handles the second factor, which is an SMS code, a token code or a mobile-app confirmation.
 * Hidden form values captured by TrackHiddenFieldsValues sit in shared fields and are replayed in
 * each later form post. The 'v' session value and the XSRF-TOKEN cookie are stored after the
 * redirects, and SetCustomHeaders attaches them to gateway calls. ChangeUserProfile repeats the
 * redirect chain to switch company, and PerformLogoutImplementation clears the headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Cryptography;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Helpers;
using System.Xml;
using IFileImports.XML;

using static dorvaRel.SessionManager.Helpers.BNPParibasHelpers;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Converters;


namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// All form tokens, session headers and the companies list are instance fields shared by logon,
    /// the second-factor step and context change, so overlapping calls on one instance would mix
    /// their values.
    /// </summary>
    public class BNPParibasGoOnlineBiznesSessionManager : SessionManagerProviderBase, ISessionManagerSingleSession
    {
        /// <summary>
        /// Hex mask from the p_mask hidden input. Each two-digit pair stands for one password
        /// position, and the pair "ff" marks a requested character.
        /// </summary>
        protected string _pMask = "";
        /// <summary>
        /// These five values come from hidden inputs of the most recently parsed form and are
        /// posted back unchanged in each login step. A form that lacks one of them leaves the
        /// previous value in place.
        /// </summary>
        protected string _csrf_token = "";
        protected string _flowId = "";
        protected string _stateId = "";
        protected string _actionToken = "";
        protected string _action = "";
        /// <summary>
        /// Taken from sessionStorage.setItem('v', ...) on the banking host's pages and sent as the
        /// "v" header on gateway requests. It is re-read after every redirect chain.
        /// </summary>
        protected string _sessionStorageV = "";
        /// <summary>
        /// Copied from the XSRF-TOKEN cookie after the authorization call and echoed as the
        /// X-XSRF-TOKEN header.
        /// </summary>
        protected string _x_xsrf_token = "";

        /// <summary>
        /// Filled from the context/init response. A successful context change also overwrites
        /// _companyId.
        /// </summary>
        protected string _userId = "";
        protected string _companyId = "";

        public override string ProviderFriendlyName
        {
            get { return "BNP Paribas (GOonline Biznes)"; }
        }
        public override IAccount.BankInstitutions BankInstitution
        {
            get { return IAccount.BankInstitutions.BNP_PARIBAS_GOONLINE_BIZNES; }
        }

        /// <summary>
        /// Only the two gateway header values are reset. Form tokens and ids keep their old values
        /// until the next page overwrites them.
        /// </summary>
        protected override void ClearSessionToken()
        {
            _x_xsrf_token = "";
            _sessionStorageV = "";
        }

        /// <summary>
        /// Default decoding for responses. The SSO and gateway calls in this class pass
        /// Encoding.UTF8 explicitly instead.
        /// </summary>
        public override Encoding SessionManagerEncodingResponse
        {
            get { return Encoding.GetEncoding("iso-8859-2"); }
        }

        /// <summary>
        /// Every request gets the login host as Origin. Gateway requests have it replaced by the
        /// banking host and also get a JSON content type.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            req.Headers.Add("Origin", "https://login.bnpparibas.pl");

            if (req.RequestUri.AbsoluteUri.Contains("ibapigateway"))
            {
                req.ContentType = "application/json; charset=utf-8";
                req.Headers["Origin"] = "https://goonlinebiznes.bnpparibas.pl";

                // Both headers stay empty until logon has extracted them, so the first gateway
                // calls go out without them.
                if (!string.IsNullOrEmpty(_sessionStorageV))
                {
                    req.Headers["v"] = _sessionStorageV;
                }
                if (!string.IsNullOrEmpty(_x_xsrf_token))
                {
                    req.Headers["X-XSRF-TOKEN"] = _x_xsrf_token;
                }
            }
        }

        /// <summary>
        /// Each pattern expects the exact attribute order of its input tag and a value with no
        /// whitespace (\S+). A pattern that does not match leaves the field unchanged, which means
        /// a stale value from an earlier form can be posted.
        /// </summary>
        protected void TrackHiddenFieldsValues(string htmlString)
        {
            Match m = null;

            // The p_mask tag is matched with value before name, the reverse of the other inputs.
            m = Regex.Match(htmlString, "<input type=\"hidden\" value=\"(?<value>\\S+)\" name=\"p_mask\"", RegexOptions.IgnoreCase);
            if (m.Success) { _pMask = m.Groups["value"].Value.ToString(); }
            m = Regex.Match(htmlString, "<input name=\"csrf_token\" type=\"hidden\" value=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
            if (m.Success) { _csrf_token = m.Groups["value"].Value.ToString(); }
            m = Regex.Match(htmlString, "<input name=\"flow_id\" type=\"hidden\" value=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
            if (m.Success) { _flowId = m.Groups["value"].Value.ToString(); }
            m = Regex.Match(htmlString, "<input name=\"state_id\" type=\"hidden\" value=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
            if (m.Success) { _stateId = m.Groups["value"].Value.ToString(); }
            m = Regex.Match(htmlString, "<input name=\"action_token\" type=\"hidden\" value=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
            if (m.Success) { _actionToken = m.Groups["value"].Value.ToString(); }
            m = Regex.Match(htmlString, "<input name=\"action\" type=\"hidden\" value=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
            if (m.Success) { _action = m.Groups["value"].Value.ToString(); }
        }

        /// <summary>
        /// For each position up to the shorter array's length, a mask byte of 0xFF keeps the
        /// password byte and any other mask byte is copied as is. Example: passwordBytes = {0x61,0x2A,0x63}
        /// with maskBytes = {0xFF,0x00,0xFF} gives {0x61,0x00,0x63}. Extra bytes in the longer array are
        /// dropped.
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
                if (maskBytes[i] == byte.MaxValue)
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
        /// Each character is cast to a byte, which keeps only its low 8 bits. The masked password
        /// "a*c" with mask {0xFF,0x00,0xFF} becomes {0x61,0x2A,0x63} and then {0x61,0x00,0x63}, so
        /// a '*' position takes the mask byte.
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
        /// Hashes the login's low bytes followed by the masked password bytes with SHA-1 and
        /// returns 40 uppercase hex digits. For example, login "ab" with masked bytes
        /// {0x61,0x00,0x63} hashes {0x61,0x62,0x61,0x00,0x63}.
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
            SHA1 sha1 = SHA1.Create();
            byte[] hash = sha1.ComputeHash(hashInput);
            return BitConverter.ToString(hash).Replace("-", "");
        }

        /// <summary>
        /// loginMask is the mask as hex pairs. The pair "ff" asks for the password character at that
        /// position and any other pair yields "*". Example: mask "ff00ff" with password "abc" gives
        /// "a*c". The loop steps by two, so loginMask must have even length.
        /// </summary>
        private string getPassword(string loginMask, string haslo)
        {
            string result = string.Empty;
            for (int i = 0; i < loginMask.Length; i += 2)
            {
                if (loginMask.Substring(i, 2) == "ff")
                {
                    int position = i / 2;
                    // A mask that requests a position beyond the password's end stops logon with a
                    // message here, instead of failing on an index out of range.
                    if (position >= haslo.Length)
                    {
                        ThrowException("Błędna maska dla hasła - sprawdź wpisany login i hasło.");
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
        /// Two hex digits make one byte, and Convert.ToByte with base 16 accepts either letter
        /// case, so "ff00" gives {0xFF,0x00}. With an odd length, the last Substring call throws.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int num = hex.Length;
            byte[] array = new byte[num / 2];
            for (int i = 0; i < num; i += 2)
            {
                array[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return array;
        }

        private static byte[] hexString2ArrayOfBytes(string loginMask)
        {
            return StringToByteArray(loginMask);
        }

        /// <summary>
        /// Builds the SHA-1 form of the masked password: the password is reduced to requested
        /// characters and '*', masked into bytes, and hashed together with the login.
        /// </summary>
        private string CalcPassMaskedBisHiddenValue(string login, string haslo, string loginMask)
        {
            string maskedHaslo = getPassword(loginMask, haslo);
            byte[] maskBytes = hexString2ArrayOfBytes(loginMask);

            return createPassMaskedBis(login, maskedHaslo, maskBytes);
        }

        /// <summary>
        /// Returns the login followed by the decimal value of each masked byte, with no separators.
        /// For login "u1", mask "ff00ff" and password "abc", the masked bytes {97,0,99} give
        /// "u197099".
        /// </summary>
        private string CalcPassMaskedHiddenValue(string login, string haslo, string loginMask)
        {
            string maskedHaslo = getPassword(loginMask, haslo);
            byte[] maskBytes = hexString2ArrayOfBytes(loginMask);
            byte[] maskedBytes = createPassMasked(maskedHaslo, maskBytes);
            return login + string.Join("", Array.ConvertAll(maskedBytes, Convert.ToString));
        }

        /// <summary>
        /// Each step depends on the cookies and hidden fields left by the previous one, so the
        /// order of requests below must be kept.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            // Clears the old gateway headers so that a repeated logon does not send the previous
            // session's values.
            ClearSessionToken();

            HttpWebRequest req = null;
            string postData = "";
            string responseString = "";
            string redirectUrl = "";
            Match m = null;

            string html = "";
            int startPos = -1;

            
            // The entry page may answer with a redirect, and that redirect is followed once.
            responseString = DoGET(@"https://goonlinebiznes.bnpparibas.pl/hades/do/Login", out redirectUrl);
            if (!string.IsNullOrEmpty(redirectUrl))
            {
                responseString = DoGET(redirectUrl);
            }
            // The GoToLoginForm marker shows that the expected login page arrived. Any other page
            // is reported as the service being unavailable.
            if (!responseString.Contains("GoToLoginForm")) { ThrowServiceNotAvailable(); }

            // Cuts the page from the LoginAliasForm marker onward so the hidden-field patterns
            // match that form's inputs first. If the marker is missing, html stays empty and the
            // earlier values remain.
            startPos = responseString.IndexOf("\"LoginAliasForm\"");
            if (startPos != -1)
            {
                html = responseString.Substring(startPos);
            }
            startPos = html.IndexOf(@"</form>");
            if (startPos != -1)
            {
                html.Remove(startPos);
            }

            TrackHiddenFieldsValues(html);

            // The first step posts only the hidden tokens and the login alias.
            postData = "csrf_token=" + _csrf_token
                 + "&flow_id=" + _flowId
                 + "&state_id=" + _stateId
                 + "&action_token=" + _actionToken
                 + "&action=" + _action
                 + "&p_alias=" + Login
                 + "&btn_next=next"
                 ;
            // This response is not examined. The SSO page fetched next is what the code parses.
            responseString = DoPOST(@"https://login.bnpparibas.pl/login/Redirect", postData);

            req = CreateGET(@"https://login.bnpparibas.pl/sso/sso");
            responseString = DoGET(req, out redirectUrl, Encoding.UTF8);

            // hashAlgo and saltPrim are read from inline script variables on the SSO page.
            m = Regex.Match(responseString, @"var hashAlgo = ""(?<hashAlgo>[^""]+)""");
            if (!m.Success) { ThrowException("Wystąpił błąd przy logowaniu do banku - brak parametru 'hashAlgo'."); }
            string hashAlgo = m.Groups["hashAlgo"].Value;

            // Only BCRYPT lets logon continue. Any other value stops with a message asking the
            // user to set a new password.
            if (hashAlgo != "BCRYPT")
            {
                ThrowException("Wykryto nieaktualny sposób logowania. Zgodnie z komunikatem banku zmień hasło dostępu na nowe (pełne lub maskowane) hasło.");
            }

            m = Regex.Match(responseString, @"var saltPrim = ""(?<saltPrim>[^""]+)""");
            if (!m.Success) { ThrowException("Wystąpił błąd przy logowaniu do banku - brak parametru 'saltPrim'."); }
            string saltPrim = "";
            // Backslashes are removed so that a script-escaped "\/" becomes "/", a character used
            // in bcrypt salts.
            saltPrim = m.Groups["saltPrim"].Value.Replace(@"\", "");

            // The page offers either a masked-password form or a full-password form. Each has its
            // own tokens and hash input.
            if (responseString.Contains("MaskLoginForm"))
            {
                startPos = responseString.IndexOf("\"MaskLoginForm\"");
                if (startPos != -1)
                {
                    html = responseString.Substring(startPos);
                }
                startPos = html.IndexOf(@"</form>");
                if (startPos != -1)
                {
                    html.Remove(startPos);
                }

                TrackHiddenFieldsValues(html);

                // The prompt text for individual password characters must be on the page,
                // otherwise the page is treated as an unavailable service.
                if (!responseString.Contains("znaki hasła")) { ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny (2)."); }

                if (string.IsNullOrEmpty(_pMask)) { ThrowException("Brak definicji maski dla hasła logowania na stronie banku." + "\r\nDane:\r\n" + responseString); }

                string hidden_value = "";
                if (hashAlgo == "SHA1")
                {
                    hidden_value = CalcPassMaskedBisHiddenValue(_login, _password, _pMask).ToLower();
                }
                else if (hashAlgo == "BCRYPT")
                {
                    // The lowercased login-plus-digits string is hashed by BCrypt with the salt
                    // from the page. The resulting string embeds that salt.
                    var pass = CalcPassMaskedHiddenValue(_login, _password, _pMask).ToLower();
                    hidden_value = BCrypt.HashPassword(pass, saltPrim);
                }
                else { ThrowException($"Błąd logowania: nieznana wartość dla parametru 'hashAlgo': {hashAlgo}"); }

                // The hash goes in p_passmasked_bis, and the raw mask is sent back as p_mask.
                postData = "csrf_token=" + _csrf_token
                     + "&flow_id=" + _flowId
                     + "&state_id=" + _stateId
                     + "&action_token=" + _actionToken
                     + "&action=" + _action
                     + "&p_mask=" + _pMask
                    + "&p_passmasked_bis=" + UrlEncodeExt(hidden_value)
                    ;
                // Adds one PASSFIELDn per mask pair, numbered from 1. Requested positions are sent
                // empty and the others as "*", so no password character is posted in clear. Mask
                // "ff00ff" adds PASSFIELD1=, PASSFIELD2=* and PASSFIELD3=.
                for (int i = 0; i < _pMask.Length; i = i + 2)
                {
                    if (_pMask.Substring(i, 2) != "ff")
                    {
                        postData += "&PASSFIELD" + ((i / 2) + 1) + "=*";
                    }
                    else
                    {
                        postData += "&PASSFIELD" + ((i / 2) + 1) + "=";
                    }
                }
            }
            else if (responseString.Contains("PwdLoginForm"))
            {
                // For the full-password form, only its hidden tokens are refreshed here.
                startPos = responseString.IndexOf("\"PwdLoginForm\"");
                if (startPos != -1)
                {
                    html = responseString.Substring(startPos);
                }
                startPos = html.IndexOf(@"</form>");
                if (startPos != -1)
                {
                    html.Remove(startPos);
                }

                TrackHiddenFieldsValues(html);

                // The whole password followed by the login is hashed by BCrypt with saltPrim.
                // p_password is then posted empty, so only the hash carries the secret.
                var pass = _password + _login;
                var hsh = BCrypt.HashPassword(pass, saltPrim);

                postData = "csrf_token=" + _csrf_token
                     + "&flow_id=" + _flowId
                     + "&state_id=" + _stateId
                     + "&action_token=" + _actionToken
                     + "&action=" + _action
                     + "&p_password=" + ""
                     + "&p_password_hash=" + UrlEncodeExt(hsh)
                    ;

            }
            else
            {
                ThrowException("Brak infomacji o rodzaju hasła." + "\r\n" + responseString);
            }

            // Submits the chosen password form. The answer is either an error page or a
            // second-factor form.
            req = CreatePOST(@"https://login.bnpparibas.pl/sso/sso");
            responseString = DoPOST(req, postData, out redirectUrl, Encoding.UTF8);

            // Response markers are checked in order: INVPWD means wrong credentials, then the
            // blocked-access text, then the generic login-error text.
            if (responseString.Contains("\"INVPWD\"")) { ThrowAuthorizedHasFailed(); }
            if (responseString.Contains("został zablokowany")) { ThrowException("Dostęp do bankowości internetowej został zablokowany." + "\r\nDane:" + responseString); }
            if (responseString.Contains("błąd przy logowaniu")) { ThrowException("Wystąpił błąd przy logowaniu do bankowości internetowej." + "\r\nDane:" + responseString); }

            // After a cancelled second factor, logon returns early and leaves the session
            // incomplete.
            PSD2AuthImplementation(ref responseString, ref cancellation);
            if (cancellation) { return; }

            // The page is HTML-decoded and "\/" is unescaped so the script's location.href target
            // can be read as a plain URL.
            responseString = HtmlDecodeExt(responseString);
            responseString = responseString.Replace(@"\/", "/");

            // A notice that the password expires soon stops logon with a password-change request.
            if (responseString.Contains(">Twoje hasło wkrótce wygaśnie<"))
            {
                ThrowPasswordChangeRequired();
            }

            m = Regex.Match(responseString, @"location\.href\s*=\s*[""'](?<url>[^""']+)[""']");
            if (!m.Success) { ThrowException("Brak przekierowania 'RedirectSaml'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }
            var RedirectSAMLUrl = m.Groups["url"].Value;

            // The SAML redirect must end at DispatcherApp. A final URL containing SSOLoginError
            // counts as failed authorization.
            responseString = DoGET(RedirectSAMLUrl, out redirectUrl);
            if (redirectUrl.Contains("SSOLoginError")) { ThrowAuthorizedHasFailed(); }
            if (!redirectUrl.Contains("DispatcherApp")) { ThrowException("Brak przekierowania 'DispatcherApp'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }

            // Przenosimy się do 'https://goonlinebiznes.bnpparibas.pl/'
            responseString = DoGET(redirectUrl, out redirectUrl);

            // Wyciągamy wartość 'sessionStorage.setItem('v', 'xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx');' 
            m = Regex.Match(responseString, @"sessionStorage\.setItem\('v', '(?<v>[^']+)'\)");
            // From here on, SetCustomHeaders sends this value as the "v" header.
            if (!m.Success) { ThrowException("Brak parametru sessionStorage 'v'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }
            _sessionStorageV = m.Groups["v"].Value;
            // The main page is fetched and its response is not used.
            _ = DoGET("https://goonlinebiznes.bnpparibas.pl/planet/main");

            // Odczyt kontekstu logowania (AUTHENTICATED) + XSRF Token
            req = CreateJsonGET(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/authorization");
            // The response is ignored. The XSRF-TOKEN cookie is read immediately after this call.
            responseString = DoGET(req, out redirectUrl, Encoding.UTF8);

            // Token X-XSRF-TOKEN
            _x_xsrf_token = ReadCookieValue("XSRF-TOKEN");
            if (string.IsNullOrEmpty(_x_xsrf_token)) { ThrowException("Błąd logowania do systemu - brak parametru XSRF-TOKEN"); }

            // Inicjalizacja sesji
            req = CreateJsonPOST(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/init");
            // Initializes the session in Polish. The JSON answer supplies the active company id,
            // the user id and the companies list that ChangeUserProfile searches.
            responseString = DoPOST(req, "{\"lang\":\"pl\"}", out redirectUrl, Encoding.UTF8);
            var contextObj = JObject.Parse(responseString);
            _companyId = contextObj["companyId"].Value<string>();
            _userId = contextObj["userContext"]["userData"]["id"].Value<string>();

            _contextCompanies = contextObj["companies"].Value<JArray>();
        }

        /// <summary>
        /// Detects the second-factor method from a form marker in responseString, asks for input
        /// through OnAuthenticationCodeRequested, and posts the answer. On return, responseString
        /// holds the SSO answer that the caller parses next. If the user cancels, cancellation is
        /// set and nothing is posted.
        /// </summary>
        private void PSD2AuthImplementation(ref string responseString, ref bool cancellation)
        {
            HttpWebRequest req = null;
            string postData = "";
            string redirectUrl = "";
            Match m = null;

            string html = "";
            int startPos = -1;

            string authType = "";

            // The markers are checked in the order SMS, hardware token, mobile app, and the first
            // one present wins.
            if (responseString.Contains("\"SMSAuthorizationForm\""))
            {
                authType = "SMS";
            }
            else if (responseString.Contains("\"TokenLoginForm\""))
            {
                authType = "TOKEN";
            }
            else if (responseString.Contains("\"MobileTokenLoginForm\""))
            {
                authType = "MOBILE_TOKEN";
            }
            else
            {
                // When none of the three forms is present, a script redirect is followed once only
                // to include its target page in the error text. Both paths then throw.
                responseString = HtmlDecodeExt(responseString);
                responseString = responseString.Replace(@"\/", "/");
                m = Regex.Match(responseString, @"location\.href\s*=\s*[""'](?<url>[^""']+)[""']");
                if (m.Success)
                {
                    responseString = DoGET(m.Groups["url"].Value, out redirectUrl);
                    ThrowException("Brak informacji o sposobie silnego uwierzytelniania (location.href).\r\nSprawdź czy dostęp do GoOnline Biznes nie jest zablokowany." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString);
                }
                else
                {
                    ThrowException("Brak informacji o sposobie silnego uwierzytelniania." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString);
                }
            }

            if (authType == "SMS")
            {
                // The SMS form's hidden tokens are extracted, and the SMS number from the prompt
                // is shown to the user as a hint.
                startPos = responseString.IndexOf("\"SMSAuthorizationForm\"");
                if (startPos != -1)
                {
                    html = responseString.Substring(startPos);
                }
                startPos = html.IndexOf(@"</form>");
                if (startPos != -1)
                {
                    html.Remove(startPos);
                }

                TrackHiddenFieldsValues(html);

                m = Regex.Match(responseString, @"Hasło SMS nr <b>(?<CodeNo>\d+)</b> dla loginu", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!m.Success) { ThrowException("Brak informacji o kodzie SMS." + "\r\nDane:\r\n" + responseString); }

                // The handler is expected to fill AuthCode or set Cancel. AuthCodeValidator
                // describes a six-digit code.
                AuthenticationCodeRequestedEA f = new AuthenticationCodeRequestedEA(this._accountForCurrentAction);
                f.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                f.AuthCodeValidator = @"\d{6}";
                f.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", m.Groups["CodeNo"].Value, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                OnAuthenticationCodeRequested(f);
                if (f.Cancel)
                {
                    cancellation = true;
                    return;
                }
                string authCode = f.AuthCode;

                //Podpisanie wyzwania

                string keyid = "";
                // The challenge p_text is read from the SMS form's HTML.
                var p_signed_text = Regex.Match(html, "<input name=\"p_text\" value=\"(?<p_text>\\S+)\" type=\"hidden\"");
                if (!p_signed_text.Success) { ThrowException("Brak informacji o parametrze 'p_text'." + "\r\nDane:\r\n" + responseString); }
                string p_text = p_signed_text.Groups["p_text"].Value;
                // The entered code and the challenge go through SHAUtils.core_hmac_sha1, and the
                // result is sent as lowercase hex.
                string text = System.BitConverter.ToString(SHAUtils.GetBytes(SHAUtils.core_hmac_sha1(authCode, p_text))).Replace("-", "").ToLower();

                // p_sms_code is posted empty. The code only reaches the server inside
                // p_signed_text.
                postData = "csrf_token=" + _csrf_token
                 + "&flow_id=" + _flowId
                 + "&state_id=" + _stateId
                 + "&action_token=" + _actionToken
                 + "&action=" + _action
                 + "&p_text=" + p_text
                  + "&p_signed_text=" + text
                  + "&p_key_id=" + keyid
                  + "&p_sms_code="
                  + "&btn_next=next"
                  ;
                req = CreatePOST(@"https://login.bnpparibas.pl/sso/sso");
                responseString = DoPOST(req, postData, out redirectUrl, Encoding.UTF8);
            }
            else if (authType == "TOKEN")
            {
                // For the hardware token, the form must contain the prompt text, otherwise logon
                // stops.
                startPos = responseString.IndexOf("\"TokenLoginForm\"");
                if (startPos != -1)
                {
                    html = responseString.Substring(startPos);
                }
                startPos = html.IndexOf(@"</form>");
                if (startPos != -1)
                {
                    html.Remove(startPos);
                }

                TrackHiddenFieldsValues(html);

                m = Regex.Match(responseString, @"Przepisz kod dla tokenu", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!m.Success) { ThrowException("Brak informacji o kodzie z tokenu." + "\r\nDane:\r\n" + responseString); }

                AuthenticationCodeRequestedEA f = new AuthenticationCodeRequestedEA(this._accountForCurrentAction);
                f.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.Token;
                f.AuthCodeValidator = @"\d{6}";
                f.CodeNo = "000000";
                f.CodeNoHint = "Podaj kod dla numeru 000000";
                OnAuthenticationCodeRequested(f);
                if (f.Cancel)
                {
                    cancellation = true;
                    return;
                }
                string authCode = f.AuthCode;

                // The token code is posted as entered, in p_response.
                postData = "csrf_token=" + _csrf_token
                     + "&flow_id=" + _flowId
                     + "&state_id=" + _stateId
                     + "&action_token=" + _actionToken
                     + "&action=" + _action
                     + "&p_response=" + authCode
                     + "&btn_next=next"
                     ;
                req = CreatePOST(@"https://login.bnpparibas.pl/sso/sso");
                responseString = DoPOST(req, postData, out redirectUrl, Encoding.UTF8);

            }
            else if (authType == "MOBILE_TOKEN")
            {
                // For the mobile app, no code is entered. The user confirms in the app and the
                // code polls until the server reports ready.
                startPos = responseString.IndexOf("\"MobileTokenLoginForm\"");
                if (startPos != -1)
                {
                    html = responseString.Substring(startPos);
                }
                startPos = html.IndexOf(@"</form>");
                if (startPos != -1)
                {
                    html.Remove(startPos);
                }

                TrackHiddenFieldsValues(html);

                AuthenticationCodeRequestedEA f = new AuthenticationCodeRequestedEA(this._accountForCurrentAction);
                f.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                f.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
                OnAuthenticationCodeRequested(f);
                if (f.Cancel)
                {
                    cancellation = true;
                    return;
                }

                // Waits 3 seconds first, then polls every 5 seconds.
                SlowDown(3000);

                var tm = DateTime.Now;
                while (true)
                {
                    // After 1.8 minutes (108 s) the wait ends as a cancellation, not an error.
                    // Ignoring request time, checks occur at 3, 8, ... seconds, so at most about
                    // 21 polls run before the limit.
                    if ((DateTime.Now - tm).TotalMinutes > 1.8) 
                    {
                        cancellation = true;
                        return; 
                    }

                    SlowDown(5000);

                    req = CreateGET("https://login.bnpparibas.pl/api/mobile_token_result_check");
                    CreateXMLHttpRequest(req, "", false);

                    responseString = DoGET(req);

                    // The poll answer is JSON, and only result.ready is checked.
                    var obj = Newtonsoft.Json.Linq.JObject.Parse(responseString);
                    var ready = obj["result"]["ready"].Value<bool>();

                    if (ready) { break; }
                }

                // Once approved, the form is posted with its hidden tokens only.
                postData = "csrf_token=" + _csrf_token
                     + "&flow_id=" + _flowId
                     + "&state_id=" + _stateId
                     + "&action_token=" + _actionToken
                     + "&action=" + _action
                     ;
                req = CreatePOST(@"https://login.bnpparibas.pl/sso/sso");
                responseString = DoPOST(req, postData, out redirectUrl, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Company list from context/init. It is null until logon completes, and ChangeUserProfile
        /// iterates over it.
        /// </summary>
        private JArray _contextCompanies = null;
        
        /// <summary>
        /// Picks the first listed company whose eqNumber equals UserContext, or whose name or
        /// shortName contains it, comparing uppercased text. It then posts context/change and
        /// follows the SAML redirect chain again, repeating the second factor if the SSO page asks
        /// for it. Finally it refreshes the ids and the list from context/init. An empty
        /// UserContext leaves the session untouched.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!string.IsNullOrEmpty(UserContext))
            {
                string CompanyId = "";
                string redirectUrl = "";

                string strContextCompanyIdQualifier = this.UserContext.ToUpper();
                foreach (JObject cObj in _contextCompanies)
                {
                    // Any exception while reading an entry, such as a missing name, stops the
                    // search with the whole list in the message.
                    try
                    {
                        // Holding entries, blocked companies and entries whose eqNumber is missing
                        // or JSON null are never chosen.
                        if (cObj["holding"].Value<bool>()) { continue; }
                        if (cObj["isBlocked"].Value<bool>()) { continue; }
                        if (cObj["eqNumber"] == null || cObj["eqNumber"].Type == JTokenType.Null) { continue; }

                        var cObj_eqNumber = cObj["eqNumber"].Value<string>().ToUpper();
                        var cObj_name = cObj["name"].Value<string>().ToUpper();
                        var cObj_shortName = cObj["shortName"].Value<string>().ToUpper();
                        var cObj_Id = cObj["id"].Value<string>();

                        // For example, UserContext "abc" matches a company named "Abc Trade"
                        // through Contains, even if another company's eqNumber is exactly "ABC"
                        // further down, because the loop stops at the first hit.
                        if (cObj_eqNumber == strContextCompanyIdQualifier || cObj_name.Contains(strContextCompanyIdQualifier) || cObj_shortName.Contains(strContextCompanyIdQualifier))
                        {
                            CompanyId = cObj_Id;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        ThrowException("Wystąpił problem przy wyborze kontekstu: " + ex.Message + ".\r\nDane:\r\n" + _contextCompanies.ToString(Newtonsoft.Json.Formatting.None));
                    }
                }

                if (!string.IsNullOrEmpty(CompanyId))
                {
                    string postData;
                    HttpWebRequest req;
                    string responseString;

                    // The request body is {"companyId":"<id>"}.
                    JObject obj = JObject.Parse("{}");
                    string companyId = CompanyId;

                    obj["companyId"] = companyId;

                    req = CreateJsonPOST(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/change");

                    try
                    {
                        // The answer must be JSON with a redirectUrl. _companyId is updated before
                        // the redirect chain below has succeeded.
                        postData = DoPOST(req, obj.ToString(Newtonsoft.Json.Formatting.None));

                        _companyId = companyId;
                        obj = JObject.Parse(postData);

                        if (obj["redirectUrl"] == null) 
                        {
                            ThrowException("Wystąpił błąd podczas zmiany kontekstu na '" + this.UserContext + "'." + "\r\nDane:\r\n/context/change\r\n" + postData);
                        }

                        string str = obj["redirectUrl"].Value<string>();

                        // The returned path is joined to the banking host, and leading slashes are
                        // trimmed to avoid a double slash.
                        responseString = DoGET(@"https://goonlinebiznes.bnpparibas.pl/" + str.TrimStart('/'));

                        // Zmiana profilu
                        responseString = HtmlDecodeExt(responseString);
                        responseString = responseString.Replace(@"\/", "/");

                        Match m;

                        // This page supplies both the SAML request URL and a new 'v' value.
                        m = Regex.Match(responseString, @"top\.location\s*=\s*[""'](?<url>[^""']+)[""']");
                        if (!m.Success) { ThrowException("Brak przekierowania 'SAMLRequest' podczas zmiany kontekstu '" + this.UserContext + "'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }
                        var SAMLRequestUrl = m.Groups["url"].Value;

                        m = Regex.Match(responseString, @"sessionStorage\.setItem\('v', '(?<v>[^']+)'\)");
                        if (!m.Success) { ThrowException("Brak parametru sessionStorage 'v'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }
                        _sessionStorageV = m.Groups["v"].Value;

                        // Przenosimy się do 'https://login.bnpparibas.pl/hades/do/Saml2/login'
                        responseString = DoGET(SAMLRequestUrl, out redirectUrl);

                        // Strona 'https://login.bnpparibas.pl/hades/do/Saml2/login' 
                        var autorefresh301Redirected = false;
                        // A link to /sso/sso on the SAML login page is taken as a new
                        // second-factor request, so the SSO page is fetched and answered before
                        // continuing.
                        if (responseString.Contains("/sso/sso"))
                        {
                            autorefresh301Redirected = true;
                            bool cancellation = false;
                            req = CreateGET(@"https://login.bnpparibas.pl/sso/sso");
                            responseString = DoGET(req, out redirectUrl, Encoding.UTF8);
                            PSD2AuthImplementation(ref responseString, ref cancellation);
                        }

                        responseString = HtmlDecodeExt(responseString);
                        responseString = responseString.Replace(@"\/", "/");

                        m = Regex.Match(responseString, @"top\.location\.href\s*=\s*[""'](?<url>[^""']+)[""']");
                        // The flag is added to the error text to show whether the second-factor
                        // branch ran.
                        if (!m.Success) { ThrowException($"Brak przekierowania 'RedirectSaml' podczas zmiany kontekstu '{this.UserContext}'." + "\r\nDane:\r\n" + redirectUrl + " " + autorefresh301Redirected + "\r\n" + responseString); }
                        var RedirectSAMLUrl = m.Groups["url"].Value;

                        // Przenosimy się do 'https://login.bnpparibas.pl/sso/sso/RedirectSAML'
                        responseString = DoGET(RedirectSAMLUrl, out redirectUrl);
                        // As in logon, the chain must reach DispatcherApp.
                        if (!redirectUrl.Contains("DispatcherApp")) { ThrowException("Brak przekierowania 'DispatcherApp' podczas zmiany kontekstu '" + this.UserContext + "'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }

                        // Przenosimy się do 'https://goonlinebiznes.bnpparibas.pl/'
                        responseString = DoGET(redirectUrl, out redirectUrl);

                        // One more redirect is followed if the banking host sends one.
                        if (!string.IsNullOrEmpty(redirectUrl))
                        {
                            responseString = DoGET(redirectUrl, out redirectUrl);
                        }

                        // Wyciągamy wartość 'sessionStorage.setItem('v', 'xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx');' 
                        m = Regex.Match(responseString, @"sessionStorage\.setItem\('v', '(?<v>[^']+)'\)");
                        // The 'v' value is read again from the final page and replaces the earlier
                        // one.
                        if (!m.Success) { ThrowException("Brak parametru sessionStorage 'v'." + "\r\nDane:\r\n" + redirectUrl + "\r\n" + responseString); }
                        _sessionStorageV = m.Groups["v"].Value;

                        responseString = DoGET("https://goonlinebiznes.bnpparibas.pl/planet/main");


                    }
                    catch (WebException ex)
                    {
                        // The web error is passed to HandleWebException and then rethrown
                        // unchanged.
                        HttpStatusCode wsp = HttpStatusCode.OK;
                        HandleWebException(ex, true, out wsp);
                        throw;
                    }

                    // Repeats the end of logon: the authorization call, then context/init, to
                    // reload the ids and the companies list for the new context.
                    req = CreateJsonGET(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/authorization");
                    responseString = DoGET(req, out redirectUrl, Encoding.UTF8);

                    // Inicjalizacja sesji
                    req = CreateJsonPOST(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/init");
                    responseString = DoPOST(req, "{\"lang\":\"pl\"}", out redirectUrl, Encoding.UTF8);
                    var contextObj = JObject.Parse(responseString);

                    try
                    {
                        this._companyId = contextObj["companyId"].Value<string>();
                        this._userId = contextObj["userContext"]["userData"]["id"].Value<string>();
                        this._contextCompanies = contextObj["companies"].Value<JArray>();
                    }
                    catch (Exception ex)
                    {
                        ThrowException("Wystąpił błąd podczas zmiany kontekstu na '" + this.UserContext + "': " + ex.Message + "." + "\r\nDane:\r\n/context/init\r\n" + responseString);
                    }

                }
                else
                {
                    // When no company matches, the message lists all companies so the user can
                    // correct UserContext.
                    ThrowException("Nie odnaleziono podanego kontekstu użytkownika: '" + this.UserContext + "'.\r\nDane:" + this._contextCompanies.ToString(Newtonsoft.Json.Formatting.Indented));
                }
            }
        }

        /// <summary>
        /// Logs out through the gateway first and then through the logout page. Network errors are
        /// ignored, and the finally block clears the headers in every case.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            try
            {
                // https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/logout

                HttpWebRequest req = CreateJsonPOST(@"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/context/logout");
                _ = DoPOST(req, "{}");

                _ = DoGET(@"https://goonlinebiznes.bnpparibas.pl/hades/do/Logout");

            }
            catch (WebException)
            {
                // Jeżeli nie powiedzie się wylogowanie to mamy to gdzieś.
            }
            finally
            {
                this.ClearSessionToken();
            }
        }

    }
}
