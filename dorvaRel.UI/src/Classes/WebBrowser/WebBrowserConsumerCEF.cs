/*
 * Adapts a CefSharp WinForms ChromiumWebBrowser to the browser-consumer interface. It sets up CEF
 * once per process and waits for the control to report that its browser is initialized. Only then
 * does it attach its load, message and request handlers and, if asked, delete cookies. Navigation
 * and DOM helpers run as evaluated JavaScript, and the navigation methods first wait for
 * readiness. CustomRequestHandler returns one shared CustomResourceRequestHandler, which reports
 * requests so subscribers can rewrite them and keeps response bodies by request identifier until
 * loading completes. Cookie matches, found through the cookie manager and through raw Set-Cookie
 * headers, are posted to the parent control's UI thread with BeginInvoke.
 */
using CefSharp;
using CefSharp.Handler;
using CefSharp.ResponseFilter;
using CefSharp.WinForms;
using dorvaRel.Configuration;
using dorvaRel.UI.Classes.WebBrowser;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dorvaRel.Classes.WebBrowser
{
    /// <summary>
    /// Public operations wait on _cefReady, which only the browser-initialized event sets, so
    /// nothing here is usable before the control has created its browser.
    /// </summary>
    public class WebBrowserConsumerCEF : WebBrowserConsumerBase, IWebBrowserConsumer
    {
        /// <summary>
        /// Set once by Initialized and never cleared here; EnsureCEFReady polls it.
        /// </summary>
        protected bool _cefReady;
        protected ChromiumWebBrowser _cef;

        /// <summary>
        /// Only the initialization event is subscribed here; frame, message and request handlers
        /// are attached later, once the browser exists.
        /// </summary>
        public WebBrowserConsumerCEF(ChromiumWebBrowser cef, bool clearCookies = true)
        {
            _cef = cef;
            _clearCookies = clearCookies;
            _cef.IsBrowserInitializedChanged += _cef_IsBrowserInitializedChanged;
        }

        /// <summary>
        /// Contains no await, so it runs to completion on the calling thread; failures surface as
        /// the wrapped Exception below.
        /// </summary>
        public async void InitializeAsync()
        {
            // Gives the control a fresh RequestContext only when none has been assigned.
            if (_cef.RequestContext == null)
            {
                _cef.RequestContext = new RequestContext();
            }

            CefSettings settings = null;

            try
            {
                // CEF

                settings = new CefSettings();
                settings.AcceptLanguageList = "pl";
                settings.Locale = "pl-PL";

                // Cache files go to a "CEF" subfolder of the user's local app-data path, and the
                // same base path is passed as user-data-dir in both spellings of the switch.
                string userDataPath = AppConfiguration.Instance.GetUserLocalAppDataPath();
                string cefCache = Path.Combine(userDataPath, "CEF");
                settings.RootCachePath = cefCache;
                settings.CefCommandLineArgs.Add("user-data-dir", userDataPath);
                settings.CefCommandLineArgs.Add("--user-data-dir", userDataPath);

                // Lets pages on localhost load despite certificate errors, again passed with and
                // without leading dashes.
                settings.CefCommandLineArgs.Add("allow-insecure-localhost", "true");
                settings.CefCommandLineArgs.Add("--allow-insecure-localhost", "true");

                settings.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.1 (KHTML, like Gecko) Chrome/130.0.6723.86 Safari/535.1";

                // Cef.Initialize is process-wide, so when CEF is already running these settings
                // are skipped and the earlier ones stay in effect.
                if (!Cef.IsInitialized) Cef.Initialize(settings);

            }
            catch (Exception ex)
            {
                // The new exception keeps the original message, stack trace and inner exception
                // only as text in its message, not as its InnerException.
                throw new Exception("Błąd inicjacji komponentu CEF.\r\n" + ex.Message
                    + ".\r\nŹródło:" + ex.StackTrace + "\r\n\r\nInnerException:\r\n"
                    + (ex.InnerException != null ? ex.InnerException.Message + "\r\n" + ex.InnerException.StackTrace : ""));
            }
        }

        /// <summary>
        /// The _cefReady guard means handlers are attached once, even if this event fires again.
        /// </summary>
        private void _cef_IsBrowserInitializedChanged(object sender, EventArgs e)
        {
            if (!_cefReady)
                Initialized();
        }

        /// <summary>
        /// _cefReady must be set before DeleteCookies, which awaits EnsureCEFReady; otherwise that
        /// wait would poll for its full 10 seconds and then throw TimeoutException.
        /// </summary>
        private void Initialized()
        {
            _cefReady = true;

            AttachEventHandlers();

            if (_clearCookies)
                DeleteCookies();
        }

        /// <summary>
        /// Runs once per consumer because of the _cefReady guard, so handlers are not doubled.
        /// </summary>
        private void AttachEventHandlers()
        {
            _cef.FrameLoadEnd += _cef_FrameLoadEnd;
            _cef.JavascriptMessageReceived += _cef_JavascriptMessageReceived;

            // The resource-handler events are subscribed before RequestHandler is assigned, so no
            // request reaches the handler without listeners.
            CustomRequestHandler customRequestHandler = new CustomRequestHandler(this);
            customRequestHandler.CustomResourceRequestHandler.WebResourceRequestedEvent += cef_WebResourceRequestedEvent;
            customRequestHandler.CustomResourceRequestHandler.WebResourceResponseReceivedEvent += cef_WebResourceResponseReceivedEvent;
            _cef.RequestHandler = customRequestHandler;
        }

        /// <summary>
        /// FrameLoadEnd fires for every frame, but only the main frame gets the interceptors and
        /// the DOMContentLoaded event. The base interceptor scripts call
        /// window.chrome.webview.postMessage, so that name is swapped for CefSharp.PostMessage to
        /// route their messages to _cef_JavascriptMessageReceived.
        /// </summary>
        private void _cef_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                InstallScript(AJAX_Interceptors.Replace("window.chrome.webview.postMessage", "CefSharp.PostMessage"));
                InstallScript(FETCH_Interceptors.Replace("window.chrome.webview.postMessage", "CefSharp.PostMessage"));

                if (_cef.IsHandleCreated)
                    OnDOMContentLoadedEvent(new DOMContentLoadedEA() { URI = e.Url });
            }
        }

        #region Cef metody interfejsu

        /// <summary>
        /// Polls _cefReady on the thread pool and races that loop against a timeout delay. With
        /// (1000, 10000) the flag is checked about once a second, and TimeoutException is thrown if
        /// the 10-second delay finishes first.
        /// </summary>
        private async Task EnsureCEFReady(int frequency, int timeout)
        {
            Task task = Task.Run(async () =>
            {
                while (!_cefReady)
                    await Task.Delay(frequency);
            });

            if (task != await Task.WhenAny(task, Task.Delay(timeout)))
                throw new TimeoutException();
        }

        /// <summary>
        /// Same guard as the navigation methods. DeleteCookies with no URL or name removes all
        /// cookies held by the cookie manager.
        /// </summary>
        public async void DeleteCookies()
        {
            await EnsureCEFReady(1000, 10000);
            if (!_cef.IsBrowserInitialized)
                throw (new Exception("IsBrowserInitialized not ready!"));

            _cef.GetCookieManager().DeleteCookies();
        }

        public async void NavigateTo(string uri)
        {
            await EnsureCEFReady(1000, 10000);
            if (!_cef.IsBrowserInitialized)
                throw (new Exception("IsBrowserInitialized not ready!"));

            _cef.LoadUrl(uri);
        }

        /// <summary>
        /// The frame argument does not affect loading; the URI goes to the main browser exactly as
        /// in NavigateTo(uri).
        /// </summary>
        public async void NavigateTo(string uri, string frame)
        {
            await EnsureCEFReady(1000, 10000);
            if (!_cef.IsBrowserInitialized)
                throw (new Exception("IsBrowserInitialized not ready!"));

            // na razie nie podzielono na ramki więc uri z navigate jest takie samo

            _cef.LoadUrl(uri);
        }

        /// <summary>
        /// Loads markup through LoadHtml with an empty URL; NavigateToString2 delivers the same
        /// content as a data URI instead.
        /// </summary>
        public async void NavigateToString(string htmlContent)
        {
            await EnsureCEFReady(1000, 10000);
            if (!_cef.IsBrowserInitialized)
                throw (new Exception("IsBrowserInitialized not ready!"));

            _cef.LoadHtml(htmlContent, "");
        }

        /// <summary>
        /// The HTML is UTF-8 encoded and then base64 encoded, so "&lt;p&gt;a&lt;/p&gt;" is loaded
        /// as data:text/html;charset=utf-8;base64,PHA+YTwvcD4=.
        /// </summary>
        public async void NavigateToString2(string htmlContent)
        {
            await EnsureCEFReady(1000, 10000);
            if (!_cef.IsBrowserInitialized)
                throw (new Exception("IsBrowserInitialized not ready!"));

            var base64Html = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(htmlContent));
            _cef.Load("data:text/html;charset=utf-8;base64," + base64Html);
        }

        /// <summary>
        /// ExecuteScriptAsyncWhenPageLoaded queues the script until the page has loaded; nothing is
        /// awaited or returned.
        /// </summary>
        private async void InstallScript(string script)
        {
            _cef.ExecuteScriptAsyncWhenPageLoaded(script);
        }

        /// <summary>
        /// Only string results come back as they are; numbers, objects, undefined or a failed
        /// script all yield "". No readiness wait is done here.
        /// </summary>
        public async Task<string> ExecuteScript(string script)
        {
            var r = await _cef.EvaluateScriptAsync(script);
            return (r.Result as string) ?? "";
        }

        /// <summary>
        /// remove() returns undefined, so success gives ""; a missing element makes the script
        /// fail, Result is null, and "" is returned too.
        /// </summary>
        public async Task<string> DeleteElementById(string id)
        {
            var r = await _cef.EvaluateScriptAsync("document.getElementById('" + id + "').remove();");
            return r.Result?.ToString() ?? "";
        }

        /// <summary>
        /// The hidden input is appended to the element with id parentId, or to the first form when
        /// parentId is empty. The function returns undefined, so the result is normally "".
        /// </summary>
        public async Task<string> CreateInputHidden(string parentId, string id, string name, string value, string attributes)
        {
            var r = await _cef.EvaluateScriptAsync(@"
(function () {
var input = document.createElement('input');
input.setAttribute('type', 'hidden');
input.setAttribute('id', '" + id + @"');
input.setAttribute('name', '" + name + @"');
input.value = '" + value + @"';

var parent = document.forms[0];
if ('" + parentId + @"' != '')
    parent = document.getElementById('" + parentId + @"');
parent.appendChild(input);
})();
");
            return r.Result?.ToString() ?? "";
        }

        /// <summary>
        /// Returns the element's value property as text.
        /// </summary>
        public async Task<string> GetElementValueById(string id)
        {
            var r = await _cef.EvaluateScriptAsync("document.getElementById('" + id + "').value;");
            return r.Result.ToString();
        }

        /// <summary>
        /// getAttribute yields null for an absent attribute, which becomes "".
        /// </summary>
        public async Task<string> GetElementAttributeById(string id, string name)
        {
            var r = await _cef.EvaluateScriptAsync("document.getElementById('" + id + "').getAttribute('" + name + "');");
            return r.Result?.ToString() ?? "";
        }

        /// <summary>
        /// A JavaScript assignment evaluates to the assigned value, so setting 'x' returns "x".
        /// </summary>
        public async Task<string> SetElementValueById(string id, string value)
        {
            var r = await _cef.EvaluateScriptAsync("document.getElementById('" + id + "').value = '" + value + "';");
            return r.Result.ToString();
        }

        /// <summary>
        /// setAttribute returns undefined, so a successful call returns "".
        /// </summary>
        public async Task<string> SetElementAttributeById(string id, string name, string value)
        {
            var r = await _cef.EvaluateScriptAsync("document.getElementById('" + id + "').setAttribute('" + name + "','" + value + "');");
            return r.Result?.ToString() ?? "";
        }

        /// <summary>
        /// Returns only document.body's markup; a failed evaluation or any exception leaves the
        /// result as "".
        /// </summary>
        public async Task<string> GetOuterHTML()
        {
            string outerHTML = "";
            try
            {
                var r = await _cef.EvaluateScriptAsync("document.body.outerHTML;");
                if (r.Success)
                    outerHTML = r.Result.ToString();
            }
            catch (Exception ex)
            {
            }

            return outerHTML;
        }

        #endregion

        /// <summary>
        /// Messages posted through CefSharp.PostMessage arrive off the UI thread. They are
        /// serialized to JSON, so a posted {a:1} becomes {"a":1}, and raised on the parent
        /// control's thread through BeginInvoke.
        /// </summary>
        private void _cef_JavascriptMessageReceived(object sender, JavascriptMessageReceivedEventArgs e)
        {
            dynamic msg = e.Message;
            dynamic jsonResult = Newtonsoft.Json.JsonConvert.SerializeObject(msg);

            if (_cef.IsHandleCreated)
                _cef.Parent.BeginInvoke(new WebMessageReceivedEH(OnWebMessageReceivedEvent), new object[] { sender, new WebMessageReceivedEA() { Message = jsonResult } });
        }

        #region Przechwytywanie zdarzeń sieciowych.

        /// <summary>
        /// The same event-args object is passed on unchanged, so changes a subscriber makes to URI,
        /// Body, Headers, Modified or OverrideHeaders are read by OnBeforeResourceLoad after this
        /// returns.
        /// </summary>
        private void cef_WebResourceRequestedEvent(object sender, WebResourceRequestedEA e)
        {
            if (_cef.IsHandleCreated)
                OnWebResourceRequestedEvent(e);
        }

        /// <summary>
        /// Only URI and Body are copied into the forwarded event args; cookie tracking then reads
        /// the cookie store for that URI.
        /// </summary>
        private void cef_WebResourceResponseReceivedEvent(object sender, WebResourceResponseReceivedEA e)
        {
            if (_cef.IsHandleCreated)
                OnWebResourceResponseReceivedEvent(new WebResourceResponseReceivedEA() { URI = e.URI, Body = e.Body });

            // rejestrowanie zdarzenia CookieReceived nie działa CEF - dlatego używamy wyniku z asynchronicznego zdarzenia
            if (CookieTracking)
                CookieTrackAndNotify(e.URI);
        }

        private async void CookieTrackAndNotify(string uri)
        {
            if ((_cookieURLFilterList.Count == 0)
                ||
                 _cookieURLFilterList.Any(a => uri.ToLower().StartsWith(a))
               )
            {
                ICookieManager cookieManager = null;

                if (!_cef.IsDisposed)
                    cookieManager = _cef.GetCookieManager();

                if (cookieManager != null)
                {
                    // The second argument includes HttpOnly cookies in the returned list.
                    List<Cookie> cookies = await cookieManager.VisitUrlCookiesAsync(uri, true);

                    for (int i = 0; i < cookies.Count; i++)
                    {
                        var cookie = cookies[i];

                        // A cookie matches through the base partial-name check, or when a name
                        // filter entry contains the lowercased cookie name. For example, the entry
                        // "sessionid" matches a cookie named "Session".
                        if (IsPartialCookieNameFound(cookie.Name.ToLower()) || (_cookieNameFilterList.Where(w => w.Contains(cookie.Name.ToLower())).Any()))
                        {
                            //Allow control to process messages and prepare for synchronous call by calling asynchronous event with Invoke helper
                            if (_cef.IsHandleCreated)
                            {
                                _cef.Parent.BeginInvoke(new SetCookieEH(OnSetCookieEvent), new object[] { this, new SetCookieEA() { Name = cookie.Name, Value = cookie.Value, Url = uri } });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called by the resource handler for responses and redirects, using raw headers instead of
        /// the cookie store. Any header whose name contains "set-cookie" in any case is examined,
        /// with the same URL filter as above.
        /// </summary>
        public void CookieTrackAndNotify(string uri, NameValueCollection headers)
        {
            if ((_cookieURLFilterList.Count == 0)
                ||
                 _cookieURLFilterList.Any(a => uri.ToLower().StartsWith(a))
               )
            {
                foreach (string headerName in headers.AllKeys)
                {
                    if (headerName.ToLower().Contains("set-cookie"))
                    {
                        // Each comma-separated piece is handled as one cookie. A piece without ';'
                        // is skipped, so "sid=abc" alone is not reported, while "sid=abc; Path=/"
                        // is.
                        foreach (string setCookie in headers[headerName].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (setCookie.Contains(";"))
                            {
                                string[] setCookieParts = setCookie.Split(';');
                                if (setCookieParts[0].Contains("="))
                                {
                                    // Splitting at the first '=' keeps later '=' signs in the
                                    // value, so "t=a=b; Path=/" gives the name "t" and the value
                                    // "a=b".
                                    string[] setCookieNameValueA = setCookieParts[0].Split(new char[] { '=' }, 2);

                                    if (IsPartialCookieNameFound(setCookieNameValueA[0].ToLower()) || (_cookieNameFilterList.Where(w => w.Contains(setCookieNameValueA[0].ToLower())).Any()))
                                    {
                                        if (_cef.IsHandleCreated)
                                        {
                                            _cef.Parent.BeginInvoke(new SetCookieEH(OnSetCookieEvent), new object[] { this, new SetCookieEA() { Name = setCookieNameValueA[0], Value = setCookieNameValueA[1], Url = uri } });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }

    #region Klasa do przechwycenia odpowiedzi z serwera

    /// <summary>
    /// Passes each chunk to the output stream and also appends it to an internal buffer that Data
    /// returns as a byte-array copy.
    /// </summary>
    public class MemoryStreamResponseFilter : IResponseFilter
    {
        private MemoryStream memoryStream = new MemoryStream();

        bool IResponseFilter.InitFilter()
        {
            return true;
        }

        //https://github.com/cefsharp/CefSharp/issues/1341
        FilterStatus IResponseFilter.Filter(Stream dataIn, out long dataInRead, Stream dataOut, out long dataOutWritten)
        {
            // A null input stream means no more data remains, so nothing is read or written.
            if (dataIn == null)
            {
                dataInRead = 0;
                dataOutWritten = 0;
                return FilterStatus.Done;
            }

            //Calculate the number of bytes available and the max we can read
            //For the output we can write the amount of data we've already read
            dataInRead = dataIn.Length;
            dataOutWritten = Math.Min(dataInRead, dataOut.Length);

            //Read and write the minimum of the 2 streams length
            dataIn.CopyTo(dataOut);

            //Reset the dataIn position to 0 as we're going to
            //copy the same stream, so need to rewind
            dataIn.Position = 0;

            // After the rewind, the same input bytes are appended to the capture buffer.
            dataIn.CopyTo(memoryStream);

            return FilterStatus.Done;
        }

        public byte[] Data
        {
            get { return memoryStream.ToArray(); }
        }

        void IDisposable.Dispose()
        {
            memoryStream.Dispose();
            memoryStream = null;
        }
    }

    /// <summary>
    /// One instance serves every request through CustomRequestHandler, so its events and response
    /// buffers are shared by all frames and requests.
    /// </summary>
    public class CustomResourceRequestHandler : ResourceRequestHandler
    {
        private WebBrowserConsumerCEF _webBrowserConsumer;

        public CustomResourceRequestHandler(WebBrowserConsumerCEF webBrowserConsumer)
        {
            _webBrowserConsumer = webBrowserConsumer;
        }

        public event WebBrowserConsumerBase.WebResourceRequestedEH WebResourceRequestedEvent;
        protected void OnWebResourceRequestedEvent(WebBrowserConsumerBase.WebResourceRequestedEA e)
        {
            if (WebResourceRequestedEvent != null)
                WebResourceRequestedEvent(this, e);
        }

        public event WebBrowserConsumerBase.WebResourceResponseReceivedEH WebResourceResponseReceivedEvent;
        protected void OnWebResourceResponseReceivedEvent(WebBrowserConsumerBase.WebResourceResponseReceivedEA e)
        {
            if (WebResourceResponseReceivedEvent != null)
                WebResourceResponseReceivedEvent(this, e);
        }

        /// <summary>
        /// Links the buffer created in GetResourceResponseFilter to OnResourceLoadComplete, keyed
        /// by request.Identifier. Entries are removed when loading completes, and Add throws
        /// ArgumentException if an identifier is already present.
        /// </summary>
        private Dictionary<ulong, MemoryStream> responseDictionary = new Dictionary<ulong, MemoryStream>();

        /// <summary>
        /// Every response, of any resource type, gets a StreamResponseFilter that passes data on
        /// while writing a copy into its own MemoryStream.
        /// </summary>
        protected override IResponseFilter GetResourceResponseFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            MemoryStream streamContent = new MemoryStream();
            StreamResponseFilter responseStream = new StreamResponseFilter(streamContent);
            responseDictionary.Add(request.Identifier, streamContent);

            return responseStream;
        }

        /// <summary>
        /// Only main-frame, sub-frame and XHR requests are reported; other resource types pass
        /// through untouched.
        /// </summary>
        protected override CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            if (request != null)
                if (request.ResourceType == ResourceType.MainFrame
                    || request.ResourceType == ResourceType.SubFrame
                    || request.ResourceType == ResourceType.Xhr
                  )
                {
                    string uri = request.Url;
                    string method = request.Method.ToUpper();
                    byte[] body = new byte[0];
                    List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                    try
                    {
                        // If reading headers fails partway, the list keeps the headers collected
                        // before the failure.
                        if (request.Headers != null)
                            foreach (string h in request.Headers.AllKeys)
                                headers.Add(new KeyValuePair<string, string>(h, request.Headers[h]));
                    }
                    catch
                    {
                        ; // TypeError: Failed to execute 'fetch' on 'Window': Request cannot be constructed from a URL that includes credentials
                    }

                    // Only the first post-data element is read, and only when it holds bytes;
                    // other element types leave the body as an empty array.
                    if (request.Method.ToUpper() == "POST" || request.Method.ToUpper() == "PUT")
                        if (request.PostData != null)
                            if (request.PostData.Elements.Count > 0)
                            {
                                var element = request.PostData.Elements[0];
                                if (element.Type == PostDataElementType.Bytes)
                                {
                                    if (element.Bytes != null)
                                        body = request.PostData.Elements[0].Bytes;
                                }
                            }

                    WebBrowserConsumerBase.WebResourceRequestedEA e = new WebBrowserConsumerBase.WebResourceRequestedEA() { URI = uri, Method = method, Body = body, Headers = headers };
                    OnWebResourceRequestedEvent(e);

                    // When Modified is set, both URL and body are taken from e, so a subscriber
                    // that changes only the URL must leave Body as received.
                    if (e.Modified)
                    {
                        request.Url = e.URI;
                        // utrata danych w PostData!
                        request.PostData.RemoveElements();
                        request.PostData.AddData(e.Body);
                    }

                    // Headers are added or replaced one by one; removing an entry from e.Headers
                    // does not remove it from the request.
                    if (e.OverrideHeaders)
                    {
                        foreach (var header in e.Headers)
                            request.SetHeaderByName(header.Key, header.Value, true);
                    }
                }

            // The base implementation lets the request continue.
            return base.OnBeforeResourceLoad(chromiumWebBrowser, browser, frame, request, callback);
        }

        /// <summary>
        /// Redirect responses are checked for Set-Cookie headers; request.Url here is still the URL
        /// before the redirect.
        /// </summary>
        protected override void OnResourceRedirect(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {
            if (_webBrowserConsumer.CookieTracking)
                _webBrowserConsumer.CookieTrackAndNotify(request.Url, response.Headers);

            base.OnResourceRedirect(chromiumWebBrowser, browser, frame, request, response, ref newUrl);
        }

        /// <summary>
        /// Runs for every resource type, not only frames and XHR, whenever cookie tracking is on.
        /// </summary>
        protected override bool OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            if (_webBrowserConsumer.CookieTracking)
                _webBrowserConsumer.CookieTrackAndNotify(request.Url, response.Headers);

            return base.OnResourceResponse(chromiumWebBrowser, browser, frame, request, response);
        }

        /// <summary>
        /// Every captured buffer is read, disposed and removed whatever the resource type, but the
        /// response event is raised only for frames and XHR. Without a captured buffer, the body
        /// stays an empty array.
        /// </summary>
        protected override void OnResourceLoadComplete(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
            if (request != null)
            {
                byte[] bodyByte = new byte[0];
                MemoryStream body; ;
                if (responseDictionary.TryGetValue(request.Identifier, out body))
                {
                    bodyByte = body.ToArray();
                    body.Dispose();
                    body = null;
                    responseDictionary.Remove(request.Identifier);
                }

                if (request.ResourceType == ResourceType.MainFrame
                    || request.ResourceType == ResourceType.SubFrame
                   )
                    OnWebResourceResponseReceivedEvent(new WebBrowserConsumerBase.WebResourceResponseReceivedEA() { URI = request.Url, Body = bodyByte });
                else if (request.ResourceType == ResourceType.Xhr)
                    OnWebResourceResponseReceivedEvent(new WebBrowserConsumerBase.WebResourceResponseReceivedEA() { URI = request.Url, Body = bodyByte });
            }

            base.OnResourceLoadComplete(chromiumWebBrowser, browser, frame, request, response, status, receivedContentLength);
        }
    }

    /// <summary>
    /// GetResourceRequestHandler returns the same CustomResourceRequestHandler for every request
    /// and leaves disableDefaultHandling as received.
    /// </summary>
    public class CustomRequestHandler : RequestHandler
    {
        /// <summary>
        /// Exposed so the consumer can subscribe to the resource handler's events before assigning
        /// this handler to the browser.
        /// </summary>
        public CustomResourceRequestHandler CustomResourceRequestHandler;

        public CustomRequestHandler(WebBrowserConsumerCEF webBrowserConsumer)
        {
            CustomResourceRequestHandler = new CustomResourceRequestHandler(webBrowserConsumer);
        }

        protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            return CustomResourceRequestHandler;
        }
    }

    #endregion
}
