using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki RedCart: dane API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyRedCart notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Klucz API", () => api.APIKey, v => api.APIKey = v.Trim());
            AddTextField("ID pracownika", () => api.APIEmployeeID, v => api.APIEmployeeID = v.Trim());
            AddTextField("Login", () => api.Login, v => api.Login = v.Trim());
            AddTextField("Hasło", () => api.Password, v => api.Password = v.Trim(), true);
            AddRuleTextField("Status zamówień za pobraniem", () => notify.NotifySettings.PayOnDeliveryOrderStatus, v => notify.NotifySettings.PayOnDeliveryOrderStatus = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
