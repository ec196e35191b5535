/*
 * Holds serializable settings as a plain data object with no behaviour of its own. The
 * NotifySettings constructor gives most properties a default, so a new instance is usable before
 * stored values are written over it. It also creates its nested DatabaseConnectivity and an empty
 * ContractorAccountMapping list, so neither is null on a fresh instance.
 */
using INotify.StatementExportNotify;
using System.Collections.Generic;

namespace dorvaRel
{
    [System.Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Properties not set here keep other values: ImportOnlyPaymentDetails,
        /// ImportWithoutAccountNo and every IdentifyBy flag except IdentifyByAccountNumber start
        /// false, and KontoPracownikow starts null.
        /// </summary>
        public NotifySettings()
        {
            this.DatabaseConnectivity = new DatabaseConnectivity();
            this.ImportAccountNo = "";
            this.ImportCreditTransactions = true;
            this.ImportDebitTransactions = true;
            this.CreateBankStatement = true;
            this.Dziennik = "WB";
            this.TypDokumentu = "WB";
            // The braced tokens here and in BankStatementNumber are stored as literal text, since
            // nothing in this class substitutes them.
            this.NazwaTransakcji = "emSzmal 3: {NAZWA_WYCIAGU}";
            this.BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            this.BankStatementDescription = "emSzmal 3: Wyciąg bankowy";
            this.BankStatementType = 0;
            this.ImportOnTransactionDate = true;
            this.TypKursu = 3;
            this.KursWaluty = "{NBP-1D}";
            this.KontoKsiegoweRachunkuBankowego = "";
            this.KontoKontrahentowOdbiorcy = "201-X";
            this.KontoKontrahentowDostawcow = "202-X";
            this.KontoKontrahentowTechniczne = "211";
            this.IdentifyByAccountNumber = true;
            // In regular-expression syntax this matches text such as "F/12/2023": F, a slash, one
            // or more digits, a slash, then two to four digits.
            this.FormatDokumentuHandlowego = "F/[0-9]{1,}/[0-9]{2,4}";
            // Matches ZO or ZD, an optional single space, digits, a slash and two to four digits,
            // so both "ZO 5/24" and "ZD5/2024" fit.
            this.FormatZamowienia = "(ZO|ZD)[ ]{0,1}[0-9]{1,}/[0-9]{2,4}";
            this.AssignStatusNameAfterImport = "";
            this.AssignGroupNameAfterImport = "";
            // Starts empty rather than null, so entries can be added without a null check.
            this.ContractorAccountMapping = new List<ContractorAccountMapping>();
            this.MapujBezposrednioNaKontoKsiegowe = true;
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        public string ImportAccountNo { get; set; }

        public bool ImportCreditTransactions { get; set; }

        public bool ImportDebitTransactions { get; set; }

        public bool CreateBankStatement { get; set; }

        public string Dziennik { get; set; }

        public string TypDokumentu { get; set; }

        public string NazwaTransakcji { get; set; }

        public string BankStatementNumber { get; set; }

        public string BankStatementDescription { get; set; }

        public int BankStatementType { get; set; }

        public bool ImportOnTransactionDate { get; set; }

        public bool ImportOnlyPaymentDetails { get; set; }

        public bool ImportWithoutAccountNo { get; set; }

        public int TypKursu { get; set; }

        public string KursWaluty { get; set; }

        public string KontoKsiegoweRachunkuBankowego { get; set; }

        /// <summary>
        /// Unlike the other account strings, this has no default and is null on a new instance.
        /// </summary>
        public string KontoPracownikow { get; set; }

        public string KontoKontrahentowOdbiorcy { get; set; }

        public string KontoKontrahentowDostawcow { get; set; }

        public string KontoKontrahentowTechniczne { get; set; }

        /// <summary>
        /// The initializer runs before the constructor body, so this starts as an empty string even
        /// though the constructor never sets it.
        /// </summary>
        public string ScriptSQLBeforeImportTransaction { get; set; } = "";

        public bool IdentifyByAccountNumber { get; set; }

        public bool IdentifyByDokumentFinansowy { get; set; }

        public bool IdentifyByZamowienie { get; set; }

        public bool IdentifyByPersonalData { get; set; }

        public bool IdentifyByCompanyName { get; set; }

        public bool IdentifyByCompanyNameShort { get; set; }

        public bool IdentifyByNIP { get; set; }

        public bool IdentifyByEmail { get; set; }

        public bool IdentifyByCustomIdentifier { get; set; }

        public string CustomIdentifierFormat { get; set; } = "";

        /// <summary>
        /// Defaults to 30 through its initializer, because the constructor leaves it alone.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 30;

        public string FormatDokumentuHandlowego { get; set; }

        public string FormatZamowienia { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignGroupNameAfterImport { get; set; }

        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }

        public bool MapujBezposrednioNaKontoKsiegowe { get; set; }
    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // The doubled backslash is a C# escape, so the stored host is "(local)\WAPRO" with a
            // single backslash. The other three fields start empty, not null.
            this.Host = "(local)\\WAPRO";
            this.Database = string.Empty;
            this.UserLogin = string.Empty;
            this.UserPassword = string.Empty;
        }

        public string Host { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
