using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki SkyShop: dane API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifySkyShop notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Klucz API", () => api.APIKey, v => api.APIKey = v.Trim());
            AddTextField("ID pracownika", () => api.APIEmployeeID, v => api.APIEmployeeID = v.Trim());
            AddRuleCheckField("Oznacz zamówienie jako opłacone", () => notify.NotifySettings.MarkTransactionAsPaid, v => notify.NotifySettings.MarkTransactionAsPaid = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
