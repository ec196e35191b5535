using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Sello NX: baza SQL Server, użytkownik, sposób płatności i reguły księgowania.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifySelloNX notify) : base(notify, notify.NotifySettings)
        {
            NotifySettings settings = notify.NotifySettings;
            DatabaseConnectivity db = settings.DatabaseConnectivity;
            AddTextField("Serwer", () => db.Host, v => db.Host = v.Trim());
            AddTextField("Baza danych", () => db.Database, v => db.Database = v.Trim());
            AddTextField("Użytkownik (puste: logowanie Windows)", () => db.UserLogin, v => db.UserLogin = v.Trim());
            AddTextField("Hasło", () => db.UserPassword, v => db.UserPassword = v.Trim(), true);
            AddNumberField("Limit czasu połączenia (s)", () => db.TimeoutConn, v => db.TimeoutConn = (int)v, 1, 3600);
            AddNumberField("Limit czasu polecenia (s)", () => db.TimeoutCmd, v => db.TimeoutCmd = (int)v, 1, 3600);
            AddTextField("Użytkownik Sello NX", () => settings.UzytkownikNazwa, v => settings.UzytkownikNazwa = v.Trim());
            AddRuleCheckField("Oznacz zamówienie jako opłacone", () => settings.MarkTransactionAsPaid, v => settings.MarkTransactionAsPaid = v);
            AddRuleTextField("Sposób płatności", () => settings.PaymentMethodName, v => settings.PaymentMethodName = v.Trim());
            TestConnection = () => { notify.TestConnection(); return false; };
            GetOrderStates = () => { notify.SetConnStr(); return notify.GetOrderStates(); };
        }
    }
}
