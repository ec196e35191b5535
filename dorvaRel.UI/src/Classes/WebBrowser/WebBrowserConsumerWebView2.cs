using dorvaRel.Configuration;
using dorvaRel.UI.Classes.WebBrowser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace dorvaRel.Classes.WebBrowser
{
    /// <summary>
    /// The browser consumer on the Edge WebView2 control: the same members and events as
    /// WebBrowserConsumerCEF, so screens can use either browser.
    /// </summary>
    public class WebBrowserConsumerWebView2 : WebBrowserConsumerBase, IWebBrowserConsumer
    {
        protected bool _webViewReady;
        protected WebView2 _webView;

        public WebBrowserConsumerWebView2(WebView2 webView, bool clearCookies = true)
        {
            _webView = webView;
            _clearCookies = clearCookies;
            _webView.CoreWebView2InitializationCompleted += _webView_CoreWebView2InitializationCompleted;
        }

        #region Środowisko WebView2

        /// <summary>
        /// Per-user folder of the browser's data (cookies, cache).
        /// </summary>
        private static string GetUserDataFolder()
        {
            return Path.Combine(AppConfiguration.Instance.GetUserLocalAppDataPath(), "WebView2");
        }

        /// <summary>
        /// True when the WebView2 runtime is installed; otherwise the message and the library that
        /// failed are given back.
        /// </summary>
        public static bool IsWebView2Installed(ref string message, ref string dllName)
        {
            try
            {
                string version = CoreWebView2Environment.GetAvailableBrowserVersionString();
                if (string.IsNullOrEmpty(version))
                {
                    message = "Brak środowiska Microsoft Edge WebView2 Runtime.";
                    return false;
                }
                return true;
            }
            catch (DllNotFoundException ex)
            {
                message = ex.Message;
                dllName = "WebView2Loader.dll";
                return false;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the browser's cache when the program closes; errors are left alone, because a
        /// locked file only means the cache stays.
        /// </summary>
        public static void CleanUp()
        {
            try
            {
                string cache = Path.Combine(GetUserDataFolder(), "EBWebView", "Default", "Cache");
                if (Directory.Exists(cache))
                    Directory.Delete(cache, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is async void, so an exception is raised on the synchronization context and the
        /// caller cannot await or catch it.
        /// </summary>
        public async void InitializeAsync()
        {
            try
            {
                CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions("--accept-lang=pl --allow-insecure-localhost");
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, GetUserDataFolder(), options);
                await _webView.EnsureCoreWebView2Async(env);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd inicjacji komponentu WebView2.\r\n" + ex.Message
                    + ".\r\nŹródło:" + ex.StackTrace + "\r\n\r\nInnerException:\r\n"
                    + (ex.InnerException != null ? ex.InnerException.Message + "\r\n" + ex.InnerException.StackTrace : ""));
            }
        }

        private void _webView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess && !_webViewReady)
                Initialized();
        }

        private void Initialized()
        {
            _webViewReady = true;

            AttachEventHandlers();

            if (_clearCookies)
                DeleteCookies();
        }

        private async void AttachEventHandlers()
        {
            // The interceptor scripts post through window.chrome.webview.postMessage, which
            // arrives in WebMessageReceived; they run on every new document.
            await _webView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(AJAX_Interceptors);
            await _webView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(FETCH_Interceptors);

            _webView.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
            _webView.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            _webView.CoreWebView2.AddWebResourceRequestedFilter("*", CoreWebView2WebResourceContext.All);
            _webView.CoreWebView2.WebResourceRequested += CoreWebView2_WebResourceRequested;
            _webView.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
        }

        private void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            if (_webView.IsHandleCreated)
                OnDOMContentLoadedEvent(new DOMContentLoadedEA() { URI = _webView.Source != null ? _webView.Source.ToString() : "" });
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            if (_webView.IsHandleCreated)
                _webView.Parent.BeginInvoke(new WebMessageReceivedEH(OnWebMessageReceivedEvent), new object[] { sender, new WebMessageReceivedEA() { Message = e.WebMessageAsJson } });
        }

        #endregion

        #region Przechwytywanie zdarzeń sieciowych.

        private void CoreWebView2_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            if (e.ResourceContext != CoreWebView2WebResourceContext.Document
                && e.ResourceContext != CoreWebView2WebResourceContext.XmlHttpRequest
                && e.ResourceContext != CoreWebView2WebResourceContext.Fetch)
                return;

            byte[] body = new byte[0];
            if (e.Request.Content != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    e.Request.Content.CopyTo(ms);
                    body = ms.ToArray();
                }
            }

            List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
            foreach (var header in e.Request.Headers)
                headers.Add(new KeyValuePair<string, string>(header.Key, header.Value));

            WebResourceRequestedEA ea = new WebResourceRequestedEA() { URI = e.Request.Uri, Method = e.Request.Method.ToUpper(), Body = body, Headers = headers };
            OnWebResourceRequestedEvent(ea);

            // When a listener sets Modified, the URL and the body are replaced.
            if (ea.Modified)
            {
                e.Request.Uri = ea.URI;
                e.Request.Content = new MemoryStream(ea.Body ?? new byte[0]);
            }

            if (ea.OverrideHeaders)
            {
                foreach (var header in ea.Headers)
                    e.Request.Headers.SetHeader(header.Key, header.Value);
            }
        }

        private async void CoreWebView2_WebResourceResponseReceived(object sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            byte[] bodyByte = new byte[0];
            try
            {
                using (Stream content = await e.Response.GetContentAsync())
                {
                    if (content != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            content.CopyTo(ms);
                            bodyByte = ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Responses without a readable body are reported with an empty one.
            }

            if (_webView.IsHandleCreated)
                OnWebResourceResponseReceivedEvent(new WebResourceResponseReceivedEA() { URI = e.Request.Uri, Body = bodyByte });

            if (CookieTracking)
                CookieTrackAndNotify(e.Request.Uri);
        }

        private async void CookieTrackAndNotify(string uri)
        {
            if ((_cookieURLFilterList.Count == 0) || _cookieURLFilterList.Exists(a => uri.ToLower().StartsWith(a)))
            {
                List<CoreWebView2Cookie> cookies = await _webView.CoreWebView2.CookieManager.GetCookiesAsync(uri);
                foreach (var cookie in cookies)
                {
                    if (IsPartialCookieNameFound(cookie.Name.ToLower()) || _cookieNameFilterList.Exists(w => w.Contains(cookie.Name.ToLower())))
                    {
                        if (_webView.IsHandleCreated)
                            _webView.Parent.BeginInvoke(new SetCookieEH(OnSetCookieEvent), new object[] { this, new SetCookieEA() { Name = cookie.Name, Value = cookie.Value, Url = uri } });
                    }
                }
            }
        }

        #endregion

        #region WebView2 metody interfejsu

        /// <summary>
        /// Polls the ready flag every frequency ms and throws TimeoutException if the browser is
        /// still not ready after timeout ms.
        /// </summary>
        private async Task EnsureWebViewReady(int frequency, int timeout)
        {
            Task task = Task.Run(async () =>
            {
                while (!_webViewReady)
                    await Task.Delay(frequency);
            });

            if (task != await Task.WhenAny(task, Task.Delay(timeout)))
                throw new TimeoutException();
        }

        public async void DeleteCookies()
        {
            await EnsureWebViewReady(1000, 10000);
            _webView.CoreWebView2.CookieManager.DeleteAllCookies();
        }

        public async void NavigateTo(string uri)
        {
            await EnsureWebViewReady(1000, 10000);
            _webView.CoreWebView2.Navigate(uri);
        }

        public async void NavigateToString(string htmlContent)
        {
            await EnsureWebViewReady(1000, 10000);
            _webView.CoreWebView2.NavigateToString(htmlContent);
        }

        /// <summary>
        /// A string result comes back from the script engine as a JSON string; it is unquoted.
        /// </summary>
        public async Task<string> ExecuteScript(string script)
        {
            string r = await _webView.CoreWebView2.ExecuteScriptAsync(script);
            if (string.IsNullOrEmpty(r) || r == "null")
                return "";
            return r.StartsWith("\"") ? Newtonsoft.Json.JsonConvert.DeserializeObject<string>(r) : r;
        }

        public Task<string> DeleteElementById(string id)
        {
            return ExecuteScript("document.getElementById('" + id + "').remove();");
        }

        public Task<string> CreateInputHidden(string parentId, string id, string name, string value, string attributes)
        {
            return ExecuteScript(@"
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
        }

        public Task<string> GetElementAttributeById(string id, string name)
        {
            return ExecuteScript("document.getElementById('" + id + "').getAttribute('" + name + "');");
        }

        public Task<string> SetElementAttributeById(string id, string name, string value)
        {
            return ExecuteScript("document.getElementById('" + id + "').setAttribute('" + name + "','" + value + "');");
        }

        /// <summary>
        /// Any failure yields "".
        /// </summary>
        public async Task<string> GetOuterHTML()
        {
            string outerHTML = "";
            try
            {
                outerHTML = await ExecuteScript("document.body.outerHTML;");
            }
            catch (Exception)
            {
            }

            return outerHTML;
        }

        #endregion
    }
}
