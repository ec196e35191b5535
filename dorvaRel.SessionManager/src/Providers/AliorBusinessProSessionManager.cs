/*
 * Logs a user into a bank's web service through a fixed chain of HTTP requests and keeps the
 * session state that later calls need. PerformLogonImplementation fetches the login page, sends
 * the alias, and answers the masked-password step with a SHA-1 hash built by submitMaskForm and
 * its helpers. It can then ask the caller for an SMS code before following redirects into the
 * corporate area. TrackHiddenFieldsValues refreshes the form token in _htmlToken after most
 * responses, and the next post reads it, so the calls depend on that order. GetContextList fills
 * _contextList and _contextChangeToken from a page, ChangeUserProfile uses them to switch the
 * active customer context, and PerformLogoutImplementation ends the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.Crypto.Helpers;
using dorvaRel.Base;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
    public class AliorBusinessProSessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManagerSingleSession, dorvaRel.SessionManager.Interfaces.ISessionManager
    {

        /// <summary>
        /// Form token echoed back in posts; it holds the last value found, which is not necessarily
        /// one from the latest page.
        /// </summary>
        protected string _htmlToken = "";
        protected string _p_own_id = "";
        protected string _p_own_cif = "";
        /// <summary>
        /// Captures the value attribute of an input whose name is p_own_id; the name must come
        /// before the value inside the same tag, since the pattern allows no '&lt;' or '&gt;'
        /// between them.
        /// </summary>
        protected const string PATTERN_P_OWN_ID = "<input[^<>]*name=\"p_own_id\"[^<>]*value=\"(?<p_own_id>[^\"]+)\"";
        protected const string ORIGIN = "https://bn.aliorbank.pl";

        public override string ProviderFriendlyName
        {
            get { return "Alior Bank (BusinessPro) - stary"; }
        }

        public override IAccount.BankInstitutions BankInstitution
        {
            get { return IAccount.BankInstitutions.biAliorBankBusinessPro; }
        }

        public override Encoding SessionManagerEncodingResponse
        {
            get { return System.Text.Encoding.GetEncoding("iso-8859-2"); }
        }

        /// <summary>
        /// The pattern only matches a hidden input written in exactly this attribute order and
        /// closed with '"&gt;'. On no match _htmlToken keeps its previous value, so an earlier
        /// token is sent later rather than an empty one.
        /// </summary>
        protected void TrackHiddenFieldsValues(string htmlString)
        {
            Match m;

            m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"org\\.apache\\.struts\\.taglib\\.html\\.TOKEN\" value=\"(?<value>\\S+)\">", RegexOptions.IgnoreCase);
            if (m.Success == true)
                _htmlToken = m.Groups["value"].Value;
        }

        /// <summary>
        /// Reads two hex digits per byte. With an odd-length input the last digit is ignored,
        /// because raw has hex.Length / 2 entries. "0aff" gives {0x0A, 0xFF}, and non-hex digits
        /// make Convert.ToByte throw.
        /// </summary>
        public static byte[] FromHex(string hex)
        {
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }

        /// <summary>
        /// The result length is the shorter of the two arrays. Where maskBytes[i] is 255 the byte from passwordBytes is
        /// kept; any other mask byte is copied from maskBytes as it is. Example: passwordBytes = {0x61, 0x2A}, maskBytes =
        /// {0xFF, 0x00} gives {0x61, 0x00}.
        /// </summary>
        private static byte[] ANDArrays(byte[] passwordBytes, byte[] maskBytes)
        {
            int lenghtRes =0;
            if (passwordBytes.Length <= maskBytes.Length)
            {
                lenghtRes = passwordBytes.Length;
            }
            else
            {
                lenghtRes = maskBytes.Length;
            }
            byte[] result = new byte[lenghtRes];
            for (int i = 0; i < lenghtRes; i++)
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
        /// Casts each char of maskedHaslo to one byte, so any character above 0xFF keeps only its low byte.
        /// The cast result is then combined with the mask bytes in maskBytes.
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
        /// Each login char is cut to one byte and the bytes from createPassMasked are appended. The
        /// SHA-1 of the whole is returned as 40 upper-case hex digits with no separators. Example:
        /// login "ab", mask "ff00" and masked string "a*" give hash input {0x61, 0x62, 0x61, 0x00},
        /// because the '*' position takes the mask byte 0x00.
        /// </summary>
        private static string createPassMaskedBis(string login, string maskedHaslo, byte[] maskBytes)
        {
            byte[] loginBytes = new byte[login.Length];
            for (int i = 0; i < login.Length; i++)
            {
                loginBytes[i] = (byte) login[i];
            }

            byte[] maskedPasswordBytes = createPassMasked(maskedHaslo, maskBytes);
            byte[] hashInput = new byte[loginBytes.Length + maskedPasswordBytes.Length];

            System.Buffer.BlockCopy(loginBytes,0, hashInput, 0, loginBytes.Length);
            System.Buffer.BlockCopy(maskedPasswordBytes, 0, hashInput, loginBytes.Length, maskedPasswordBytes.Length);

            return (BitConverter.ToString(System.Security.Cryptography.SHA1.Create().ComputeHash(hashInput)).Replace("-", ""));
        }
        /// <summary>
        /// Builds the masked password: loginMask is the hex mask, two characters per position, and "ff"
        /// means that position's character is taken from haslo. Every other position becomes '*'.
        /// Example: mask "ff00ff" with password "abc" gives "a*c". Throws if an "ff" position lies
        /// beyond the end of haslo.
        /// </summary>
        private string getPassword(string loginMask, string haslo)
        {
            string result = string.Empty;
            // The loop reads the mask two characters at a time, so a mask of odd length makes
            // Substring throw on its last step. The comparison is case-sensitive: "FF" is treated
            // like any other pair and yields '*'.
            for (int i = 0; i < loginMask.Length; i = i + 2)
            {
                if (loginMask.Substring(i, 2) == "ff")
                {
                    int position = i / 2;
                    if (position >= haslo.Length)
                    {
                        ThrowException("Błędna maska dla hasła - sprawdź wpisany login i hasło.");
                    }
                    result = result + haslo[position];
                }
                else
                {
                    result = result + "*";
                }
                
            }
            return result;
        }

        /// <summary>
        /// Unlike FromHex, the loop runs over every character index, so an odd-length string makes
        /// the final Substring(i, 2) throw instead of dropping the last digit.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        private static byte[] hexString2ArrayOfBytes(string loginMask)
        {
            return (StringToByteArray(loginMask));
        }

        /// <summary>
        /// Both derived values come from the same mask, so the masked string and the mask bytes
        /// have equal length and ANDArrays keeps every position. Example: mask "ff00ff" and haslo
        /// "abc" give "a*c", then bytes {0x61, 0x00, 0x63}, then the hash of the login bytes
        /// followed by those three bytes.
        /// </summary>
        private string submitMaskForm(string login, string haslo, string loginMask)
        {
            string maskedHaslo = getPassword(loginMask, haslo);
            byte[] maskBytes = hexString2ArrayOfBytes(loginMask);
            return createPassMaskedBis(login, maskedHaslo, maskBytes);
        }


        /// <summary>
        /// Runs the whole login sequence, and each step reads the previous response, so the
        /// requests cannot be reordered. cancellation is set true only when the caller cancels the
        /// SMS code request; every other failure goes through the Throw helpers.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            string responseString = string.Empty;
            string post_data = string.Empty;
            string responseUri = string.Empty;

            cancellation = false;

            // The first page must carry the form token. Without it the service is reported as
            // unavailable before any credentials are sent.
            responseString = DoGET(@"https://bn.aliorbank.pl/hades/do/Login");
            TrackHiddenFieldsValues(responseString);

            if (string.IsNullOrEmpty(_htmlToken))
                ThrowServiceNotAvailable();

            string SubprocessorknownBrowserCookieString = string.Empty;
            // A remembered device is used only when both FingerPrint and TrustedDeviceCookie are
            // non-empty. The FingerPrint text is then appended as it is to the alias post, and
            // TrustedDeviceCookie is added to the session cookies for the bank host.
            JObject configAttrs = this.GetSessionManagerProviderConfiguration();
            if (configAttrs != null)
            {
                string FingerPrint = string.Empty;
                string TrustedDeviceCookie = string.Empty;
                if (configAttrs["FingerPrint"] != null)
                    FingerPrint = configAttrs["FingerPrint"].Value<string>() ?? "";
                if (configAttrs["TrustedDeviceCookie"] != null)
                    TrustedDeviceCookie = configAttrs["TrustedDeviceCookie"].Value<string>() ?? "";
                if (FingerPrint != "" && TrustedDeviceCookie != "")
                {
                    SubprocessorknownBrowserCookieString = FingerPrint;
                    System.Net.CookieCollection ccf = this.GetSessionCookies();
                    System.Net.Cookie cf = new System.Net.Cookie("TRUSTEDBROWSERID", TrustedDeviceCookie, "/", "bn.aliorbank.pl");
                    ccf.Add(cf);
                    this.SetSessionCookies(ccf);
                }           
            }

            // ETAP 2: strona pobierania ciasteczka
            post_data = "p_alias=" + _login + "&submitButton=Dalej&task=&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&" + SubprocessorknownBrowserCookieString;
            // The JSESSIONID cookie value is put in the path. The alias is inserted without
            // encoding, and when no fingerprint is configured the body ends with a bare '&'.
            responseString = DoPOST(@"https://bn.aliorbank.pl/hades/do/LoginAlias;jsessionid=" + ReadCookieValue("JSESSIONID", null), post_data);
            TrackHiddenFieldsValues(responseString);

            // Known error texts are checked before the mask-page markers, so a specific message is
            // raised rather than the generic connection error.
            if (responseString.Contains(">Identyfikator jest nieaktywny<"))
            {
                ThrowException("Podany identyfikator / alias jest nieaktywny.");
            }
            if (responseString.Contains(">Wystąpił błąd podczas logowania<"))
            {
                ThrowException("Wystąpił błąd podczas logowania.\r\nSprawdź czy działa logowanie w przeglądarce internetowej z użyciem loginu: '" + this.Login + "'\r\nUsuń ustawienie przeglądarki zaufanej w aplikacji emSzmal dla tego serwisu transakcyjnego.");
            }


            if (responseString.Contains("/do/MaskLogin") == false)
            {
                ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny (1).");
            }
            if (responseString.Contains("Wpisz znaki hasła") == false)
            {
                ThrowException("Błąd połączenia - serwis może być chwilowo niedostępny (2).");
            }

            Match m;
            string p_mask = "";
            // The mask is read from a script variable in the page. If it is absent p_mask stays
            // empty, the hash then covers only the login bytes, and no PASSFIELD parameters are
            // added.
            m = Regex.Match(responseString, @"var loginMask\s*=\s*'(?<value>\S+)'", RegexOptions.IgnoreCase);
            if (m.Success == true)
                p_mask = m.Groups["value"].Value.ToString();

            // The public key is posted as a fixed literal, and the response body is not used; only
            // the out value is kept in responseUri, and the next call overwrites it.
            post_data = "publicKey=048d8b2263013d637e28a3e86d54eda92cc19cfdd3da680760f45cc6868bb6ff3593a540572e50d439bb8090e63811605519e60b86c02ae7dfa17ba8cf9a141e32";
            responseString = DoPOST(@"https://bn.aliorbank.pl/hades/generateEcdhSecureKey", post_data, out responseUri);

           



            // The body of this response is not used; only the request itself is made before the
            // mask form is sent.
            responseString = DoGET(@"https://bn.aliorbank.pl/hades/do/DataCollector");

            // The hash is lower-cased here because createPassMaskedBis returns upper-case hex.
            string p_passmasked_bis = submitMaskForm(this.Login, this.Password, p_mask).ToLower();

            post_data = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&p_mask=" + p_mask + "&p_passmasked_bis=" + p_passmasked_bis + "&task=";
            // Adds one empty PASSFIELDn parameter per "ff" pair, numbered from 1, so the
            // characters themselves are not sent; only their hash travels in p_passmasked_bis.
            // Mask "ff00ff" adds PASSFIELD1 and PASSFIELD3.
            for (int i = 0; i < p_mask.Length; i += 2)
            {
                if (p_mask.Substring(i, 2) == "ff")
                {
                    post_data += "&PASSFIELD" + (i / 2 + 1) + "=";
                }
            }

            responseString = DoPOST(@"https://bn.aliorbank.pl/hades/do/MaskLogin", post_data, out responseUri);
            TrackHiddenFieldsValues(responseString);



            // The SMS step appears only on some logins. The challenge text and the SMS number are
            // both required, and a missing one aborts with the page attached.
            if (responseString.Contains("SmsAuthorizationForm"))
            {
                Match m2;
                string p_text;
                string secureText_hash;

                m2 = Regex.Match(responseString, "name=\"p_text\" value=\"(?<p_text>[^\"]+)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m2.Success == false)
                {
                    ThrowException("Błąd logowania do serwisu bankowości internetowej (p_text).\r\nDane:\r\n" + responseString);
                }
                p_text = m2.Groups["p_text"].Value;


                m2 = Regex.Match(responseString, "Wprowadź kod SMS nr (?<CodeNo>\\d+) ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m2.Success == false)
                {
                    ThrowException("Błąd logowania do serwisu bankowości internetowej (numer sms).\r\nDane:\r\n" + responseString);
                }
                string SMSCodeNo = m2.Groups["CodeNo"].Value;

                dorvaRel.SessionManager.Events.AuthenticationCodeRequestedEA oCode = new dorvaRel.SessionManager.Events.AuthenticationCodeRequestedEA(base._accountForCurrentAction);
                oCode.AuthCodeType = dorvaRel.SessionManager.Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                // The validator allows exactly six digits, and the hint shows the SMS number with
                // the local time of the request.
                oCode.AuthCodeValidator = "\\d{6}";
                oCode.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", SMSCodeNo, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                this.OnAuthenticationCodeRequested(oCode);
                // Cancelling returns before any further request, so the remaining checks and
                // redirects are skipped.
                if (oCode.Cancel == true)
                {
                    cancellation = true;
                    return;
                }

                string smsCode = oCode.AuthCode;

                // The hex challenge is decoded and passed with the SMS code to core_hmac_sha1. The
                // result is hex-encoded in lower case as p_signed_text, and the plain code is
                // posted alongside it.
                string secureText_hash_bytes = dorvaRel.Crypto.Helpers.SHAUtils.hex2data(p_text);
                var secure_text_bytes = dorvaRel.Crypto.Helpers.SHAUtils.core_hmac_sha1(smsCode, secureText_hash_bytes);
                secureText_hash = BitConverter.ToString(dorvaRel.Crypto.Helpers.SHAUtils.GetBytes(secure_text_bytes)).Replace("-", "").ToLower();

                post_data = "org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) + "&task=SIGN&p_text=" + p_text + "&p_signed_text=" + secureText_hash + "&p_sms_no=" + SMSCodeNo + "&p_sms_code=" + smsCode;
                responseString = DoPOST(@"https://bn.aliorbank.pl/hades/do/SmsAuthorization", post_data);
            }




            // These checks run on whichever response came last, the mask post or the SMS post. A
            // page that still contains p_alias means the server went back to the login form.
            if (responseString.Contains("Dostęp do bankowości internetowej został zablokowany"))
            {
                ThrowException("Dostęp do bankowości internetowej został zablokowany");
            }

            if (responseString.Contains("Wprowadzono błędne dane logowania"))
            {
                this.ThrowAuthorizedHasFailed();
            }
            if (responseString.Contains("Błąd podczas logowania"))
            {
                this.ThrowAuthorizedHasFailed();
            }
            if (responseString.Contains("p_alias"))
            {
                this.ThrowException("Błąd logowania: ponowne przekierowanie do strony logowania.");
            }

            if (responseString.Contains("do/ChangePassword"))
            {
                this.ThrowException("Serwis bankowości internetowej wymusza zmianę hasła.");
            }

            if (responseString.Contains("Zapraszamy do Alior Business"))
            {
                this.ThrowException("Brak możliwości zalogowania do systemu Alior BusinessPro: Przenieśliśmy Twoją firmę do nowej bankowości Alior Business, dlatego bankowość BusinessPro dla Twojej firmy jest już niedostępna.");
            }

            Match m3;
            // The RedirectSSO target is taken from a single-quoted string in the page. A relative
            // path is joined to the site root after its leading slashes are stripped.
            m3 = Regex.Match(responseString, @"'(?<ssoUrl>/corpo/RedirectSSO\?P_RELOAD=Y[^']*)'");
            if (m3.Success == false)
            {
                this.ThrowException("Błąd logowania: brak odwołania do 'RedirectSSO'.\r\nDane:\r\n" + responseUri + "\r\n" + responseString);
            }
            string redirectSso = m3.Groups["ssoUrl"].Value;
            responseString = DoGET(redirectSso.StartsWith("http") ? redirectSso : @"https://bn.aliorbank.pl/" + redirectSso.TrimStart(new char[] { '/' }), out responseUri);
            // Success here depends on the Set-Cookie header of this response containing
            // JSESSIONID; without it the login is treated as failed.
            if (!(this._lastResponseHeaders[HttpResponseHeader.SetCookie] ?? "").Contains("JSESSIONID"))
            {
                this.ThrowException("Nie zalogowano użytkownika - brak JSESSIONID po RedirectSSO");
            }

            // Default suffix, replaced by the url found in the navigate page when that page is
            // reached.
            string navigateUrlSuffix = "do/navigate?LOADER=YES";
            if (responseUri.Contains("/corpo/do/navigate"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                m3 = Regex.Match(responseString, @"url:'(?<navUrl>do/navigate?[^']*)'");
                if (m3.Success == true)
                {
                    navigateUrlSuffix = m3.Groups["navUrl"].Value;
                }
            }
            // The empty-body post to navigate is made in every case. From here each step checks
            // the reported URI or page text, and when it names an intermediate page that page is
            // fetched once more so the chain moves on.
            responseString = DoPOST(@"https://bn.aliorbank.pl/corpo/do/" + navigateUrlSuffix, "", out responseUri);
            if (responseUri.Contains("https://bn.aliorbank.pl/corpo/do/navigate"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }

            // A page linking to questionnaries blocks the login. loginMessage is fetched once, and
            // if either its text or its reported URI still points there, the login stops with a
            // request to read the messages first.
            if (responseString.Contains("/corpo/do/questionnaries"))
            {
                responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/loginMessage", out responseUri);
                if (responseString.Contains("/corpo/do/questionnaries"))
                {
                    ThrowException("Odczytaj nowe komunikaty w serwsie internetowym, po czym spróbuj ponownie.");
                }
                if (responseUri.Contains("/corpo/do/questionnaries"))
                {
                    ThrowException("Odczytaj nowe komunikaty w serwsie internetowym, po czym spróbuj ponownie.");
                }
            }
            if (responseUri.Contains("/corpo/do/loginMessage"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }

            if (responseUri.Contains("corpo/do/navigate"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }

            if (responseUri.Contains("myFinance?open=true"))
            {
                responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/myFinance?open=true", out responseUri);

            }


            // index.jsp must refer to either navigate or entry. navigate wins when both appear,
            // and neither of them aborts the login.
            responseString = DoGET(@"https://bn.aliorbank.pl/corpo/index.jsp", out responseUri);
            
            if (responseString.Contains("do/navigate"))
            {
                responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/navigate", out responseUri);
            }
            else if (responseString.Contains("do/entry"))
            {
                responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/entry", out responseUri);
            }
            else
            {
                this.ThrowException("Błąd logowania: brak odwołania do 'do/navigate' lub 'do/entry' lub ''");
            }

            if (responseUri.Contains("/corpo/do/loginMessage"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }
            if (responseUri.Contains("corpo/do/entry"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }
            if (responseUri.Contains("corpo/do/navigate"))
            {
                responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
            }
            

            
            this.TrackHiddenFieldsValues(responseString);

            // When the page contains addTrustedBrowserForm, a CANCEL_ADD_DEVICE task is posted
            // with a fixed browser description. Up to three follow-up URIs are then fetched while
            // one is reported.
            if (responseString.Contains("addTrustedBrowserForm"))
            {
                post_data = "org.apache.struts.taglib.html.TOKEN=" + this.UrlEncodeExt(this._htmlToken) + "&task=CANCEL_ADD_DEVICE&resumeTask=&p_signed_text=&p_key_id=&p_text=&secureText=&platform=Windows+10&browserName=Chrome&language=pl-PL&timeZone=Europe%2FWarsaw&timeZoneOffset=-120&browserVersion=95.0.4638.54&flatScreen=false&smsWithoutComponentProcess=false&smsWithoutKey=false&signedTask=&mobileMode=false&componentInstalled=false";
                responseString = DoPOST(@"https://bn.aliorbank.pl/corpo/do/addTrustedBrowser", post_data, out responseUri);
                TrackHiddenFieldsValues(responseString);
                if (string.IsNullOrEmpty(responseUri) == false)
                {
                    responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                }
                if (string.IsNullOrEmpty(responseUri) == false)
                {
                    responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                }

                if (string.IsNullOrEmpty(responseUri) == false)
                {
                    responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                }
             }


             // Both final responses are discarded; only the requests themselves are made.
             responseString = this.DoGET(@"https://bn.aliorbank.pl/corpo/blank.html");



            responseString = this.DoGET(@"https://bn.aliorbank.pl/corpo/dynamic/forms/SignComponent.jsp", out responseUri);

        }

        /// <summary>
        /// Maps a context's display name to its id. GetContextList fills it and ChangeUserProfile
        /// reads it.
        /// </summary>
        Dictionary<string, string> _contextList = new Dictionary<string, string>();
        /// <summary>
        /// Token of the context-change form, set only by GetContextList.
        /// </summary>
        protected string _contextChangeToken = "";

        /// <summary>
        /// Rebuilds _contextList from a page; it must run before ChangeUserProfile, which only
        /// looks entries up. For the one special UserContext value the list holds that value mapped
        /// to itself and the token is not read, so _contextChangeToken keeps its last value.
        /// </summary>
        protected void GetContextList(string responseString)
        {
            this._contextList.Clear();

            if (this.UserContext == "-8300307")
            {
                this._contextList.Add(this.UserContext, this.UserContext);
                return;
            }

            string rs = responseString;
            int i;
            // Keeps the text from the first changeCIFForm form tag up to, but not including, the
            // last occurrence of that name, so that matches outside that span are not picked up.
            i = rs.IndexOf("<form name=\"changeCIFForm\"");
            if (i != -1)
            {
                rs = rs.Substring(i);
            }

            i = rs.LastIndexOf("changeCIFForm");
            if (i != -1)
            {
                rs = rs.Remove(i);
            }
            // Surrounding double quotes are trimmed for this check, so a quoted exact name is
            // still found in the page.
            if (rs.Contains(this.UserContext.Trim(new char[] { '"' })) == false)
            {
                ThrowException("Podany kontekst użytkownika '" + this.UserContext + "' nie został znaleziony.\r\nDane:\r\n" + rs);
            }

            Match m;
            // Each changeCif(...) link gives one entry: the trimmed text before the next span is
            // the key, and the digits and dashes inside the call are the id. Dictionary.Add throws
            // if two links share a name.
            foreach (Match m1 in Regex.Matches(rs, @"onclick=""changeCif\((?<cif>[0-9\-]+)\);"">(?<name>[^<>]*)<span "))
            {
                this._contextList.Add(m1.Groups["name"].Value.Trim(), m1.Groups["cif"].Value);
            }

            // With IgnoreCase the [a-z0-9] class also accepts upper-case letters.
            m = Regex.Match(rs, @"<input type=""hidden"" name=""org\.apache\.struts\.taglib\.html\.TOKEN"" value=""(?<token>[a-z0-9]+)""", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success == false)
            {
                this.ThrowException("Brak wartości 'html.token' dla zmiany kontekstu użytkownika.\r\nDane:\r\n" + rs);
            }
            this._contextChangeToken = m.Groups["token"].Value;
        }

        /// <summary>
        /// Does nothing when UserContext is empty or no entry matches. A value in double quotes
        /// must match a name exactly; otherwise an exact match is tried first and then a substring
        /// match. With names "Firm A" and "Firm AB", "Firm A" matches exactly, while "Firm" matches
        /// both and SingleOrDefault throws.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (string.IsNullOrEmpty(this.UserContext) == false)
            {
                string rMatch;
                string userContext = this.UserContext.Trim();
                bool isContextExact = false;
                if (userContext.StartsWith("\"") && userContext.EndsWith("\""))
                {
                    isContextExact = true;
                    userContext = userContext.Trim(new char[] { '"' });
                }
                rMatch = this._contextList.Where(w => w.Key == userContext).Select(s => s.Value).SingleOrDefault() ?? "";
                if (isContextExact == false && string.IsNullOrEmpty(rMatch))
                {
                    rMatch = this._contextList.Where(w => w.Key.Contains(userContext)).Select(s => s.Value).SingleOrDefault() ?? "";
                }

                if (string.IsNullOrEmpty(rMatch) == false)
                {
                    string post_data;
                    string responseString, responseUri;

                    // zmień profil (kontekst) użytkownika na możliwy do identyfikacji
                    post_data = "org.apache.struts.taglib.html.TOKEN=" + this._contextChangeToken + "&task=CIF_CHANGED&p_own_id=" + rMatch;
                    // The token comes from GetContextList, not from _htmlToken. A reported URI
                    // containing securityLogout means the server ended the session.
                    responseString = DoPOST(@"https://bn.aliorbank.pl/corpo/do/changeCIF", post_data, out responseUri);
                    if (responseUri.Contains("/corpo/do/securityLogout"))
                    {
                        ThrowException("Przy zmianie kontekstu nastąpiło wylogowanie z systemu.");
                    }

                    // Up to two reported URIs are followed. A relative one without "corpo/do" gets
                    // that path prefixed after the site root, so "myFinance" becomes the site root
                    // plus "corpo/do/myFinance".
                    if (string.IsNullOrEmpty(responseUri) == false)
                    {
                        responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + (responseUri.Contains("corpo/do") ? "" : "corpo/do/") + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                    }
                    
                    if (string.IsNullOrEmpty(responseUri) == false)
                    {
                        responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + (responseUri.Contains("corpo/do") ? "" : "corpo/do/") + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                    }

                    Match m;

                    // _p_own_id is updated only when the page has the field; otherwise it keeps
                    // its earlier value.
                    m = Regex.Match(responseString, PATTERN_P_OWN_ID, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success)
                    {
                        this._p_own_id = m.Groups["p_own_id"].Value;
                    }

                    //na wszelki wypadek Alior Bank mógł gdzieś mi otworzyć stronę do przodu
                    responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/myFinance", out responseUri);

                    // wymagane sprawdzenie adresu do jakiego nas przekierowało
                    responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/myFinance?open=true");
                    // The second fetch must return a page mentioning myFinance, or the switch is
                    // treated as failed.
                    if (responseString.Contains("myFinance") == false)
                    {
                        ThrowException("Błąd logowania: nie otworzono strony myFinanse.\r\nDane:\r\n" + responseString);
                    }

                    // aktywuj profil (kontekst) użytkownika
                    post_data = "org.apache.struts.taglib.html.TOKEN=" + this._htmlToken + "&task=NAVIGATE%231%23N&ascending=true&methodName=&currPosition=0&chosenCoDocument=0&chosenAccount=0&chosenDeposit=0&chosenCard=0&chosenTransfer=0&componentInstalled=false&showInform=0";
                    // This post uses _htmlToken as last read from earlier pages, not URL-encoded
                    // here unlike the logon posts. The page that follows refreshes the token for
                    // later calls.
                    responseString = DoPOST(@"https://bn.aliorbank.pl/corpo/do/myFinance", post_data, out responseUri);
                    if (string.IsNullOrEmpty(responseUri) == false)
                    {
                        responseString = DoGET((responseUri.StartsWith("https") ? responseUri : @"https://bn.aliorbank.pl/" + (responseUri.Contains("corpo/do") ? "" : "corpo/do/") + responseUri.TrimStart(new char[] { '/' })), out responseUri);
                    }

                    TrackHiddenFieldsValues(responseString);


                    this.SlowDown(2000);
                }
            }
        }

        /// <summary>
        /// The logout response is not examined.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            string responseString;
            responseString = DoGET(@"https://bn.aliorbank.pl/corpo/do/logOff");  
        }

    }
}
