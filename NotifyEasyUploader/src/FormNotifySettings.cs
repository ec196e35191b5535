using IAutoOrderBooking;
using INotify.UI;
using System.Collections.Generic;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki EasyUploader: baza Firebird, reguły księgowania i przypisanie sekcji zamówień.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        private readonly NotifySettings _settings;

        public FormNotifySettings(NotifyEasyUploader notify) : base(notify, notify.NotifySettings)
        {
            _settings = notify.NotifySettings;
            AddTextField("Serwer (host[:port])", () => _settings.Host, v => _settings.Host = v.Trim());
            AddTextField("Baza danych", () => _settings.Database, v => _settings.Database = v.Trim());
            AddTextField("Użytkownik", () => _settings.Login, v => _settings.Login = v.Trim());
            AddTextField("Hasło", () => _settings.Password, v => _settings.Password = v.Trim(), true);
            AddNumberField("Limit czasu połączenia (s)", () => _settings.TimeoutConn, v => _settings.TimeoutConn = (int)v, 1, 3600);
            AddNumberField("Limit czasu polecenia (s)", () => _settings.TimeoutCmd, v => _settings.TimeoutCmd = (int)v, 1, 3600);
            AddRuleCheckField("Księguj zamówienia za pobraniem", () => _settings.BookPayOnDeliveryOrders, v => _settings.BookPayOnDeliveryOrders = v);
            AddRuleCheckField("Nadpłatę księguj jako koszt przesyłki", () => _settings.IncreaseTransportCost, v => _settings.IncreaseTransportCost = v);
            AddRuleCheckField("Rozliczaj grupy transakcji", () => _settings.ProcessGroupOfTransactions, v => _settings.ProcessGroupOfTransactions = v);
            TestConnection = () => { notify.TestConnection(); return false; };
            GetOrderStates = notify.GetOrderStates;
        }

        /// <summary>
        /// Sekcje rozliczane trafiają do tabeli EUSekcje, z której czytane są mapowania.
        /// </summary>
        protected override void SetBookingSectionMappings(List<SectionMapping> mappings)
        {
            var table = new DataSetStore.SekcjePaidMappingDataTable();
            foreach (SectionMapping m in mappings)
            {
                if (m.BookTransactionInSection) table.AddSekcjePaidMappingRow(m.SectionBeforeBooking, m.SectionAfterBooking);
            }
            _settings.EUSekcje = table;
        }
    }
}
