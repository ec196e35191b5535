using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki AtomStore: adres i konto usługi API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyAtomStore notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Login", () => api.Login, v => api.Login = v.Trim());
            AddTextField("Hasło", () => api.Password, v => api.Password = v.Trim(), true);
            AddRuleCheckField("Oznacz zamówienie jako opłacone", () => notify.NotifySettings.MarkTransactionAsPaid, v => notify.NotifySettings.MarkTransactionAsPaid = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
