using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Firmao (zamówienia/oferty): dane API, reguły księgowania i mapowanie statusów.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyFirmaoOrdersOffers notify) : base(notify, notify.NotifySettings)
        {
            ApiSettings api = notify.NotifySettings.ApiSettings;
            Auth auth = notify.NotifySettings.Auth;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Klucz API", () => api.APIKey, v => api.APIKey = v.Trim());
            AddTextField("ID pracownika", () => api.APIEmployeeID, v => api.APIEmployeeID = v.Trim());
            AddTextField("Login", () => auth.Login, v => auth.Login = v.Trim());
            AddTextField("Hasło", () => auth.Password, v => auth.Password = v.Trim(), true);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
