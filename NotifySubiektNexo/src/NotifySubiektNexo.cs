/*
 * Holds the import settings as a plain object graph that XmlSerializer can write and read back.
 * NotifySettings carries the import, identification, settlement and status options and owns one
 * DatabaseConnectivity for the server login. Constructors and property initializers supply the
 * defaults, so a new instance is usable as is. When settings are read from XML, the values in the
 * file then replace those defaults for the elements it contains.
 */
using System.Xml.Serialization;
using System;

namespace dorvaRel
{
    [Serializable()]
    public class NotifySettings
    {
        public NotifySettings()
        {
            // Created here so the connection settings are not null on a fresh instance, even
            // before any file is read.
            this.DatabaseConnectivity = new DatabaseConnectivity();

            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // The brace-delimited tokens stay as literal text in this template; nothing in this
            // class replaces them.
            BankStatementNumber = "WB {DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            ImportOnTransactionDate = true;

            ImportAccountNo = string.Empty;
            OperatorNazwa = "Szef firmy";

            KategoriaOperacji = "";
            AssignStatusNameAfterImport = "";
            AssignStatusNameDlaRozliczonych = "";
            AssignGroupNameAfterImport = "";

            // Starts as an empty list so callers can add mappings or iterate it without first
            // checking for null.
            ContractorAccountMapping = new System.Collections.Generic.List<INotify.StatementExportNotify.ContractorAccountMapping>();
        }

        public string ScriptSQLInit { get; set; } = "";

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it starts at 0; likewise every IdentifyBy flag and
        /// the other unassigned bools start as false.
        /// </summary>
        public int ImportProgram { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        public bool ImportOnlyPaymentDetails { get; set; }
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

        /// <summary>
        /// The XML element is named StatusKsiegowy rather than after the property. Renaming the
        /// property leaves the file format unchanged, but changing ElementName would stop values
        /// already saved under that element from loading into it.
        /// </summary>
        [XmlElement(ElementName = "StatusKsiegowy")]
        public string StatusKsiegowyWyciagu { get; set; } = "Nie podlega księgowaniu";
        public string StatusKsiegowyOperacji { get; set; } = "Nie podlega księgowaniu";
        public string TrybObslugiKsiegowej { get; set; } = "Brak";

        public string CustomIdentifierFormat { get; set; } = "";
        public string CustomIdentifierNazwaPolaWlasnego { get; set; } = "";
        /// <summary>
        /// Starts at 90 days when neither the file nor the caller sets it.
        /// </summary>
        public int IdentifyMaxPeriodInDays { get; set; } = 90;

        public bool RozliczajByDokumentFinansowy { get; set; }
        public bool RozliczajByKwota { get; set; }

        /// <summary>
        /// Stored as SetFlagSplata in XML, so the same rule as StatusKsiegowy applies when changing
        /// the element name.
        /// </summary>
        [XmlElement(ElementName = "SetFlagSplata")]
        public bool SetFlagSplataPrzelew { get; set; }
        public bool SetFlagSplataPozostale { get; set; }
        public bool SetKategoria { get; set; }

        public string KategoriaOperacji { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignStatusNameDlaRozliczonych { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public string FormatDokumentuHandlowego { get; set; } = "";
        public string FormatZamowienia { get; set; } = "";
        public System.Collections.Generic.List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // The (local) alias with a backslash names a SQL Server named instance on this
            // machine; the other connection fields start as empty strings.
            Host = "(local)\\INSERTNEXO";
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
