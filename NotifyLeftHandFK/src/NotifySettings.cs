using System;
using System.Collections.Generic;

namespace dorvaRel
{
    /// <summary>
    /// Marked [Serializable], with a public getter and setter on every property; the constructor
    /// below supplies defaults for a newly created instance.
    /// </summary>
    [Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Turns on credit import, debit import, statement creation, import on transaction date and
        /// identification by account number. Sets the remaining strings to empty, except
        /// OperatorNazwa, TabelaKursuSymbol and the two contractor account values, which get fixed
        /// values.
        /// </summary>
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "admin";
            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            BankStatementNumber = "";
            BankStatementType = 0;


            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";

            ImportOnTransactionDate = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";

            RokObrotowy = "";

            KontoKontrahentowOdbiorcy = "200-X";
            KontoKontrahentowDostawcow = "201-X";

            IdentifyByAccountNumber = true;

            // Starts as an empty list rather than null, so callers can add mappings or iterate
            // without a null check.
            ContractorAccountMapping = new List<INotify.StatementExportNotify.ContractorAccountMapping>();
        }
        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string OperatorNazwa { get; set; }
        public string ImportAccountNo { get; set; }

        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }

        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }

        public string TabelaKursuSymbol { get; set; }

        public bool ImportOnTransactionDate { get; set; }

        /// <summary>
        /// Not set in the constructor, so it stays false, as do the IdentifyBy flags below other
        /// than IdentifyByAccountNumber.
        /// </summary>
        public bool ImportOnlyPaymentDetails { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }

        public string RokObrotowy { get; set; }

        public string KontoKontrahentowOdbiorcy { get; set; }
        public string KontoKontrahentowDostawcow { get; set; }

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByNumerDokumentu { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }
        /// <summary>
        /// Set by an initializer instead of in the constructor; empty unless changed.
        /// </summary>
        public string CustomIdentifierFormat { get; set; } = "";
        /// <summary>
        /// Defaults to 30 days when nothing else is assigned.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    /// <summary>
    /// Holds the values for a database connection; the constructor sets Host to "localhost" and the
    /// other three properties to empty strings, so none of them start as null.
    /// </summary>
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            Host = "localhost";
            Database = String.Empty;
            UserLogin = String.Empty;
            UserPassword = String.Empty;
        }
        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
    }
}
