/*
 * Carries two JavaScript snippets that wrap a page's fetch and XMLHttpRequest functions so request
 * and response data are passed back to .NET through window.external. Each such callback is turned
 * into a .NET event carrying the URL and body. The scripts call the public On... methods by name,
 * so renaming those methods breaks the link.
 */
using System;
using System.Runtime.InteropServices;

namespace dorvaRel.Base.Classes
{
    /// <summary>
    /// ComVisible is what lets script code reach this object's public methods through
    /// window.external.
    /// </summary>
    [ComVisible(true)]
    public class WebBrowserScriptManager
    {
        /// <summary>
        /// After each fetch resolves, a clone of the response is parsed as JSON and reported, and
        /// the original response is returned to the page untouched; responses whose body is not
        /// JSON are never reported.
        /// </summary>
        public const string FETCH_Interceptors = "(function() {\r\n    const originalFetch = window.fetch;\r\n    window.fetch = function(url) {\r\n\r\n        this._url = url;\r\n\r\n        return originalFetch.apply(this, arguments)\r\n            .then(function (res) {\r\n\r\n                var jO = new Object();\r\n                jO.URL = res.url || _url;\r\n\r\n                var resClone = res.clone();\r\n                resClone.json().then(\r\n                    function (json) {\r\n                        \r\n                        jO.Body = JSON.stringify(json);\r\n\r\n                        window.external.OnFetchReqCompleted(jO.URL, jO.Body);\r\n                    }\r\n                );      \r\n\r\n                return res;\r\n            })\r\n    }\r\n})();\r\n";

        /// <summary>
        /// open is wrapped to remember the URL and to report the response once readyState is 4 with
        /// status 200; send is wrapped to report the request body before the real send runs.
        /// </summary>
        public const string AJAX_Interceptors = "(function (open) {\r\n\r\nXMLHttpRequest.prototype.open = function (method, url, async, user, pass) {\r\n\r\nthis._url = url;\r\n\r\nthis.addEventListener('readystatechange', function () {\r\nif ((this.readyState === 4) && (this.status === 200)) {\r\nwindow.external.OnAjaxReqCompleted(this._url, this.response);\r\n}\r\n}, false);\r\n\r\nopen.apply(this, arguments);\r\n};\r\n\r\n})(XMLHttpRequest.prototype.open);\r\n\r\n\r\n\r\n(function (send) {\r\n\r\nXMLHttpRequest.prototype.send = function (body) {\r\n\r\nwindow.external.OnAjaxReqSent(this._url, body);\r\n\r\nsend.apply(this, arguments);\r\n};\r\n\r\n})(XMLHttpRequest.prototype.send);\r\n\r\n\r\n";

        public event EventHandler<RequestResponseBodyEventArgs> AjaxReqSent;

        public event EventHandler<RequestResponseBodyEventArgs> AjaxReqCompleted;

        public event EventHandler<RequestResponseBodyEventArgs> FetchReqCompleted;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so script callbacks never
        /// fail for lack of a handler.
        /// </summary>
        public void OnAjaxReqSent(string url, string requestBody)
        {
            AjaxReqSent?.Invoke(this, new RequestResponseBodyEventArgs() { URL = url, Body = requestBody });
        }

        public void OnAjaxReqCompleted(string url, string responseText)
        {
            AjaxReqCompleted?.Invoke(this, new RequestResponseBodyEventArgs() { URL = url, Body = responseText });
        }

        public void OnFetchReqCompleted(string url, string responseText)
        {
            FetchReqCompleted?.Invoke(this, new RequestResponseBodyEventArgs() { URL = url, Body = responseText });
        }
    }

    public class RequestResponseBodyEventArgs : EventArgs
    {
        public string URL { get; set; }

        public string Body { get; set; }
    }
}
