/*
 * Holds the options for importing transactions: the database connection and operator name, which
 * transaction directions to import, bank statement numbering, exchange rate table settings,
 * document codes, post-import status and group names, and the switches and account mappings for
 * identifying contractors. Every member is a public read-write property, and the constructor fills
 * in defaults so a new instance is usable without further setup.
 */
using System.Collections.Generic;

namespace dorvaRel
{
    /// <summary>
    /// Marked serializable so the runtime's serializers can persist the whole settings object,
    /// including the nested connection and mapping list.
    /// </summary>
    [System.Serializable()]
    public class NotifySettings
    {
        /// <summary>
        /// Property initializers like this one run before the constructor body.
        /// </summary>
        public string CustomIdentifierFormat { get; set; } = "";

        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        /// <summary>
        /// Leaves the boolean options it does not set at false.
        /// </summary>
        public NotifySettings()
        {
            this.DatabaseConnectivity = new DatabaseConnectivity();
            this.OperatorNazwa = "Administrator";

            this.ImportAccountNo = "";

            this.ImportCreditTransactions = true;
            this.ImportDebitTransactions = true;

            this.CreateBankStatement = true;
            // Brace-delimited tokens stay literal text here; this class does not expand them.
            this.BankStatementNumber = "#/{KBI}/{yyyy}";
            this.BankStatementType = 0;

            this.TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            this.TypKursu = 1;

            this.ImportOnTransactionDate = true;

            this.DokumentKodBPRozliczenieKontrahent = "BP_KROZ";
            this.DokumentKodBWRozliczenieKontrahent = "BW_KROZ";
            this.DokumentKodBPInne = "BP_IN";
            this.DokumentKodBWInne = "BW_IN";

            this.AssignStatusNameAfterImport = "";
            this.AssignGroupNameAfterImport = "";

            this.IdentifyByAccountNumber = true;

            // Starts as an empty list, so callers can add mappings without a null check unless the
            // setter later assigns null.
            this.ContractorAccountMapping = new List<INotify.StatementExportNotify.ContractorAccountMapping>();
        }

        #region connectivity
        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public string OperatorNazwa { get; set; }
        #endregion

        #region Ustawienia importu danych
        public string ImportAccountNo { get; set; }

        public bool ImportCreditTransactions { get; set; }

        public bool ImportDebitTransactions { get; set; }

        public bool CreateBankStatement { get; set; }

        public string BankStatementNumber { get; set; }

        public int BankStatementType { get; set; }

        public string TabelaKursuSymbol { get; set; }

        public int TypKursu { get; set; }

        public string DokumentKodBPRozliczenieKontrahent { get; set; }

        public string DokumentKodBWRozliczenieKontrahent { get; set; }

        public string DokumentKodBPInne { get; set; }

        public string DokumentKodBWInne { get; set; }

        /// <summary>
        /// Not set by the constructor, so it defaults to false.
        /// </summary>
        public bool IdentyfikacjaPlatnosciPodzielonej { get; set; }

        public bool ImportOnTransactionDate { get; set; }

        public bool ImportOnlyPaymentDetails { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignGroupNameAfterImport { get; set; }
        #endregion

        #region Identyfikacja Kontrahentów
        public bool IdentifyByAccountNumber { get; set; }

        /// <summary>
        /// Of the identification switches, only account-number matching is turned on by the
        /// constructor; this one and the rest below start false.
        /// </summary>
        public bool IdentifyByPersonalData { get; set; }

        public bool IdentifyByCompanyName { get; set; }

        public bool IdentifyBySymbol { get; set; }

        public bool IdentifyByNIP { get; set; }

        public bool IdentifyByEmail { get; set; }

        public bool IdentifyByDokumentFinansowy { get; set; }

        public bool IdentifyByNumerZamowienia { get; set; }

        public bool IdentifyByCustomIdentifier { get; set; }

        public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
        #endregion
    }
}
