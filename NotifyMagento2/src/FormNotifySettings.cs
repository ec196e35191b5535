using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Magento 2: dane API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyMagento2 notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Token API", () => api.APIToken, v => api.APIToken = v.Trim());
            AddTextField("Login", () => api.Login, v => api.Login = v.Trim());
            AddTextField("Hasło", () => api.Password, v => api.Password = v.Trim(), true);
            AddRuleTextField("Status zamówień za pobraniem", () => notify.NotifySettings.PayOnDeliveryOrderStatus, v => notify.NotifySettings.PayOnDeliveryOrderStatus = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
