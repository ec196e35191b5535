/*
 * Serializable settings for importing bank statement transactions, with every default set in the
 * constructors. NotifySettings nests a DatabaseConnectivity and a list of contractor account
 * mappings, and a freshly constructed instance has both non-null because the constructor creates
 * them. Their public setters can still replace them.
 */
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        public NotifySettings()
        {
            DatabaseConnectivity = new DatabaseConnectivity();
            OperatorNazwa = "SZEF";
            ImportAccountNo = "";
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // Kept as a template string with brace and hash placeholders. Nothing in this class
            // expands them.
            BankStatementNumber = "RB1/{yy}/00000#";
            BankStatementType = 0;
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            ImportOnTransactionDate = true;
            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";
            // Account-number matching is the only identification flag turned on here. The other
            // Identify flags and ImportOnlyPaymentDetails are never assigned, so they keep the
            // bool default of false.
            IdentifyByAccountNumber = true;
            // Starts empty rather than null, so a fresh instance can be iterated or added to at
            // once.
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
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }
        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByCompanyNameShort { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity() {
            // The backslash form names an instance on the local server. The other three fields
            // start as empty strings, not null.
            Host = @"(local)\RESET2";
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
