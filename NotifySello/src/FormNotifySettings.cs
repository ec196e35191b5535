using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Sello: baza SQL Server, reguły księgowania i mapowanie statusów zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifySello notify) : base(notify, notify.NotifySettings)
        {
            NotifySettings settings = notify.NotifySettings;
            AddTextField("Serwer", () => settings.Host, v => settings.Host = v.Trim());
            AddTextField("Baza danych", () => settings.Database, v => settings.Database = v.Trim());
            AddTextField("Użytkownik (puste: logowanie Windows)", () => settings.Login, v => settings.Login = v.Trim());
            AddTextField("Hasło", () => settings.Password, v => settings.Password = v.Trim(), true);
            AddNumberField("Limit czasu połączenia (s)", () => settings.TimeoutConn, v => settings.TimeoutConn = (int)v, 1, 3600);
            AddNumberField("Limit czasu polecenia (s)", () => settings.TimeoutCmd, v => settings.TimeoutCmd = (int)v, 1, 3600);
            AddRuleCheckField("Oznacz zamówienie jako opłacone", () => settings.MarkTransactionAsPaid, v => settings.MarkTransactionAsPaid = v);
            AddRuleCheckField("Księguj zamówienia za pobraniem", () => settings.BookPayOnDeliveryOrders, v => settings.BookPayOnDeliveryOrders = v);
            AddRuleCheckField("Nadpłatę księguj jako koszt przesyłki", () => settings.IncreaseTransportCost, v => settings.IncreaseTransportCost = v);
            AddRuleCheckField("Rozliczaj grupy transakcji", () => settings.ProcessGroupOfTransactions, v => settings.ProcessGroupOfTransactions = v);
            TestConnection = () => { notify.TestConnection(); return false; };
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
