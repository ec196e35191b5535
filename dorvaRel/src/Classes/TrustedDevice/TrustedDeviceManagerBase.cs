using System;
using System.Linq;
using System.Text.RegularExpressions;
using dorvaRel.SessionManager;
using dorvaRel.UI.Classes.WebBrowser;
using static dorvaRel.UI.Classes.WebBrowser.WebBrowserConsumerBase;

namespace dorvaRel.Classes.TrustedDevice
{
    /// <summary>
    /// Zapisuje w konfiguracji menedżera sesji dane zaufanego urządzenia (ciasteczko, odcisk, agent
    /// przeglądarki), które bank nadaje w przeglądarce wbudowanej.
    /// </summary>
    public class TrustedDeviceManagerBase
    {
        public const string TrustedDeviceURLEdge = "https://web.vendor.example/trusteddevice/?browser=edge";
        public const string TrustedDeviceURLChrome = "https://web.vendor.example/trusteddevice/?browser=chrome";

        private const int ERSTE_ONLINE_PROVIDER_ID = 8;
        private const int ERSTE_IBIZNES24_PROVIDER_ID = 85;

        protected static IWebBrowserConsumer _wbc;
        /// <summary>
        /// Dostawca, dla którego dodawane jest zaufane urządzenie; null, gdy nic nie jest dodawane.
        /// </summary>
        protected static int? _providerId;

        /// <summary>
        /// Adres strony zaufanych urządzeń niesie dostawcę i akcję, np. ...?providerId=8&amp;action=add.
        /// Dodanie śledzi ciasteczka zaufanego urządzenia, usunięcie kasuje zapisane ciasteczko.
        /// </summary>
        protected static void InitAddDeleteTrustedDevice(string uri)
        {
            Match m = Regex.Match(uri, @"providerId=(?<id>\d+)(.*action=(?<action>\w+))?");
            if (!m.Success)
            {
                return;
            }

            int providerId = int.Parse(m.Groups["id"].Value);
            if (m.Groups["action"].Value == "delete")
            {
                SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(providerId, SessionManagerConfigurationService.PROVIDER_PROPERTY.TRUSTED_DEVICE_COOKIE, "");
                _providerId = null;
                ErrorSink.Instance.ShowAlert("Usunięto zaufane urządzenie.", "", ssStartOption: false);
                return;
            }

            _providerId = providerId;
            _wbc.ClearCookieFilterList();
            _wbc.CookieTracking = true;
            var config = SessionManagerConfigurationService.GetSessionManagerProviderConfig(providerId);
            string cookieName = config?[SessionManagerConfigurationService.PROVIDER_PROPERTY.TRUSTED_DEVICE_COOKIE_NAME]?.ToString();
            if (!string.IsNullOrEmpty(cookieName))
            {
                _wbc.AddCookieNameFilter(cookieName);
            }
        }

        protected static void SetTrustedDeviceCookieForProvider(string name, string value)
        {
            if (_providerId.HasValue)
            {
                SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(_providerId.Value, SessionManagerConfigurationService.PROVIDER_PROPERTY.TRUSTED_DEVICE_COOKIE_NAME, name);
                SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(_providerId.Value, SessionManagerConfigurationService.PROVIDER_PROPERTY.TRUSTED_DEVICE_COOKIE, value);
                ErrorSink.Instance.ShowAlert("Zapisano zaufane urządzenie.", "", ssStartOption: false);
            }
        }

        protected static async void ErsteOnlineGetOuterHTMLForDPS()
        {
            string html = await _wbc.GetOuterHTML();
            SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(ERSTE_ONLINE_PROVIDER_ID, SessionManagerConfigurationService.PROVIDER_PROPERTY.DPS_RAW, html);
        }

        protected static async void ErsteIBiznes24GetOuterHTMLForDPS()
        {
            string html = await _wbc.GetOuterHTML();
            SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(ERSTE_IBIZNES24_PROVIDER_ID, SessionManagerConfigurationService.PROVIDER_PROPERTY.DPS_RAW, html);
        }

        /// <summary>
        /// Agent przeglądarki, w której dodano zaufane urządzenie, jest zapamiętywany dla dostawcy.
        /// </summary>
        protected static void ProcessWebResourceRequested(WebResourceRequestedEA e)
        {
            if (_providerId.HasValue && e.Headers != null)
            {
                var userAgent = e.Headers.FirstOrDefault(h => string.Equals(h.Key, "User-Agent", StringComparison.OrdinalIgnoreCase));
                if (!string.IsNullOrEmpty(userAgent.Value))
                {
                    SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(_providerId.Value, SessionManagerConfigurationService.PROVIDER_PROPERTY.USER_AGENT, userAgent.Value);
                }
            }
        }

        /// <summary>
        /// Odpowiedzi serwisu nie niosą danych zaufanego urządzenia; są one odbierane przez ciasteczka i
        /// wiadomości strony.
        /// </summary>
        protected static void ProcessWebResourceResponseReceived(WebResourceResponseReceivedEA e)
        {
        }

        /// <summary>
        /// Strona przekazuje odcisk urządzenia wiadomościami FingerPrint i FingerPrintId.
        /// </summary>
        protected static void ProcessWebMessage(WebMessage webMessage)
        {
            if (_providerId.HasValue && webMessage != null && webMessage.Message != null)
            {
                if (webMessage.Action == SessionManagerConfigurationService.PROVIDER_PROPERTY.FINGERPRINT
                    || webMessage.Action == SessionManagerConfigurationService.PROVIDER_PROPERTY.FINGERPRINT_ID)
                {
                    SessionManagerConfigurationService.SetSessionManagerProviderConfigValue(_providerId.Value, webMessage.Action, webMessage.Message.ToString());
                }
            }
        }
    }
}
