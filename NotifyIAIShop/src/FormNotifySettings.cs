using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki IdoSell (IAI-Shop): adres sklepu, klucz API (REST) albo login i hasło (SOAP),
    /// reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyIAIShop notify) : base(notify, notify.NotifySettings)
        {
            NotifySettings settings = notify.NotifySettings;
            ApiSettings api = settings.ApiSettings;
            AddTextField("Adres sklepu", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Klucz API (puste: SOAP z loginem i hasłem)", () => api.APIKey, v => api.APIKey = v.Trim());
            AddTextField("Login", () => api.Login, v => api.Login = v.Trim());
            AddTextField("Hasło", () => api.Password, v => api.Password = v.Trim(), true);
            AddRuleCheckField("Potwierdzaj wpłatę w sklepie", () => settings.AutoAcceptPayment, v => settings.AutoAcceptPayment = v);
            AddRuleCheckField("Księguj po numerze dokumentu do zamówienia", () => settings.BookByOrderInvoiceNumber, v => settings.BookByOrderInvoiceNumber = v);
            AddRuleTextField("Typ dokumentu do zamówienia", () => settings.OrderInvoiceNumberFieldName, v => settings.OrderInvoiceNumberFieldName = v.Trim());
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
