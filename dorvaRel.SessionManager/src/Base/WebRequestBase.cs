using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace dorvaRel.SessionManager.Base
{
    /// <summary>
    /// Żądania HTTP menedżerów sesji: tworzenie żądań (HTML, JSON, XMLHttpRequest), wysyłanie z ciasteczkami sesji
    /// (bez automatycznych przekierowań: adres z nagłówka Location wraca przez parametr out), kodowanie tekstu i opóźnienia.
    /// </summary>
    public class WebRequestBase
    {
        #region Pola

        protected const string DEFAULT_USER_AGENT = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36";

        /// <summary>
        /// Ciasteczka sesji, dołączane do każdego żądania i uzupełniane z każdej odpowiedzi.
        /// </summary>
        protected CookieCollection _cc = new CookieCollection();
        /// <summary>
        /// Parametr startowy -ForceUseTLS_1_2_Only: żądania tylko po TLS 1.2.
        /// </summary>
        public static bool ForceUseTLS_1_2_Only { get; set; }
        /// <summary>
        /// Adres żądania właśnie wysyłanego.
        /// </summary>
        protected internal string _currentUri = "";
        /// <summary>
        /// Adres ostatnio wysłanego żądania.
        /// </summary>
        protected string _lastUri = "";
        /// <summary>
        /// Strona, z której "przychodzi" następne żądanie (nagłówek Referer); ustawiana na adres ostatniej odpowiedzi.
        /// </summary>
        protected string _refererUri = "";
        /// <summary>
        /// Treść ostatnio wysłanego żądania POST.
        /// </summary>
        protected string _lastPayload = "";
        /// <summary>
        /// Nagłówki ostatniej odpowiedzi (także odpowiedzi z błędem).
        /// </summary>
        protected WebHeaderCollection _lastResponseHeaders = new WebHeaderCollection();
        protected Random _randomGen = new Random();

        public Encoding RequestEncoding { get; set; } = Encoding.UTF8;
        public Encoding ResponseEncoding { get; set; } = Encoding.UTF8;

        #endregion

        #region Metody wirtualne

        /// <summary>
        /// Opóźnienie przed każdym żądaniem; domyślnie brak.
        /// </summary>
        protected virtual void DoRequestLatency()
        {
        }

        protected virtual void SetCustomHeaders(HttpWebRequest req)
        {
        }

        protected virtual void SetCustomGETHeaders(HttpWebRequest req)
        {
        }

        protected virtual void SetCustomPOSTHeaders(HttpWebRequest req, ref string payload)
        {
        }

        #endregion

        #region Tworzenie żądań

        protected string GetUserAgent()
        {
            return string.IsNullOrEmpty(SessionManagerConfigurationService.UserAgentForWebBrowser) ? DEFAULT_USER_AGENT : SessionManagerConfigurationService.UserAgentForWebBrowser;
        }

        private HttpWebRequest CreateRequest(string url, string method, string accept, string contentType)
        {
            if (ForceUseTLS_1_2_Only) ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.AllowAutoRedirect = false;
            req.KeepAlive = true;
            req.UserAgent = GetUserAgent();
            req.Accept = accept;
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (contentType != null)
            {
                req.ContentType = contentType;
            }
            if (!string.IsNullOrEmpty(_refererUri))
            {
                req.Referer = _refererUri;
            }
            req.CookieContainer = new CookieContainer();
            lock (_cc)
            {
                foreach (Cookie c in _cc)
                {
                    try { req.CookieContainer.Add(c); } catch (CookieException) { }
                }
            }
            SetCustomHeaders(req);
            if (method == "GET" || method == "HEAD")
            {
                SetCustomGETHeaders(req);
            }
            return req;
        }

        protected HttpWebRequest CreateGET(string url)
        {
            return CreateRequest(url, "GET", "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8", null);
        }

        protected HttpWebRequest CreatePOST(string url)
        {
            return CreateRequest(url, "POST", "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8", "application/x-www-form-urlencoded");
        }

        protected HttpWebRequest CreateJsonGET(string url)
        {
            return CreateRequest(url, "GET", "application/json, text/plain, */*", null);
        }

        protected HttpWebRequest CreateJsonHEAD(string url)
        {
            return CreateRequest(url, "HEAD", "application/json, text/plain, */*", null);
        }

        protected HttpWebRequest CreateJsonPOST(string url)
        {
            return CreateRequest(url, "POST", "application/json, text/plain, */*", "application/json; charset=utf-8");
        }

        protected HttpWebRequest CreateJsonPUT(string url)
        {
            return CreateRequest(url, "PUT", "application/json, text/plain, */*", "application/json; charset=utf-8");
        }

        /// <summary>
        /// Oznacza żądanie jako XMLHttpRequest; referer (i przy addOrigin nagłówek Origin z jego domeny) gdy podany.
        /// </summary>
        protected void CreateXMLHttpRequest(HttpWebRequest req, string referer = "", bool addOrigin = true)
        {
            req.Headers["X-Requested-With"] = "XMLHttpRequest";
            if (!string.IsNullOrEmpty(referer))
            {
                req.Referer = referer;
                if (addOrigin)
                {
                    req.Headers["Origin"] = new Uri(referer).GetLeftPart(UriPartial.Authority);
                }
            }
        }

        protected void AddBearerAuthorization(HttpWebRequest req, string token)
        {
            req.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
        }

        protected void AddBasicAuthorization(HttpWebRequest req, string login, string password)
        {
            req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
        }

        #endregion

        #region Wysyłanie żądań

        private string Send(HttpWebRequest req, string payload, Encoding requestEncoding, Encoding responseEncoding, int timeout, out string responseUri, out HttpStatusCode statusCode)
        {
            DoRequestLatency();
            _currentUri = req.RequestUri.AbsoluteUri;
            _lastUri = _currentUri;
            if (timeout > 0)
            {
                req.Timeout = timeout;
            }
            if (payload != null)
            {
                SetCustomPOSTHeaders(req, ref payload);
                _lastPayload = payload;
                byte[] data = (requestEncoding ?? RequestEncoding).GetBytes(payload);
                req.ContentLength = data.Length;
                using (Stream rs = req.GetRequestStream())
                {
                    rs.Write(data, 0, data.Length);
                }
            }
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                statusCode = resp.StatusCode;
                responseUri = resp.Headers[HttpResponseHeader.Location] ?? "";
                _refererUri = resp.ResponseUri.AbsoluteUri;
                return ReadResponse(resp, responseEncoding);
            }
        }

        private string ReadResponse(HttpWebResponse resp, Encoding responseEncoding)
        {
            _lastResponseHeaders = resp.Headers;
            StoreCookies(resp.Cookies);
            using (Stream s = resp.GetResponseStream())
            using (StreamReader sr = new StreamReader(s, responseEncoding ?? ResponseEncoding))
            {
                return sr.ReadToEnd();
            }
        }

        protected string DoGET(string url)
        {
            return DoGET(CreateGET(url));
        }

        protected string DoGET(string url, out string responseUri)
        {
            return DoGET(CreateGET(url), out responseUri);
        }

        protected string DoGET(HttpWebRequest req)
        {
            return DoGET(req, out string responseUri);
        }

        protected string DoGET(HttpWebRequest req, out string responseUri)
        {
            return DoGET(req, out responseUri, ResponseEncoding);
        }

        protected string DoGET(HttpWebRequest req, out string responseUri, Encoding responseEncoding)
        {
            return DoGET(req, out responseUri, responseEncoding, 0, out HttpStatusCode statusCode);
        }

        protected string DoGET(HttpWebRequest req, out string responseUri, Encoding responseEncoding, int timeout, out HttpStatusCode statusCode)
        {
            return Send(req, null, null, responseEncoding, timeout, out responseUri, out statusCode);
        }

        protected string DoPOST(string url, string payload)
        {
            return DoPOST(CreatePOST(url), payload);
        }

        protected string DoPOST(string url, string payload, out string responseUri)
        {
            return DoPOST(CreatePOST(url), payload, out responseUri);
        }

        protected string DoPOST(HttpWebRequest req, string payload)
        {
            return DoPOST(req, payload, out string responseUri);
        }

        protected string DoPOST(HttpWebRequest req, string payload, out string responseUri)
        {
            return DoPOST(req, payload, out responseUri, ResponseEncoding);
        }

        protected string DoPOST(HttpWebRequest req, string payload, out string responseUri, Encoding responseEncoding)
        {
            return DoPOST(req, payload, out responseUri, responseEncoding, RequestEncoding);
        }

        protected string DoPOST(HttpWebRequest req, string payload, out string responseUri, Encoding responseEncoding, Encoding requestEncoding)
        {
            return DoPOST(req, payload, out responseUri, responseEncoding, requestEncoding, 0, out HttpStatusCode statusCode);
        }

        protected string DoPOST(HttpWebRequest req, string payload, out string responseUri, Encoding responseEncoding, Encoding requestEncoding, int timeout, out HttpStatusCode statusCode)
        {
            return Send(req, payload ?? "", requestEncoding, responseEncoding, timeout, out responseUri, out statusCode);
        }

        /// <summary>
        /// Odczytuje odpowiedź dołączoną do błędu (nagłówki, ciasteczka, treść); kod HTTP przez statusCode (0 gdy serwer nie odpowiedział).
        /// </summary>
        protected string HandleWebException(WebException ex, bool logError, out HttpStatusCode statusCode)
        {
            statusCode = 0;
            string content = "";
            HttpWebResponse resp = ex.Response as HttpWebResponse;
            if (resp != null)
            {
                statusCode = resp.StatusCode;
                try
                {
                    content = ReadResponse(resp, ResponseEncoding);
                }
                catch (Exception)
                {
                }
            }
            if (logError)
            {
                Trace.WriteLine(string.Format("{0}: {1} ({2})\r\n{3}", _currentUri, ex.Message, (int)statusCode, content));
            }
            return content;
        }

        #endregion

        #region Żądania HttpClient

        private const string THROW_ON_ERROR = "ThrowExceptionOnWebException";

        protected HttpRequestMessage CreatePOST2(string url, bool throwExceptionOnWebException = false)
        {
            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Post, url);
            msg.Properties[THROW_ON_ERROR] = throwExceptionOnWebException;
            return msg;
        }

        protected void SetPOST2Content(HttpRequestMessage msg, string payload, string contentType)
        {
            msg.Content = new StringContent(payload ?? "", RequestEncoding, contentType);
        }

        protected string DoGET2(string url)
        {
            return DoGET2(url, out string request);
        }

        protected string DoGET2(string url, out string request)
        {
            return Send2(new HttpRequestMessage(HttpMethod.Get, url), out request, null);
        }

        protected string DoPOST2(string url, string payload, out string request)
        {
            return DoPOST2(CreatePOST2(url), payload, out request);
        }

        protected string DoPOST2(HttpRequestMessage msg, string payload)
        {
            return DoPOST2(msg, payload, out string request);
        }

        protected string DoPOST2(HttpRequestMessage msg, string payload, out string request, Encoding encoding = null)
        {
            if (msg.Content == null)
            {
                SetPOST2Content(msg, payload, "application/x-www-form-urlencoded");
            }
            _lastPayload = payload;
            return Send2(msg, out request, encoding);
        }

        /// <summary>
        /// Wysyła żądanie przez HttpClient (przekierowania są wykonywane); request zwraca metodę i adres żądania.
        /// </summary>
        private string Send2(HttpRequestMessage msg, out string request, Encoding encoding)
        {
            DoRequestLatency();
            _currentUri = msg.RequestUri.AbsoluteUri;
            _lastUri = _currentUri;
            request = msg.Method + " " + _currentUri;
            CookieContainer container = new CookieContainer();
            lock (_cc)
            {
                foreach (Cookie c in _cc)
                {
                    try { container.Add(c); } catch (CookieException) { }
                }
            }
            using (HttpClientHandler handler = new HttpClientHandler { CookieContainer = container, AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate })
            using (HttpClient client = new HttpClient(handler))
            {
                msg.Headers.UserAgent.ParseAdd(GetUserAgent());
                using (HttpResponseMessage resp = client.SendAsync(msg).Result)
                {
                    Uri finalUri = resp.RequestMessage?.RequestUri ?? msg.RequestUri;
                    StoreCookies(container.GetCookies(finalUri));
                    if (msg.Properties.TryGetValue(THROW_ON_ERROR, out object throwOnError) && (bool)throwOnError)
                    {
                        resp.EnsureSuccessStatusCode();
                    }
                    byte[] body = resp.Content.ReadAsByteArrayAsync().Result;
                    return (encoding ?? ResponseEncoding).GetString(body);
                }
            }
        }

        #endregion

        #region Ciasteczka

        private void StoreCookies(CookieCollection cookies)
        {
            lock (_cc)
            {
                foreach (Cookie c in cookies)
                {
                    if (c.Expired)
                    {
                        DeleteCookie(c.Name);
                    }
                    else
                    {
                        _cc.Add(c);
                    }
                }
            }
        }

        protected CookieCollection GetSessionCookies()
        {
            CookieCollection cc = new CookieCollection();
            lock (_cc)
            {
                cc.Add(_cc);
            }
            return cc;
        }

        protected void SetSessionCookies(CookieCollection cc)
        {
            CookieCollection ncc = new CookieCollection();
            ncc.Add(cc);
            lock (_cc)
            {
                _cc = ncc;
            }
        }

        /// <summary>
        /// Ciasteczka sesji, które przeglądarka wysłałaby pod podany adres.
        /// </summary>
        protected CookieCollection GetSessionCookiesFor(string uri)
        {
            CookieContainer container = new CookieContainer();
            lock (_cc)
            {
                foreach (Cookie c in _cc)
                {
                    try { container.Add(c); } catch (CookieException) { }
                }
            }
            return container.GetCookies(new Uri(uri));
        }

        protected void DeleteCookie(string name)
        {
            lock (_cc)
            {
                CookieCollection ncc = new CookieCollection();
                foreach (Cookie c in _cc)
                {
                    if (c.Name != name)
                    {
                        ncc.Add(c);
                    }
                }
                _cc = ncc;
            }
        }

        /// <summary>
        /// Wartość ciasteczka o podanej nazwie (z podanej domeny, gdy podana); "" gdy brak.
        /// </summary>
        protected string ReadCookieValue(string name, string domain = null)
        {
            lock (_cc)
            {
                foreach (Cookie c in _cc)
                {
                    if (c.Name == name && (string.IsNullOrEmpty(domain) || c.Domain.TrimStart('.') == domain.TrimStart('.')))
                    {
                        return c.Value;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Ciasteczka z tekstu "nazwa=wartość; nazwa2=wartość2" (tylko o podanych nazwach, gdy podane).
        /// </summary>
        protected CookieCollection ParseCookieString(string cookieString, string path, string domain, string[] names)
        {
            CookieCollection cc = new CookieCollection();
            foreach (string part in (cookieString ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = part.Split(new[] { '=' }, 2);
                string name = kv[0].Trim();
                if (name.Length == 0 || (names != null && names.Length > 0 && !names.Contains(name)))
                {
                    continue;
                }
                cc.Add(new Cookie(name, kv.Length > 1 ? kv[1].Trim() : "", path, domain));
            }
            return cc;
        }

        #endregion

        #region Kodowanie tekstu

        /// <summary>
        /// Kodowanie URL z wielkimi cyframi szesnastkowymi (jak przeglądarka), w kodowaniu żądań lub podanym.
        /// </summary>
        protected string UrlEncodeExt(string s)
        {
            return UrlEncodeExt(s, RequestEncoding);
        }

        protected string UrlEncodeExt(string s, Encoding encoding)
        {
            return Regex.Replace(HttpUtility.UrlEncode(s ?? "", encoding), "%[0-9a-f]{2}", m => m.Value.ToUpperInvariant());
        }

        protected string UrlDecodeExt(string s)
        {
            return HttpUtility.UrlDecode(s ?? "", RequestEncoding);
        }

        protected string HtmlDecodeExt(string s)
        {
            return HttpUtility.HtmlDecode(s ?? "");
        }

        protected string HtmlEncodeExt(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }

        /// <summary>
        /// Wartość ukrytego pola __RequestVerificationToken formularza strony; "" gdy brak.
        /// </summary>
        protected string GetRequestVerificationToken(string html)
        {
            Match m = Regex.Match(html ?? "", "<input[^>]*name=\"__RequestVerificationToken\"[^>]*value=\"(?<token>[^\"]*)\"", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                m = Regex.Match(html ?? "", "<input[^>]*value=\"(?<token>[^\"]*)\"[^>]*name=\"__RequestVerificationToken\"", RegexOptions.IgnoreCase);
            }
            return m.Success ? m.Groups["token"].Value : "";
        }

        #endregion

        #region Opóźnienia

        protected void SlowDown(int milliseconds = 1000)
        {
            Thread.Sleep(milliseconds);
        }

        protected void SlowDownRandom(int minMilliseconds, int maxMilliseconds)
        {
            Thread.Sleep(_randomGen.Next(minMilliseconds, maxMilliseconds + 1));
        }

        #endregion
    }
}
