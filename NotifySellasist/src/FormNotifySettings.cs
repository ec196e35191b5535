using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Sellasist: dane API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifySellasist notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Klucz API", () => api.APIKey, v => api.APIKey = v.Trim());
            AddTextField("ID pracownika", () => api.APIEmployeeID, v => api.APIEmployeeID = v.Trim());
            AddTextField("Login", () => api.Login, v => api.Login = v.Trim());
            AddTextField("Hasło", () => api.Password, v => api.Password = v.Trim(), true);
            AddNumberField("Odstęp między wywołaniami API (ms)", () => api.APILatency, v => api.APILatency = (int)v, 0, 60000);
            AddRuleCheckField("Oznacz zamówienie jako opłacone", () => notify.NotifySettings.MarkTransactionAsPaid, v => notify.NotifySettings.MarkTransactionAsPaid = v);
            AddRuleCheckField("Księguj po numerze nadania", () => notify.NotifySettings.BookByDeliveryNumber, v => notify.NotifySettings.BookByDeliveryNumber = v);
            AddRuleCheckField("Księguj po numerze faktury do zamówienia", () => notify.NotifySettings.BookByOrderInvoiceNumber, v => notify.NotifySettings.BookByOrderInvoiceNumber = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
