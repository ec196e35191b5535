/*
 * Serializable settings that combine database connection details with options for importing
 * statement transactions: which transaction directions to import, the operation register code, the
 * exchange-rate table symbol, the status and group names to assign after import, and which
 * contractor identification methods to use. The constructor gives most members non-null defaults.
 */
using System;
using System.Collections.Generic;
using INotify;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        public string CustomIdentifierFormat { get; set; } = "";


        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            RejestrOperacjiKod = "BANK";
            // The default is a pattern with placeholders in braces, and it is stored here exactly
            // as written.
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            // Only account-number identification is on by default, and every other IdentifyBy flag
            // starts false.
            IdentifyByAccountNumber = true;
            // Starts as an empty list, so callers can add mappings without checking for null.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public string WersjaBazy { get; set; }

        public string OperatorNazwa { get; set; }

        public bool ImportCreditTransactions { get; set; }

        public bool ImportDebitTransactions { get; set; }

        public string RejestrOperacjiKod { get; set; }

        public bool ImportOnlyPaymentDetails { get; set; }

        public string TabelaKursuSymbol { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignGroupNameAfterImport { get; set; }

        public bool IdentifyByAccountNumber { get; set; }

        public bool IdentifyByCompanyName { get; set; }

        public bool IdentifyByPersonalData { get; set; }

        public bool IdentifyByNIP { get; set; }

        public bool IdentifyByEmail { get; set; }

        public bool IdentifyBySymbol { get; set; }

        public bool IdentifyByDokumentFinansowy { get; set; }

        public bool IdentifyByNumerZamowienia { get; set; }

        public bool IdentifyByCustomIdentifier { get; set; }

        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }
}
