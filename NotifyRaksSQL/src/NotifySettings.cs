/*
 * Holds the settings for an import of bank transactions into a database, with defaults for every
 * option. Building a NotifySettings also builds a DatabaseConnectivity and an empty mapping list,
 * so both start non-null. Property setters, such as a deserializer's, can then replace any
 * default.
 */
using System.Collections.Generic;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    [System.Serializable]
    public class  NotifySettings
    {
        /// <summary>
        /// Set by an initializer rather than the constructor, so it is already 30 when the
        /// constructor body runs.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public string CustomIdentifierFormat { get; set; } = "";

        /// <summary>
        /// Members not assigned here keep language defaults: the Identify flags other than
        /// IdentifyByAccountNumber, ImportOnlyPaymentDetails, SetKategoria and both SetFlag options
        /// start false.
        /// </summary>
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();            
            OperatorNazwa = "ADMIN";
            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // The braces are kept as literal text; no substitution happens in this class.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            ImportOnTransactionDate = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            SymbolDokumentu = "WB";
            IdentifyByAccountNumber = true;
            // An empty list lets callers add or enumerate without a null check, unless a setter
            // later assigns null.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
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
        public bool SetKategoria { get; set; }
        /// <summary>
        /// Not set in the constructor, so it starts null, unlike the other strings, which start
        /// empty.
        /// </summary>
        public string KategoriaOperacji { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public string SymbolDokumentu { get; set; }
        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }        
        public bool IdentifyByCompanyNameShort { get; set; }
        public bool IdentifyByNIP { get; set; }               
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }
        public bool SetFlagRozrachunekPrzelewy { get; set; }
        public bool SetFlagRozrachunekPozostale { get; set; }        
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }       
    }

    /// <summary>
    /// Connection details; every string starts empty except Host.
    /// </summary>
    public class DatabaseConnectivity
    {
        public string ConfigDatabase { get; set; } = "";
        public string Host { get; set; }
        public string Database { get; set; } = "";
        public string UserLogin { get; set; } = "";
        public string UserPassword { get; set; } = "";

        public DatabaseConnectivity()
        {
            Host = "localhost";
        }
    }
}
