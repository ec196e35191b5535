/*
 * Holds the notification and import settings as a serializable object whose parameterless
 * constructor fills in defaults, and a separate DatabaseConnectivity object with its own host,
 * database and login defaults. The NotifySettings constructor creates its DatabaseConnectivity and
 * an empty mapping list, so every reference-type property of a new instance starts non-null.
 */
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;

namespace dorvaRel
{

    [Serializable]
    public class NotifySettings
    {
        public string Firma { get; set; } = "";

        /// <summary>
        /// Only the properties assigned here get non-default values. ImportOnlyPaymentDetails,
        /// IdentifyByCompanyName, IdentifyByPersonalData and IdentifyByNIP start false, so
        /// IdentifyByAccountNumber is the only identify flag that is on by default.
        /// </summary>
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            ImportAccountNo = "";
            KontoKsiegowe = "130";
            KontoKontrahentowOdbiorcy = "200-1-X";
            KontoKontrahentowDostawcow = "200-2-X";
            KontoKontrahentowTechniczne = "200";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // This is a template of brace-delimited tokens rather than a literal number, and the
            // tokens are kept here as plain text.
            BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
            BankStatementType = 0;
            ImportOnTransactionDate = true;
            IdentifyByAccountNumber = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            // The list starts empty instead of null, so callers can add mappings or enumerate it
            // without a null check.
            ContractorAccountMapping = new List<ContractorAccountMapping>();
            MapujBezposrednioNaKontoKsiegowe = true;
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string ImportAccountNo { get; set; }
        public bool ImportCreditTransactions { get; set; } 
        public bool ImportDebitTransactions { get; set; } 
        public bool CreateBankStatement { get; set; } 
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        public string KontoKsiegowe { get; set; }
        public string KontoKontrahentowOdbiorcy { get; set; }
        public string KontoKontrahentowDostawcow { get; set; }
        public string KontoKontrahentowTechniczne { get; set; }
        public bool ImportOnlyPaymentDetails { get; set; }
        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByNIP { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
        public bool MapujBezposrednioNaKontoKsiegowe { get; set; }
    }

    public class DatabaseConnectivity
    {
       
        public DatabaseConnectivity()
        {
            // Host and port are kept together in one string, defaulting to a local server on port
            // 5432.
            Host = "localhost:5432";
            Database = "";
            UserLogin = "varicouser";
            UserPassword = "DB_PASSWORD_PLACEHOLDER";
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
    }
}
