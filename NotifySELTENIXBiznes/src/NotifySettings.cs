using System;
using System.Collections.Generic;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    /// <summary>
    /// Marked serializable so the whole settings object, including the nested connection and
    /// account mappings, can be persisted and restored as one unit.
    /// </summary>
    [Serializable]
    public class NotifySettings
    {
        public string CustomIdentifierFormat { get; set; } = "";
        /// <summary>
        /// Upper bound, in days, on how far back identification looks; defaults to 30.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public string FormatDokumentuHandlowego { get; set; } = "";
        public string FormatZamowienia { get; set; } = "";

        public NotifySettings()
        {
            // Created here so a new settings object always has a connection section to fill in,
            // even before any values are loaded.
            this.DatabaseConnectivity = new DatabaseConnectivity();

            // Parametry do konfiguracji
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // Placeholders in braces are filled from the date parts, so a statement on 5 March
            // 2024 would read WB20240305; an empty value falls back to the plain automatic number.
            BankStatementNumber = "WB{yyyy}{MM}{dd}";
            BankStatementType = 0;
            ImportOnTransactionDate = true;
            ImportAccountNo = "";
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";

            IdentifyByAccountNumber = true;
            // Starts as an empty list rather than null so callers can enumerate or add mappings
            // without a null check.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public bool ImportCreditTransactions { get; set; } //Wczytywać operacje uznaniowe?
        public bool ImportDebitTransactions { get; set; } //Wczytywać operacje obciążające?
        public bool CreateBankStatement { get; set; } // czy generować wyciąg bankowy

        public string BankStatementNumber { get; set; } //Użyj do generowania numeru dokumentu (puste dla zwykłego numeru automatycznego)
        public int BankStatementType { get; set; } //Rodzaj wyciągu
        public bool ImportOnTransactionDate { get; set; } //Wczytywać transakcje wg. daty transakcji? (true), false- import wg. dat księgowania
        public bool ImportOnlyPaymentDetails { get; set; } //Wczytywać tylko tytuły płatności?
        public string ImportAccountNo { get; set; } // Numer rachunku natemat którego rozliczane jest zamówienie i doawana wplata do wyciągu bankowego
        public string AssignStatusNameAfterImport { get; set; } //Przypisz status dokumentom po imporcie
        public string AssignGroupNameAfterImport { get; set; } //Przypisz grupę dokumentom po imporcie

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByCompanyNameShort { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // Defaults to a named instance on the local machine; the doubled backslash is the C#
            // escape for a single one.
            Host = "(local)\\SELTENIX";
            Database = string.Empty;
            UserLogin = string.Empty;
            UserPassword = string.Empty;
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
    }
}
