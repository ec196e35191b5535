/*
 * Signs in to a business banking web API that expects extra headers on every /web-api/ request.
 * Those headers are random page and request ids, the current screen id and session id, a
 * timestamp, and a signature. The signature is an HMAC-SHA256, keyed with the session id, over the
 * method, the MD5 of the body, the timestamp and the relative URL. Logon makes a fixed series of
 * GET calls while stepping _screenId, opens a session by login name, and derives the password from
 * the mask and optional salted hashing. It then RSA-encrypts the password together with the server
 * token and sends it with a PUT.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Pekao - PekaoBiznes24 przez RWD
    /// </summary>
    public class PekaoBiznes24RWDSessionManager : SessionManagerProviderBase, ISessionManager
    {
        /// <summary>
        /// Sent as X-Screen-Id on every /web-api/ request. Logon sets it before the calls of each
        /// stage.
        /// </summary>
        protected string _screenId = "";
        /// <summary>
        /// Stays empty until the session POST returns. While it is empty, the X-Session-Id header
        /// is left out. It is also the HMAC key in GetSignature.
        /// </summary>
        protected string _sessionId = "";
        private Dictionary<string, string> _contextList = new Dictionary<string, string>();
        const string ORIGIN = "https://nowe.pekaobiznes24.pl";
        const string REFERER = ORIGIN + @"/";
        const string APP_VER = "1.12.106";


        public override string ProviderFriendlyName => "Pekao (PekaoBiznes24 - nowy serwis)";

        /// <summary>
        /// Nadpisanie
        /// </summary>
        public override BankInstitutions BankInstitution => BankInstitutions.biPekaoBiznes24;

        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        /// <summary>
        /// Returns a fresh random lower-case hex string on each call, so page and request ids
        /// differ for every request.
        /// </summary>
        private static string CalcHex()
        {
            return Crypto.Helpers.Crypto.RandomHexString(16).ToLower();
        }

        /// <summary>
        /// The signed text is the upper-case method, the lower-case hex MD5 of the payload, the
        /// timestamp and the relative URL, each followed by "\n". For example, a GET at time T to
        /// ./web-api/environment signs "GET\n&lt;md5 of {}&gt;\nT\n./web-api/environment\n".
        /// </summary>
        private static string GetSignature(string method, string url, Int64 timestamp, string payload, string sessionId)
        {
            string hextext = Crypto.Helpers.Crypto.HashMD5(payload);
            string tosign = method.ToUpper() + "\n" + hextext.ToLower() + "\n" + timestamp + "\n" + url + "\n";
            return Convert.ToBase64String(Crypto.Helpers.Crypto.HmacSHA256(sessionId, tosign)) ?? "";
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            req.Headers.Add("Origin", ORIGIN);


            // Only /web-api/ requests get the app headers. All other requests carry just Origin.
            if(req.RequestUri.AbsoluteUri.Contains("/web-api/"))
            {
                req.Headers.Add("X-App-Version", APP_VER);
                req.Headers.Add("X-Channel", "WWW");
                req.Headers.Add("X-Language", "pl");
                req.Headers.Add("X-Page-Id", CalcHex());
                req.Headers.Add("X-Request-Id", CalcHex());
                req.Headers.Add("X-Screen-Id", _screenId);
                if(!String.IsNullOrEmpty(_sessionId))
                    req.Headers.Add("X-Session-Id", _sessionId);
                req.Headers.Add("X-Screen-Width", "1366");

                req.Headers.Add("X-Origin", ORIGIN);
            }

        }

        protected override void SetCustomGETHeaders(HttpWebRequest req)
        {
            if (req.RequestUri.AbsoluteUri.Contains("/web-api/"))
            {
                // Makes the URL relative by replacing ORIGIN plus "/" with "./". For example,
                // ORIGIN/web-api/environment becomes ./web-api/environment.
                string requrl = req.RequestUri.AbsoluteUri.Replace(REFERER, "./");

                Int64 epoch = base.GetEpochDate();
                // GET requests sign the literal "{}" as their payload, not an empty body.
                string signature = GetSignature(req.Method, requrl, epoch, "{}", _sessionId);
                req.Headers.Add("X-Request-Key", signature);
                req.Headers.Add("X-Time", epoch.ToString());
            }
        }

        protected override void SetCustomPOSTHeaders(HttpWebRequest req, ref string payload)
        {
            if (req.RequestUri.AbsoluteUri.Contains("/web-api/"))
            {
                string requrl = req.RequestUri.AbsoluteUri.Replace(REFERER, "./");

                Int64 epoch = base.GetEpochDate();

                var result = JObject.Parse(payload);

                // The exact payload string is signed, so the body must not change after this
                // point.
                string signature = GetSignature(req.Method, requrl, epoch, payload, _sessionId);
                req.Headers.Add("X-Request-Key", signature);
                req.Headers.Add("X-Time", epoch.ToString());
            }
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {            
            cancellation = false;
            HttpWebRequest req = null;
            
            string responseString = "";

            // Clearing the session first means the opening calls go out without X-Session-Id.
            _sessionId = "";
            _screenId = "init";

            // These preliminary GET responses are not used.
            req = CreateJsonGET($"{ORIGIN}/web-api/authentication/verify");
            responseString = DoGET(req);

            req = CreateJsonGET($"{ORIGIN}/web-api/environment");
            responseString = DoGET(req);

            req = CreateJsonGET($"{ORIGIN}/web-api/environment/server-time");
            responseString = DoGET(req);            


            _screenId = "login/main";
            req = CreateJsonGET($"{ORIGIN}/web-api/prelogin/message");
            responseString = DoGET(req);


            req = CreateJsonGET($"{ORIGIN}/web-api/parameter/parameters");
            responseString = DoGET(req);



            //new session req
            JObject jTrans = JObject.Parse("{\"userId\":\"\",\"userIdType\":\"ALIAS\",\"publicKeyType\":\"BASE64_PEM\",\"locale\":\"PL\"}");
            // The login name is sent as userId, with userIdType ALIAS.
            jTrans["userId"] = Login;
            string payload = jTrans.ToString(Newtonsoft.Json.Formatting.None);
                        
            req = CreateJsonPOST($"{ORIGIN}/web-api/authentication/session");
            responseString = DoPOST(req, payload);
            jTrans = JObject.Parse(responseString);
            if (jTrans["error"] != null)
                ThrowException(responseString);

            _sessionId = jTrans["data"]["sessionId"].Value<string>();
            string token = jTrans["data"]["token"].Value<string>();
            string pubkey = jTrans["data"]["key"]["pem"].Value<string>();

            //password
            string pass = "";
            // With a masked login, each 'X' in the mask stays a literal 'X' and every other
            // position takes the password character at the same index. For example, mask "XX.."
            // with password "abcd" gives "XXcd". A password shorter than the mask makes the index
            // throw.
            if (jTrans["data"]["maskedLogin"].Value<bool>())
            {
                string mask = jTrans["data"]["mask"].Value<string>();
                for (int i = 0; i < mask.Length; i++)
                {
                    if (mask[i] == 'X')
                        pass += "X";
                    else pass += Password[i];
                }
            }
            else pass = Password;


            // Only the first passwordInformations entry is consulted. HASHED replaces the password
            // with the upper-case SHA-512 of pass + "~" + salt.
            if(jTrans["data"]["passwordInformations"].Value<JArray>()[0]["algorithm"].Value<string>() == "HASHED")
            {
                //Hashed
                string salt = jTrans["data"]["passwordInformations"].Value<JArray>()[0]["salt"].Value<string>();
                pass = Crypto.Helpers.Crypto.HashSHA512(pass + "~" + salt).ToUpper();
            }

            _screenId = "login/password/mask";

            string encpass = pass + "~" + token;

            
            //RSA asn1
            pubkey = Encoding.UTF8.GetString(Convert.FromBase64String(pubkey));
            pubkey = pubkey.Replace("\n", "");
            pubkey = pubkey.Replace("-----BEGIN PUBLIC KEY-----", "");
            pubkey = pubkey.Replace("-----END PUBLIC KEY-----", "");
            pubkey = pubkey.Trim();

            RSAParameters RSAKeyInfo = Crypto.Helpers.Crypto.CreateRSAParameters(pubkey);

            string encBase64 = "";
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(RSAKeyInfo);

                var bytes = Encoding.UTF8.GetBytes(encpass);
                // The second argument true selects OAEP padding.
                encBase64 = Convert.ToBase64String(rsa.Encrypt(bytes, true));                

            }

            jTrans = JObject.Parse("{\"passwordHash\":\"\"}");
            jTrans["passwordHash"] = encBase64;
           
            
            payload = jTrans.ToString(Newtonsoft.Json.Formatting.None);

            // The request is built as a PUT and sent through DoPOST. Because the signature uses
            // req.Method, PUT is what gets signed.
            req = CreateJsonPUT($"{ORIGIN}/web-api/authentication/session/{_sessionId}");
            responseString = DoPOST(req, payload);

            jTrans = JObject.Parse(responseString);
            if (jTrans["error"] != null)
                ThrowException(responseString);

            ThrowException("STOP");
        }

        private void GetContextList()
        {
            _contextList.Clear();
        }
        protected override void ChangeUserProfile()
        {
            if (string.IsNullOrEmpty(this.UserContext))
            {
                return;
            }
        }
        protected override void PerformLogoutImplementation()
        {
            // The URL has no /web-api/, so neither the app headers nor a signature are added, and
            // the empty body is never parsed as JSON.
            HttpWebRequest req = CreateJsonPOST($"{ORIGIN}");
            DoPOST(req, "");
        }
    }
}
