/*
 * Holds import settings as one serializable object whose constructor and initializers supply the
 * defaults. Of the identification switches only IdentifyByAccountNumber starts true; the others,
 * like ImportOnlyPaymentDetails, keep the bool default false, and TitleSplitRegex, having no
 * initializer, starts null.
 */
using System.Collections.Generic;
using INotify;

namespace dorvaRel
{
    [System.Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Property initializers run before the constructor body, so a new instance starts with a
        /// 30-day period and an empty custom format.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public string CustomIdentifierFormat { get; set; } = "";
        
        public NotifySettings()
        {
            // A fresh connectivity object keeps this property non-null on new instances, starting
            // with host "localhost" and empty database and credentials.
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "admin";
            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // Template with brace-delimited tokens, stored as a plain string; nothing in this
            // class expands them.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            ImportOnTransactionDate = true;
            IdentifyByAccountNumber = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            // Starts as an empty list rather than null, so callers can add mappings or enumerate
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
        /// <summary>
        /// Znaki rozdzielające fragmenty tytułu przenoszone do pola Tyt2 (puste: białe znaki).
        /// </summary>
        public string TitleSplitRegex { get; set; }
        public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }
}
