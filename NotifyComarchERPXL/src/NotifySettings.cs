/*
 * Holds the import configuration as a serializable object whose constructor fills in defaults.
 * NotifySettings owns one DatabaseConnectivity and a list of ContractorAccountMapping entries,
 * both created in the constructor, so a new instance starts with every reference property
 * non-null. Boolean flags the constructor does not assign, such as ImportOnlyPaymentDetails and
 * most identification flags, stay false.
 */
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "ADMIN";
            WersjaBazy = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // Default statement number template; its braced tokens stay as literal text within
            // this class.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            SymbolZapisuUK = "UK";
            SymbolZapisuOK = "OK";
            ImportAccountNo = "";
            BankStatementType = 0;
            ImportOnTransactionDate = true;

            TypKursu = "Średni NBP";
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";

            // Of the identification flags, only matching by account number is on by default.
            IdentifyByAccountNumber = true;

            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";

            ContractorAccountMapping = new List<ContractorAccountMapping>();
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string OperatorNazwa { get; set; }
        public string WersjaBazy { get; set; }

        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public string SymbolZapisuUK { get; set; }
        public string SymbolZapisuOK { get; set; }
        public string ImportAccountNo { get; set; }
        public int BankStatementType { get; set; }

        public string TypKursu { get; set; }
        public string TabelaKursuSymbol { get; set; }

        public bool ImportOnTransactionDate { get; set; }
        public bool ImportOnlyPaymentDetails { get; set; }
        public bool IdentifyByAccountNumber { get; set; }
        /// <summary>
        /// Set by an initializer that runs before the constructor body, so new instances start with
        /// a 30-day window even though the constructor never assigns it.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
                
        /// <summary>
        /// The setter accepts any list, including null, replacing the one made by the constructor.
        /// </summary>
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // Defaults to a named instance on the local machine, while database, login and
            // password start as empty strings.
            Host = @"(local)\COMARCH_ERP_XL";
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
