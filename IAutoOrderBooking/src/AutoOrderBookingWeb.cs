/*
 * Base class for adapters that talk to an external booking system's HTTP API; it stores
 * credentials and connection settings and leaves the system-specific work (testing the connection,
 * fetching orders, sessions, headers, response parsing) to overridable hooks. The request helpers
 * share one path: DoGET, DoPOST and DoPUT build a request through CreateRequest, which applies
 * SetCustomHeaders, and then DoRequest waits the configured latency, sends any UTF-8 body and
 * returns the response text through ParseResponseBody. A failed call has its server response read
 * and handed to HandleWebException, which by default throws. SetConnecivity should run first,
 * since ConnectivitySet and every URL depend on it.
 */
using IAutoOrderBooking.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace IAutoOrderBooking
{
    public class AutoOrderBookingWeb : AutoOrderBooking, IAutoOrderBookingWeb
    {
        protected string _login = "";
        protected string _password = "";
        protected int LOGGER_ORDERS_GET_SET = 25;
        protected string _APIUrl = "";
        protected string _APIID = "";
        protected string _APIKey = "";
        protected string _APIEmployeeID = "";
        protected string _APIVersion = "";
        /// <summary>
        /// Delay in milliseconds slept before every request; zero or negative disables it.
        /// </summary>
        protected int _APILatency = 1000;

        public void SetAuth(string login, string password)
        {
            _login = login;
            _password = password;
        }
        public bool ConnectivitySet
        {
            get
            {
                // Only the URL is checked, so the ID, key and employee fields may still be empty
                // when this is true.
                return !String.IsNullOrEmpty(_APIUrl);
            }
        }
        public virtual void SetConnecivity(string APIUrl, string APIID, string APIKey, string APIEmployeeID, string APIVersion = "", int APILatency = 1000)
        {
            // Nulls become empty strings so later TrimEnd calls and concatenations never meet a
            // null.
            _APIUrl = APIUrl ?? "";
            _APIID = APIID ?? "";
            _APIKey = APIKey ?? "";
            _APIEmployeeID = APIEmployeeID ?? "";
            _APIVersion = APIVersion ?? "";
            _APILatency = APILatency;
        }

        #region Komunikacja z API

        protected string _sessionId = "";
        protected List<Section> _orderStatuses = new List<Section>();
        protected Random _r = new Random();

        /// <summary>
        /// Testuje połączenie z API systemu zewnętrznego.
        /// </summary>
        public virtual bool TestConnectivity()
        {
            return false;
        }

        /// <summary>
        /// Pobiera zamówienia/faktury do rozliczenia.
        /// </summary>
        public virtual List<Order> GetOrders()
        {
            return new List<Order>();
        }

        /// <summary>
        /// Pobiera statusy (sekcje) zamówień.
        /// </summary>
        public virtual List<Section> GetOrderStates()
        {
            // Returns the shared list itself, so callers changing it change what later calls see.
            return _orderStatuses;
        }

        protected virtual void StartSession()
        {
        }

        protected virtual void CloseSession()
        {
        }

        protected string TrimAPIUrl()
        {
            // Removes every trailing slash, so a URL ending in "//" loses both and a path starting
            // with "/" can be appended without doubling it.
            return _APIUrl.TrimEnd('/');
        }

        protected string UrlEncode(string s)
        {
            // A null argument encodes as an empty string; spaces come out as "+".
            return WebUtility.UrlEncode(s ?? "");
        }

        /// <summary>
        /// Odstęp między kolejnymi wywołaniami API.
        /// </summary>
        protected virtual void DoRequestLatency()
        {
            // Blocks the calling thread, one second by default, before each request, failed ones
            // included.
            if (_APILatency > 0) System.Threading.Thread.Sleep(_APILatency);
        }

        protected virtual void SetCustomHeaders(HttpWebRequest req)
        {
        }

        protected virtual void AddBasicAuthorization(HttpWebRequest req)
        {
            // For login "a" and password "b" the text "a:b" is Base64 encoded, giving "Basic
            // YTpi".
            req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_login + ":" + _password));
        }

        protected virtual void AddBearerAuthorization(HttpWebRequest req)
        {
            req.Headers[HttpRequestHeader.Authorization] = "Bearer " + _APIKey;
        }

        // The method of the request being created, so that a plug-in's CreateRequest can set its headers for it.
        private string _requestMethod = "GET";

        protected virtual HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // This is "GET" unless DoSend has temporarily set another method.
            req.Method = _requestMethod;
            SetCustomHeaders(req);
            return req;
        }

        protected virtual HttpWebRequest CreateRequest(string url, string payload)
        {
            // The payload is ignored here; overrides receive it alongside the URL.
            return CreateRequest(url);
        }

        protected virtual string ParseResponseBody(string responseBody)
        {
            return responseBody;
        }

        protected virtual string TranslateWebExceptionResponse(string resDetails)
        {
            return resDetails;
        }

        /// <summary>
        /// Zgłasza błąd wywołania API wraz z treścią odpowiedzi serwera.
        /// </summary>
        protected virtual void HandleWebException(WebException ex, HttpWebRequest req, string resDetails)
        {
            // The original WebException stays as the inner exception; the message names the
            // method, URI and the translated server response.
            throw new Exception(BookingSystem + ": błąd wywołania API (" + req.Method + " " + req.RequestUri + "): " + ex.Message + Environment.NewLine + TranslateWebExceptionResponse(resDetails), ex);
        }

        protected string DoGET(string url)
        {
            return DoGET(url, null);
        }

        protected string DoGET(string url, string payload)
        {
            string movedTo;
            return DoGET(url, payload, out movedTo);
        }

        /// <summary>
        /// Wysyła żądanie GET; movedTo zwraca adres, pod który serwer przekierował żądanie.
        /// </summary>
        protected virtual string DoGET(string url, string payload, out string movedTo)
        {
            HttpWebRequest req = CreateRequest(url, payload);
            // Forced to GET whatever CreateRequest set, and no body is passed on, so a payload
            // never reaches the wire.
            req.Method = "GET";
            string responseHeader = "";
            string result = DoRequest(req, null, ref responseHeader);
            // Address differs from RequestUri only after a redirect has been followed; otherwise
            // movedTo is empty.
            movedTo = req.HaveResponse && req.Address != req.RequestUri ? req.Address.ToString() : "";
            return result;
        }

        protected string DoPOST(string url, string data)
        {
            return DoSend("POST", url, data);
        }

        protected string DoPUT(string url, string data)
        {
            return DoSend("PUT", url, data);
        }

        /// <summary>
        /// Wysyła metodą POST żądanie przygotowane przez wtyczkę (własne nagłówki, adres).
        /// </summary>
        protected string DoPOST(HttpWebRequest req, string data)
        {
            req.Method = "POST";
            string responseHeader = "";
            // A null body becomes an empty one, so a zero-length content is still written.
            return DoRequest(req, data ?? "", ref responseHeader);
        }

        private string DoSend(string method, string url, string data)
        {
            // Lets CreateRequest overrides see the pending method; the finally block restores
            // "GET" even if creation throws, so later GET requests are not built with a stale
            // method.
            _requestMethod = method;
            HttpWebRequest req;
            try { req = CreateRequest(url, data); }
            finally { _requestMethod = "GET"; }
            // Set again in case an override changed the method on the returned request.
            req.Method = method;
            string responseHeader = "";
            return DoRequest(req, data ?? "", ref responseHeader);
        }

        /// <summary>
        /// Wykonuje przygotowane żądanie (z treścią, jeśli podana) i zwraca treść odpowiedzi.
        /// </summary>
        protected string DoRequest(HttpWebRequest req, string body, ref string responseHeader)
        {
            DoRequestLatency();
            try
            {
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    // ContentLength counts bytes, not characters: "ą" adds two, and it must be set
                    // before the request stream is opened.
                    req.ContentLength = bytes.Length;
                    using (Stream rs = req.GetRequestStream())
                    {
                        rs.Write(bytes, 0, bytes.Length);
                    }
                }
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    // The caller gets the raw response headers; the shown helpers discard them.
                    responseHeader = res.Headers.ToString();
                    return ParseResponseBody(sr.ReadToEnd());
                }
            }
            catch (WebException ex)
            {
                string resDetails = "";
                // Failures such as timeouts carry no response, so the details stay empty.
                if (ex.Response != null)
                {
                    using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        resDetails = sr.ReadToEnd();
                    }
                }
                HandleWebException(ex, req, resDetails);
            }
            // Reached only when an overridden HandleWebException returns instead of throwing; the
            // call then yields an empty string.
            return "";
        }

        #endregion
    }
}
