/*
 * Holds the import and identification settings as one serializable object, with defaults for a new
 * instance. The NotifySettings constructor fills in statement, identification and post-import
 * values and creates a DatabaseConnectivity holding the connection details. Property initializers
 * run before the constructor body, so every property starts with a value.
 */
using INotify.StatementExportNotify;
using System.Collections.Generic;

namespace dorvaRel
{
    [System.Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Defaults to 30 through its initializer rather than the constructor.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public string CustomIdentifierFormat { get; set; } = "";

        /// <summary>
        /// Turns on credit and debit import, statement creation and account-number identification.
        /// The other Identify flags and ImportOnlyPaymentDetails are never assigned, so they stay
        /// false.
        /// </summary>
        public NotifySettings()
        {
            // Created here so a default instance never has a null connection object.
            DatabaseConnectivity = new DatabaseConnectivity();

            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // A template string with brace-delimited tokens, kept as given.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;

            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            ImportOnTransactionDate = true;

            IdentifyByAccountNumber = true;

            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";

            // Starts empty rather than null, so callers can add to it or enumerate it at once.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string ImportAccountNo { get; set; }
        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        public string TabelaKursuSymbol { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        public bool ImportOnlyPaymentDetails { get; set; }

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByCompanyNameShort { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyByDokumentHandlowy { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }

        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    public class DatabaseConnectivity
    {
        /// <summary>
        /// Host defaults to localhost, and the remaining fields start as empty strings rather than
        /// null.
        /// </summary>
        public DatabaseConnectivity()
        {
            Host = "localhost";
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
