using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Subiekt GT (zamówienia): baza SQL Server, operator, flaga i kategoria opłaconych zamówień,
    /// reguły księgowania i mapowanie statusów.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifySubiektGTOrders notify) : base(notify, notify.NotifySettings)
        {
            NotifySettings settings = notify.NotifySettings;
            DatabaseConnectivity db = settings.DatabaseConnectivity;
            AddTextField("Serwer", () => db.Host, v => db.Host = v.Trim());
            AddTextField("Baza danych", () => db.Database, v => db.Database = v.Trim());
            AddTextField("Użytkownik (puste: logowanie Windows)", () => db.UserLogin, v => db.UserLogin = v.Trim());
            AddTextField("Hasło", () => db.UserPassword, v => db.UserPassword = v.Trim(), true);
            AddNumberField("Limit czasu połączenia (s)", () => db.TimeoutConn, v => db.TimeoutConn = (int)v, 1, 3600);
            AddNumberField("Limit czasu polecenia (s)", () => db.TimeoutCmd, v => db.TimeoutCmd = (int)v, 1, 3600);
            AddTextField("Operator Subiekt GT", () => settings.OperatorNazwa, v => settings.OperatorNazwa = v.Trim());
            AddRuleCheckField("Oznacz zamówienie flagą opłacenia", () => settings.MarkTransactionAsPaid, v => settings.MarkTransactionAsPaid = v);
            AddRuleTextField("Flaga opłaconego zamówienia", () => settings.PaidFlagName, v => settings.PaidFlagName = v.Trim());
            AddRuleTextField("Kategoria opłaconego zamówienia", () => settings.PaidStatusName, v => settings.PaidStatusName = v.Trim());
            AddRuleCheckField("Przeliczaj wartość zamówienia na PLN", () => settings.ConvertOrderValueIntoPLNCurrency, v => settings.ConvertOrderValueIntoPLNCurrency = v);
            AddRuleTextField("Uwagi zamówienia po rozliczeniu", () => settings.BookedOrderExternalNoteTemplate, v => settings.BookedOrderExternalNoteTemplate = v);
            TestConnection = () => { notify.TestConnection(); return false; };
            GetOrderStates = notify.GetOrderStates;
        }
    }
}
