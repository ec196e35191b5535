/*
 * Holds the configuration for importing bank transactions as a plain settings object. Its
 * parameterless constructor sets the defaults, and the database connection details live in a
 * separate nested object. Nothing here reads or validates the values. The class is marked
 * serializable, and both classes expose parameterless constructors and public get/set properties.
 */
using System;
using System.Collections.Generic;
using INotify;
using INotify.StatementExportNotify;

namespace dorvaRel {
    [Serializable]
    public class NotifySettings {

        /// <summary>
        /// Defaults are set here rather than in property initializers, so a serializer that calls
        /// this constructor starts from these values before stored ones overwrite them.
        /// </summary>
        public NotifySettings() {
            DatabaseConnectivity = new DatabaseConnectivity();

            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            WzorzecDokumentu = "WB";
            SymbolDokumentu = "WB";
            // Stored as a template: the brace-delimited tokens are kept literally, and nothing in
            // this class substitutes them.
            BankStatementNumber = "{SYMBOL} {DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            ImportOnTransactionDate = true;
            ImportWithNoteData = false;
            KontoKsiegowe = "130";
            KontoKontrahentowOdbiorcy = "201-1-1-X";
            KontoKontrahentowDostawcow = "202-1-1-X";
            KontoKontrahentowTechniczne = "205";
            // Computed once at construction from the local date, so a default instance made in a
            // new year gets that year, as a string.
            RokKsiegowy = DateTime.Today.Year.ToString();
            TypKursu = 3;
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            IdentifyByAccountNumber = true;
            // Starts empty rather than null so callers can add mappings directly, though the
            // public setter can still replace it.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
            MapujBezposrednioNaKontoKsiegowe = true;
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }


        public bool ImportCreditTransactions { get; set; }

        public bool ImportDebitTransactions { get; set; }

        public bool CreateBankStatement { get; set; }

        public string WzorzecDokumentu { get; set; }

        public string SymbolDokumentu { get; set; }

        public string BankStatementNumber { get; set; }

        public int BankStatementType { get; set; }

        public bool ImportOnTransactionDate { get; set; }

        /// <summary>
        /// Not set in the constructor, so this flag and ImportWithoutAccountNo,
        /// IdentifyByPersonalData, IdentifyByCompanyName and ImportNewAccountNumbers default to
        /// false.
        /// </summary>
        public bool ImportOnlyPaymentDetails { get; set; }

        public bool ImportWithNoteData { get; set; }

        public bool ImportWithoutAccountNo { get; set; }

        public string RokKsiegowy { get; set; }


        public string KontoKsiegowe { get; set; }

        public string KontoKontrahentowOdbiorcy { get; set; }

        public string KontoKontrahentowDostawcow { get; set; }

        public string KontoKontrahentowTechniczne { get; set; }

        public int TypKursu { get; set; }

        public string TabelaKursuSymbol { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignGroupNameAfterImport { get; set; }

        public bool IdentifyByAccountNumber { get; set; }

        public bool IdentifyByPersonalData { get; set; }

        public bool IdentifyByCompanyName { get; set; }

        public bool ImportNewAccountNumbers { get; set; }

        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }

        public bool MapujBezposrednioNaKontoKsiegowe { get; set; }
    }

    /// <summary>
    /// The constructor sets a default database folder path and empty credentials, so login and
    /// password are not null on a new instance.
    /// </summary>
    public class DatabaseConnectivity {
        public DatabaseConnectivity() {
            Database = @"C:\Symfonia\MOJAFIRM\";
            UserLogin = string.Empty;
            UserPassword = string.Empty;
        }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
