/*
 * Holds the import and customer-identification options together with the SQL Server connection
 * details, and gives each a default when constructed. The NotifySettings constructor creates a new
 * DatabaseConnectivity and an empty mapping list, so a freshly constructed instance does not start
 * with either of those references null. Some options take their defaults from property
 * initializers instead of the constructor. Properties given neither stay at the type default,
 * which is false for the bools.
 */
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dorvaRel
{
    [Serializable()]
    public class NotifySettings
    {
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            WersjaBazy = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // Default statement number template; the braced tokens are kept as literal text, and
            // nothing in this class expands them.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            ImportOnTransactionDate = true;
            ImportAccountNo = string.Empty;
            IdentifyByAccountNumber = true;
            IdentifyByCompanyName = false;
            IdentifyByPersonalData = false;
            IdentifyByNIP = false;
            IdentifyBySymbol = false;
            ImportNewAccountNumbers = false;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            ContractorAccountMapping = new List<ContractorAccountMapping>();
        }
        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string WersjaBazy { get; set; }
        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        /// <summary>
        /// Not set by the constructor, like IdentyfikacjaPlatnosciPodzielonej, IdentifyByEmail,
        /// IdentifyByDokumentFinansowy, IdentifyByNumerZamowienia and IdentifyByCustomIdentifier,
        /// so each is false on a new instance.
        /// </summary>
        public bool ImportOnlyPaymentDetails { get; set; }
        public bool IdentyfikacjaPlatnosciPodzielonej { get; set; }
        public string ImportAccountNo { get; set; }
        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }

        public bool IdentifyByCustomIdentifier { get; set; }
        /// <summary>
        /// Has no initializer and is not set in the constructor, so it is null on a new instance,
        /// unlike the other format strings, which start as "".
        /// </summary>
        public string CustomAccountNumberFormat { get; set; }
        public string ScriptSQLInit { get; set; } = "";
        public string ScriptSQLBeforeImportTransaction { get; set; } = "";
        public bool ImportNewAccountNumbers { get; set; }
        public string CustomIdentifierFormat { get; set; } = "";
        public string CustomIdentifierNazwaPolaWlasnego { get; set; } = "";
        /// <summary>
        /// Defaults to 30, and nothing here checks the range, so zero or negative values are stored
        /// as given.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public string FormatDokumentuHandlowego { get; set; } = "";
        public string FormatZamowienia { get; set; } = "";
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // The verbatim string keeps the backslash between the (local) alias and the instance
            // name literal.
            Host = @"(local)\InsertGT";
            Database = string.Empty;
            UserLogin = "sa";
            UserPassword = string.Empty;
        }
        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
    }
}
