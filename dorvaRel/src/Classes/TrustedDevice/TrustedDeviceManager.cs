/*
 * Connects an embedded web browser consumer to trusted-device handling: once the license check
 * passes, browser events for cookies, loaded pages, resource requests and responses, and posted
 * messages are forwarded to helpers of the base class. The consumer is stored in the shared static
 * field before the license check, so it is kept even when no handlers get attached.
 */
using System;
using dorvaRel.Configuration;
using static dorvaRel.UI.Classes.WebBrowser.WebBrowserConsumerBase;

namespace dorvaRel.Classes.TrustedDevice
{
    public class TrustedDeviceManager: TrustedDeviceManagerBase
    {
        public static void AttachWebBrowserConsumer(dorvaRel.UI.Classes.WebBrowser.IWebBrowserConsumer wbc)
        {
            _wbc = wbc;
            // Zero or fewer days left counts as an invalid license, and then none of the handlers
            // below is subscribed.
            if (ConfigurationManager.Instance.LicenseSettings.LicenseValidToDaysLeft <= 0)
            {
                // zakładka niedostępna dla nieważnych licencji
                ErrorSink.Instance.ShowInformation(
                    "Posiadasz nieaktualną wersję programu.\r\nNie możesz skorzystać z tej funkcji."
                    );
                return;
            }
            // Each call adds the handlers again, so attaching the same consumer twice makes every
            // event run twice.
            _wbc.SetCookieEvent += new SetCookieEH(SetCookieEvent);
            _wbc.DOMContentLoadedEvent += new DOMContentLoadedEH(DOMContentLoadedEvent);
            _wbc.WebResourceRequestedEvent += new WebResourceRequestedEH(WebResourceRequestedEvent);
            _wbc.WebResourceResponseReceivedEvent += new WebResourceResponseReceivedEH(WebResourceResponseReceivedEvent);
            _wbc.WebMessageReceivedEvent += new WebMessageReceivedEH(WebMessageReceivedEvent);
        }

        static void SetCookieEvent(object sender, SetCookieEA e)
        {
            SetTrustedDeviceCookieForProvider(e.Name, e.Value);
        }

        static void DOMContentLoadedEvent(object sender, DOMContentLoadedEA e)
        {
            // These are substring matches, so query strings or longer paths after either address
            // still trigger the page-specific HTML capture, and both checks run independently.
            if (e.URI.Contains("https://www.centrum24.pl/centrum24-web/login?x="))
            {
                // Erste online
                ErsteOnlineGetOuterHTMLForDPS();
            }

            if (e.URI.Contains("https://ibiznes24.pl/login.html"))
            {
                // Erste iBiznes24
                ErsteIBiznes24GetOuterHTMLForDPS();
            }
        }

        static void WebResourceRequestedEvent(object sender, WebResourceRequestedEA e)
        {
            // Requests under this prefix first start trusted-device add or delete handling with
            // the full URI, then still go through the general request processing.
            if (e.URI.Contains("https://web.vendor.example/trusteddevice/"))
            {
                InitAddDeleteTrustedDevice(e.URI);
            }

            ProcessWebResourceRequested(e);
        }

        static void WebResourceResponseReceivedEvent(object sender, WebResourceResponseReceivedEA e)
        {
            ProcessWebResourceResponseReceived(e);
        }

        static void WebMessageReceivedEvent(object sender, WebMessageReceivedEA e)
        {
            // Any exception from deserializing or processing the message is shown through the
            // error sink instead of escaping the browser event.
            try
            {
                WebMessage webMessage = dorvaRel.Base.Classes.JSONSerializer.Deserialize<WebMessage>(e.Message);
                ProcessWebMessage(webMessage);
            }
            catch (Exception ex)
            {
                ErrorSink.Instance.CatchAndDisplayError(ex, "", false);
            }
        }
    }
}
