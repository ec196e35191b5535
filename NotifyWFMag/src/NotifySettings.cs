/*
 * Holds the configuration for importing bank statement transactions into a database: connection
 * details, document numbering masks, switches that choose how a transaction's partner is
 * identified, settlement and advance-payment options, and per-contractor account mappings. The
 * class is shaped for XmlSerializer, with public get/set properties, a public parameterless
 * constructor and XmlElement renames. The constructors set the defaults, so a new object is usable
 * on its own. When XmlSerializer reads a file it builds the object through that constructor first,
 * so any property whose element is absent keeps its default. DatabaseConnectivity is serialized as
 * a nested child element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Auto-property initializers run before the constructor body, so these four defaults hold
        /// alongside the ones assigned there.
        /// </summary>
        public string CustomIdentifierFormat { get; set; } = "";
        public int IdentifyMaxPeriodInDays { get; set; } = 30;
        public bool UtworzZaliczkePOPWDataUstalona { get; set; } = true;
        public bool UtworzZaliczkeBPBWDataUstalona { get; set; } = true;

        /// <summary>
        /// Bool properties not assigned here start false, which leaves every IdentifyBy switch
        /// except account number off. PracownikNazwa starts null. A DatabaseConnectivity and an
        /// empty mapping list are created so neither is null on a new object.
        /// </summary>
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            UzytkownikNazwa = "";
            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            TypKursu = "{NBP-1D}";
            MaskaBP = "BP/######/$$";
            MaskaBW = "BW/######/$$";
            MaskaPO = "PO/######/$$";
            MaskaPW = "PW/######/$$";
            OkresNumeracji = 1;
            IdentifyByAccountNumber = true;
            // Both format defaults are written in regular-expression syntax. Read that way, this
            // one matches text such as "F/125/2024", and the next matches "ZO 12/24" or
            // "ZD12/2024", since the space is optional.
            FormatDokumentuHandlowego = "F/[0-9]{1,}/[0-9]{2,4}";
            FormatZamowienia = "(ZO|ZD)[ ]{0,1}[0-9]{1,}/[0-9]{2,4}";
            ImportAccountNumberForUnknownPartner = "";
            ImportNewAccountNumbers = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            ContractorAccountMapping = new System.Collections.Generic.List<ContractorAccountMapping>();
        }
        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string UzytkownikNazwa { get; set; }
        public string PracownikNazwa { get; set; }
        public string ImportAccountNo { get; set; }
        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        public string TypKursu { get; set; }
        public string MaskaPO { get; set; }
        public string MaskaPW { get; set; }
        public string MaskaBP { get; set; }
        public string MaskaBW { get; set; }
        public bool NumeracjaZalezna { get; set; }
        public int OkresNumeracji { get; set; }

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByCompanyNameShort { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public bool IdentifyByZamowienie { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }
        public string FormatDokumentuHandlowego { get; set; }
        public string FormatZamowienia { get; set; }

        /// <summary>
        /// XmlSerializer writes and reads this property under the element name UtworzRozrachunek.
        /// The property can be renamed without changing the file format, but changing ElementName
        /// would stop existing XML with that element from filling it.
        /// </summary>
        [XmlElement(ElementName = "UtworzRozrachunek")]
        public bool RozliczByDokumentFinansowy { get; set; }
        public bool RozliczByKwota { get; set; }

        public bool RozliczByCustomIdentifier { get; set; }      
        public bool RozrachunkiWWalucieBazowej { get; set; }

        /// <summary>
        /// Same renaming: the POPW variant takes the unsuffixed element name, while the BPBW
        /// variant below is stored under its own property name.
        /// </summary>
        [XmlElement(ElementName = "UtworzZaliczkeGdyBrakRozliczenia")]
        public bool UtworzZaliczkeGdyBrakRozliczeniaPOPW { get; set; }
        public bool UtworzZaliczkeGdyBrakRozliczeniaBPBW { get; set; }
        public bool PlatnoscGdyZaliczkaPOPW { get; set; }
        public bool PlatnoscGdyZaliczkaBPBW { get; set; }

        /// <summary>
        /// The POPW variant again maps to the unsuffixed element, so files using that name fill
        /// only this property and not the BPBW one.
        /// </summary>
        [XmlElement(ElementName = "PodepnijZaliczkePodZamowienie")]
        public bool PodepnijZaliczkePOPWPodZamowienie { get; set; }
        public bool PodepnijZaliczkeBPBWPodZamowienie { get; set; }

        public bool ImportOnlyPaymentDetails { get; set; }
        public string ImportAccountNumberForUnknownPartner { get; set; }
        public bool ImportNewAccountNumbers { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    /// <summary>
    /// Connection settings nested in NotifySettings. The constructor points Host at a named SQL
    /// Server instance on the local machine and leaves the database name and credentials empty.
    /// </summary>
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            Host = @"(local)\SQLSERVER2014";
            Database = string.Empty;
            UserLogin = string.Empty;
            UserPassword = string.Empty;
        }
        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// These two timeouts get their defaults from initializers, since the constructor does not
        /// set them.
        /// </summary>
        public int ConnectionTimeout { get; set; } = 30;
        public int CommandTimeout { get; set; } = 60;
    }
}
