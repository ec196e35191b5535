using INotify.StatementExportNotify.UI;
using INotify.UI;

namespace dorvaRel
{
    /// <summary>
    /// Okno ustawień wtyczki Dorsator KPR: baza Firebird, import operacji, identyfikacja kontrahentów i ich mapowanie.
    /// </summary>
    public class FormNotifySettings : FormBookingNotifySettings
    {
        public FormNotifySettings(NotifyDorsatorKPR notify) : base(notify, "Import i identyfikacja")
        {
            NotifySettings s = notify.NotifySettings;
            DatabaseConnectivity db = s.DatabaseConnectivity;
            AddTextField("Serwer (host[:port])", () => db.Host, v => db.Host = v.Trim());
            AddTextField("Baza danych", () => db.Database, v => db.Database = v.Trim());
            AddTextField("Użytkownik", () => db.UserLogin, v => db.UserLogin = v.Trim());
            AddTextField("Hasło", () => db.UserPassword, v => db.UserPassword = v.Trim(), true);
            AddTextField("Operator", () => s.OperatorNazwa, v => s.OperatorNazwa = v.Trim());
            AddTextField("Rachunek bankowy w programie", () => s.ImportAccountNo, v => s.ImportAccountNo = v.Trim());
            AddRuleCheckField("Importuj wpływy", () => s.ImportCreditTransactions, v => s.ImportCreditTransactions = v);
            AddRuleCheckField("Importuj wydatki", () => s.ImportDebitTransactions, v => s.ImportDebitTransactions = v);
            AddRuleCheckField("Data operacji jako data zapisu", () => s.ImportOnTransactionDate, v => s.ImportOnTransactionDate = v);
            AddRuleCheckField("Importuj tylko tytuł płatności", () => s.ImportOnlyPaymentDetails, v => s.ImportOnlyPaymentDetails = v);
            AddRuleNumberField("Wyciąg (0 - dzienny, 1 - miesięczny)", () => s.BankStatementType, v => s.BankStatementType = (int)v, 0, 1);
            AddRuleCheckField("Identyfikuj po numerze rachunku", () => s.IdentifyByAccountNumber, v => s.IdentifyByAccountNumber = v);
            AddRuleCheckField("Identyfikuj po danych osoby fizycznej", () => s.IdentifyByPersonalData, v => s.IdentifyByPersonalData = v);
            AddRuleCheckField("Identyfikuj po nazwie firmy", () => s.IdentifyByCompanyName, v => s.IdentifyByCompanyName = v);
            AddRuleCheckField("Identyfikuj po nazwie skróconej", () => s.IdentifyByCompanyNameShort, v => s.IdentifyByCompanyNameShort = v);
            AddRuleCheckField("Identyfikuj po NIP", () => s.IdentifyByNIP, v => s.IdentifyByNIP = v);
            AddRuleCheckField("Identyfikuj po adresie e-mail", () => s.IdentifyByEmail, v => s.IdentifyByEmail = v);
            AddRuleCheckField("Identyfikuj po numerze dokumentu", () => s.IdentifyByDokumentHandlowy, v => s.IdentifyByDokumentHandlowy = v);
            AddRuleCheckField("Identyfikuj po numerze zamówienia", () => s.IdentifyByNumerZamowienia, v => s.IdentifyByNumerZamowienia = v);
            AddRuleCheckField("Identyfikuj po identyfikatorze własnym", () => s.IdentifyByCustomIdentifier, v => s.IdentifyByCustomIdentifier = v);
            AddRuleTextField("Format identyfikatora własnego", () => s.CustomIdentifierFormat, v => s.CustomIdentifierFormat = v);
            AddRuleNumberField("Okres identyfikacji (dni)", () => s.IdentifyMaxPeriodInDays, v => s.IdentifyMaxPeriodInDays = (int)v, 1, 3650);
            AddRuleTextField("Separatory fragmentów tytułu", () => s.TitleSplitRegex, v => s.TitleSplitRegex = v);
            AddRuleTextField("Status operacji po imporcie", () => s.AssignStatusNameAfterImport, v => s.AssignStatusNameAfterImport = v);
            AddRuleTextField("Grupa operacji po imporcie", () => s.AssignGroupNameAfterImport, v => s.AssignGroupNameAfterImport = v);
            var mapping = new ucContractorAccountMapping();
            mapping.LoadData(s.ContractorAccountMapping);
            AddTab("Mapowanie kontrahentów", mapping);
            TestConnection = notify.TestConnectivity;
        }
    }
}
