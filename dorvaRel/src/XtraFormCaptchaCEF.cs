using dorvaRel.UI.Common;

namespace dorvaRel
{
    /// <summary>
    /// Okno zabezpieczenia serwisu w przeglądarce CEF.
    /// </summary>
    public class XtraFormCaptchaCEF : XtraFormCaptchaBase
    {
        private readonly XtraUserControlWebBrowserCEF xtraUserControlWebBrowser = new XtraUserControlWebBrowserCEF();

        public XtraFormCaptchaCEF()
        {
            HostBrowser(xtraUserControlWebBrowser, xtraUserControlWebBrowser.WebBrowserConsumer);
        }

        protected override void NavigateTo(string url)
        {
            xtraUserControlWebBrowser.WebBrowserConsumer.NavigateTo(url);
        }
    }
}
