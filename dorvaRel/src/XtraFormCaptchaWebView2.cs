using dorvaRel.UI.Common;

namespace dorvaRel
{
    /// <summary>
    /// Okno zabezpieczenia serwisu w przeglądarce WebView2.
    /// </summary>
    public class XtraFormCaptchaWebView2 : XtraFormCaptchaBase
    {
        private readonly XtraUserControlWebBrowserWebView2 xtraUserControlWebBrowser = new XtraUserControlWebBrowserWebView2();

        public XtraFormCaptchaWebView2()
        {
            HostBrowser(xtraUserControlWebBrowser, xtraUserControlWebBrowser.WebBrowserConsumer);
        }

        protected override void NavigateTo(string url)
        {
            xtraUserControlWebBrowser.WebBrowserConsumer.NavigateTo(url);
        }
    }
}
