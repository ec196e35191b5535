/*
 * Holds the options of a bank statement import as one serializable settings object, with defaults
 * assigned in the constructor or by property initializers. NotifySettings owns a
 * DatabaseConnectivity instance for connection details and a list of contractor account mappings.
 * The other members are flat values for import filters, statement numbering, account numbers, the
 * exchange-rate table pattern, contractor identification and settlement flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {

        /// <summary>
        /// Any property not assigned here and without an initializer keeps the CLR default. That
        /// means null for WersjaBazy and AssignStatusNameDlaRozliczonych, and false for
        /// ImportOnlyPaymentDetails and every IdentifyBy and RozliczajBy flag except
        /// IdentifyByAccountNumber.
        /// </summary>
        public NotifySettings()
        {
            // Created here so DatabaseConnectivity is not null after construction, with all four
            // of its strings starting empty.
            this.DatabaseConnectivity = new DatabaseConnectivity();

            //inne ustawienia:
            this.OperatorNazwa = "";
            this.ImportCreditTransactions = true;
            this.ImportDebitTransactions = true;
            this.CreateBankStatement = true;
            this.WzorzecDokumentu = "WB";
            this.SymbolDokumentu = "WB";
            // Pattern mixing literal text with brace-delimited tokens; the constructor only stores
            // it.
            this.BankStatementNumber = "{SYMBOL} {DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            this.BankStatementType = 0;

            this.ImportOnTransactionDate = true;
            this.ImportWithNoteData = false;

            this.KontoKsiegowe = "130";
            this.KontoKontrahentowOdbiorcy = "201-1-1-X";
            this.KontoKontrahentowDostawcow = "202-1-1-X";
            this.KontoKontrahentowTechniczne = "205";
            this.KontoPracownikow = "234";

            // Stored as text and taken once, when the object is built, from the current year. It
            // does not follow the clock afterwards.
            this.RokKsiegowy = DateTime.Today.Year.ToString();
            this.TypKursu = 3;// po nr 3 wybieramy tabele NBP
            this.TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}"; // tabela 1 dzień przed datą importu

            this.AssignStatusNameAfterImport = "";
            this.AssignGroupNameAfterImport = "";

            this.IdentifyByAccountNumber = true;
            // Starts as an empty list rather than null, so mappings can be added straight away;
            // the public setter can still replace it with null.
            this.ContractorAccountMapping = new List<INotify.StatementExportNotify.ContractorAccountMapping>();
            this.MapujBezposrednioNaKontoKsiegowe = true;
        }

        #region połączenie z bazą
        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string WersjaBazy { get; set; }
        public string OperatorNazwa { get; set; }
        #endregion połączenie z bazą

        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string WzorzecDokumentu { get; set; }
        public string SymbolDokumentu { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        /// <summary>
        /// The initializer gives an empty string instead of null even though the constructor never
        /// assigns it.
        /// </summary>
        public string ScriptSQLBeforeImportTransaction { get; set; } = "";
        public bool ImportOnlyPaymentDetails { get; set; }
        public bool ImportWithNoteData { get; set; }

        public string RokKsiegowy { get; set; }
        public string KontoKsiegowe { get; set; }
        //Konta przeciwstawne:
        public string KontoKontrahentowOdbiorcy { get; set; }
        public string KontoKontrahentowDostawcow { get; set; }
        public string KontoKontrahentowTechniczne { get; set; }  //wpływ/wypływ gdy nieprzypisany kontrahent
        public string KontoPracownikow { get; set; }
        public int TypKursu { get; set; }
        public string TabelaKursuSymbol { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignStatusNameDlaRozliczonych { get; set; }
        public string AssignGroupNameAfterImport { get; set; }

        #region ustawienia identyfikacji kontrahenta na podstawie numeru rachunku i informacji w tytule płatnoci

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByDokumentHandlowy { get; set; }
        /// <summary>
        /// Defaults to 30 through the initializer, which runs before the constructor body; the
        /// constructor does not override it.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyBySymbol { get; set; }

        public string FormatDokumentuHandlowego { get; set; } = "";
        #endregion


        #region ustawienia rozliczania

        public bool RozliczajByDokumentHandlowy { get; set; }
        public bool RozliczajByKwota { get; set; }
        #endregion

        #region ustawienia mapowania konta wyciagu na konta kontrahenta
        public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
        public bool MapujBezposrednioNaKontoKsiegowe { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds the host, database name, login and password as separate strings.
    /// </summary>
    public class DatabaseConnectivity
    {
        /// <summary>
        /// All four values start as empty strings rather than null, so reading them right after
        /// construction yields "".
        /// </summary>
        public DatabaseConnectivity()
        {
            Host = "";
            Database = "";
            UserLogin = "";
            UserPassword = "";
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }

    }
}
