using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki BaseLinker: dane API, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyBaselinker notify) : base(notify, notify.NotifySettings)
        {
            NotifySettings settings = notify.NotifySettings;
            ApiSettings api = settings.ApiSettings;
            AddTextField("Adres API", () => api.APIUrl, v => api.APIUrl = v.Trim());
            AddTextField("Token API", () => api.APIKey, v => api.APIKey = v.Trim());
            AddNumberField("Odstęp między wywołaniami API (ms)", () => api.APILatency, v => api.APILatency = (int)v, 0, 60000);
            AddRuleCheckField("Księguj tylko zamówienia potwierdzone", () => settings.BookOnlyConfirmedOrders, v => settings.BookOnlyConfirmedOrders = v);
            AddRuleCheckField("Księguj zamówienia za pobraniem", () => settings.BookPayOnDeliveryOrders, v => settings.BookPayOnDeliveryOrders = v);
            AddRuleCheckField("Księguj po adresie e-mail klienta", () => settings.BookByCustomerEmail, v => settings.BookByCustomerEmail = v);
            AddRuleCheckField("Księguj po numerze nadania", () => settings.BookByDeliveryNumber, v => settings.BookByDeliveryNumber = v);
            AddRuleCheckField("Księguj po numerze faktury do zamówienia", () => settings.BookByOrderInvoiceNumber, v => settings.BookByOrderInvoiceNumber = v);
            AddRuleTextField("Pole numeru faktury", () => settings.OrderInvoiceNumberFieldName, v => settings.OrderInvoiceNumberFieldName = v.Trim());
            AddRuleCheckField("Księguj po identyfikatorze własnym", () => settings.BookByCustomIdentifier, v => settings.BookByCustomIdentifier = v);
            AddRuleTextField("Format identyfikatora własnego", () => settings.CustomIdentifierFormat, v => settings.CustomIdentifierFormat = v);
            AddRuleTextField("Pole własne zamówienia", () => settings.CustomFieldName, v => settings.CustomFieldName = v.Trim());
            AddRuleTextField("Komentarz wpłaty w zamówieniu", () => settings.BookedOrderPaymentCommentTemplate, v => settings.BookedOrderPaymentCommentTemplate = v);
            AddRuleCheckField("Wyślij klientowi e-mail o zaksięgowaniu", () => settings.SendMail, v => settings.SendMail = v);
            TestConnection = notify.TestConnectivity;
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
