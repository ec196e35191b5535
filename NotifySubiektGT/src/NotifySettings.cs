/*
 * Holds the import settings as plain read/write properties, with every default set either by a
 * property initializer or in the constructor. Creating a NotifySettings also creates its
 * DatabaseConnectivity and an empty ContractorAccountMapping list, so neither starts out null.
 * Properties that neither sets keep the language default: false for bools, 0 for ints and null for
 * strings.
 */
using System.Collections.Generic;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    [System.Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Property initializers such as IdentifyMaxPeriodInDays = 30 run before this body, so
        /// values set here win where both exist. Values not listed, such as IdentifyByEmail or
        /// ImportProgram, stay false or 0.
        /// </summary>
        public NotifySettings()
        {
            // Nested settings object, created here so callers can set Host, Database and the rest
            // without a null check first.
            this.DatabaseConnectivity = new DatabaseConnectivity();
            this.WersjaBazy = "";
            this.ImportCreditTransactions = true;
            this.ImportDebitTransactions = true;
            this.CreateBankStatement = true;

            // Brace-delimited tokens are stored as literal text; nothing in this class expands
            // them.
            this.BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            this.BankStatementType = 0;
            this.TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            this.TypKursu = 1;

            this.ImportOnTransactionDate = true;
            this.ImportAccountNo = string.Empty;

            this.OperatorNazwa = "Szef Szef";
            // Of the identification switches, only identification by account number is on by
            // default.
            this.IdentifyByAccountNumber = true;
            this.IdentifyByCompanyName = false;
            this.IdentifyByPersonalData = false;
            this.IdentifyByNIP = false;
            this.IdentifyBySymbol = false;
            this.ImportNewAccountNumbers = false;

            this.KategoriaOperacji = "";
            this.AssignStatusNameAfterImport = "";
            this.AssignStatusNameDlaRozliczonych = "";
            this.AssignGroupNameAfterImport = "";

            // Starts as an empty list rather than null, so callers can add mappings or iterate at
            // once.
            this.ContractorAccountMapping = new List<ContractorAccountMapping>();
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public string WersjaBazy { get; set; }

        public bool ImportCreditTransactions { get; set; }

        public bool ImportDebitTransactions { get; set; }

        public bool CreateBankStatement { get; set; }

        public string BankStatementNumber { get; set; }

        public int BankStatementType { get; set; }

        public string KategoriaWyciagu { get; set; } = "";

        public string TabelaKursuSymbol { get; set; }

        public int TypKursu { get; set; }

        public string CustomIdentifierFormat { get; set; } = "";

        public string CustomIdentifierNazwaPolaWlasnego { get; set; } = "";

        /// <summary>
        /// Defaults to 30; no range check is applied when it is set.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        public string FormatDokumentuHandlowego { get; set; } = "";

        public string FormatZamowienia { get; set; } = "";

        /// <summary>
        /// Both the underpayment and overpayment tolerances default to 0.0m.
        /// </summary>
        public decimal TolerancjaKwotyRozliczeniaNiedoplata { get; set; } = 0.0m;

        public decimal TolerancjaKwotyRozliczeniaNadplata { get; set; } = 0.0m;

        public string ScriptSQLInit { get; set; } = "";

        public string ScriptSQLBeforeImportTransaction { get; set; } = "";

        public bool ImportOnTransactionDate { get; set; }

        public bool ImportujOpisOperacjiDoPolaOpis { get; set; }

        public bool ImportOnlyPaymentDetails { get; set; }

        public bool IdentyfikacjaPlatnosciPodzielonej { get; set; }

        public int ImportProgram { get; set; }

        public string ImportAccountNo { get; set; }

        public string OperatorNazwa { get; set; }

        public bool IdentifyByAccountNumber { get; set; }

        public bool IdentifyByCompanyName { get; set; }

        public bool IdentifyByPersonalData { get; set; }

        public bool IdentifyByNIP { get; set; }

        public bool IdentifyByEmail { get; set; }

        public bool IdentifyBySymbol { get; set; }

        public bool IdentifyByDokumentFinansowy { get; set; }

        public bool IdentifyByNumerZamowienia { get; set; }

        public bool IdentifyByCustomIdentifier { get; set; }

        public bool RozliczajByDokumentFinansowy { get; set; }

        public bool RozliczajByDokumentFinansowyCesja { get; set; }

        public bool RozliczajByDokumentFinansowyGdyInnyPlatnik { get; set; }

        public bool RozliczajByKwota { get; set; }

        public bool RozliczajByKwotaCesja { get; set; }

        /// <summary>
        /// Has neither an initializer nor a constructor assignment, so it starts as null, unlike
        /// the other strings here, which start empty.
        /// </summary>
        public string CustomAccountNumberFormat { get; set; }

        public bool ImportNewAccountNumbers { get; set; }

        public bool SetFlagGenerujTytulem { get; set; }

        public bool SetKategoria { get; set; }

        public string KategoriaOperacji { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignStatusNameDlaRozliczonych { get; set; }

        public string AssignGroupNameAfterImport { get; set; }

        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    /// <summary>
    /// Holds the connection parameters as four strings with defaults set in the constructor; the
    /// class does not build a connection string itself.
    /// </summary>
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            this.Host = "(local)\\InsertGT";
            this.Database = string.Empty;
            this.UserLogin = "sa";
            // The password defaults to empty and is kept as a plain string property.
            this.UserPassword = string.Empty;
        }

        public string Host { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
