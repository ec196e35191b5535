// Stands in for CefSharp.WinForms (the Chromium browser control, not served): a plain control that keeps the page it is given
// and reports it as loaded; it runs no scripts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp.Web;

namespace CefSharp.WinForms
{
    public class CefSettings
    {
        public string AcceptLanguageList { get; set; }
        public string Locale { get; set; }
        public string RootCachePath { get; set; }
        public string UserAgent { get; set; }
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private class Frame : IFrame
        {
            public bool IsMain { get { return true; } }
            public string Url { get; set; }
        }

        private readonly CookieManager _cookieManager = new CookieManager();
        private bool _isBrowserInitialized;

        public ChromiumWebBrowser()
        {
            Dock = DockStyle.Fill;
        }

        public ChromiumWebBrowser(string address, IRequestContext requestContext = null) : this()
        {
            Address = address;
            RequestContext = requestContext;
        }

        public ChromiumWebBrowser(HtmlString html, IRequestContext requestContext = null) : this()
        {
            Html = html != null ? html.Html : null;
            Address = html != null ? html.ToDataUriString() : null;
            RequestContext = requestContext;
        }

        public event EventHandler IsBrowserInitializedChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<JavascriptMessageReceivedEventArgs> JavascriptMessageReceived;

        public IRequestContext RequestContext { get; set; }
        public bool ActivateBrowserOnCreation { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public string Address { get; private set; }
        /// <summary>The HTML last given by LoadHtml.</summary>
        public string Html { get; private set; }
        public bool IsBrowserInitialized { get { return _isBrowserInitialized; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!_isBrowserInitialized)
            {
                _isBrowserInitialized = true;
                IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty);
                if (Address != null)
                    RaiseFrameLoadEnd();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Address ?? "", Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak);
        }

        private void RaiseFrameLoadEnd()
        {
            Invalidate();
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(null, new Frame { Url = Address }, 200));
        }

        public void Load(string url)
        {
            Address = url;
            if (_isBrowserInitialized)
                RaiseFrameLoadEnd();
        }

        public void LoadUrl(string url)
        {
            Load(url);
        }

        public void LoadHtml(string html, string url)
        {
            Html = html;
            Load(string.IsNullOrEmpty(url) ? new HtmlString(html).ToDataUriString() : url);
        }

        public ICookieManager GetCookieManager()
        {
            return _cookieManager;
        }

        /// <summary>No script engine: the script is not run.</summary>
        public void ExecuteScriptAsyncWhenPageLoaded(string script, bool oneTime = true)
        {
        }

        /// <summary>No script engine: every evaluation reports failure with an empty result.</summary>
        public Task<JavascriptResponse> EvaluateScriptAsync(string script)
        {
            return Task.FromResult(new JavascriptResponse { Success = false, Message = "No script engine.", Result = "" });
        }
    }
}
