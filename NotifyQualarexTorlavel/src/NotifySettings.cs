/*
 * Holds import settings with default values set in constructors, so a fresh instance is ready to
 * use without further setup. NotifySettings creates its own DatabaseConnectivity, which keeps the
 * connection values. Any bool property the constructor does not assign starts as false. These are
 * ImportOnlyPaymentDetails, SetKategoria and every Identify flag except IdentifyByAccountNumber.
 */
using System;
using System.Collections.Generic;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        /// <summary>
        /// Sets the default for each import and identification option; any property not named here
        /// keeps its language default (false for bool).
        /// </summary>
        public NotifySettings()
        {
            // Created here so a new instance already has a DatabaseConnectivity with its own
            // defaults; the public setter can still replace it later.
            DatabaseConnectivity = new DatabaseConnectivity();
            ImportCreditTransactions = true;
            ImportDebitTransactions = true;
            CreateBankStatement = true;
            // The pattern is stored as given; none of its placeholders are expanded anywhere in
            // this class.
            BankStatementNumber = "R01/{yy}/######";
            BankStatementType = 0;
            TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
            ImportOnTransactionDate = true;
            ImportAccountNo = "";
            KategoriaOperacji = "";

            // The leading space is part of the stored value.
            Operator = " SZEF";
            Oddzial = "O00001";
            Magazyn = "M00001";
            KontrahentTechniczny = "K00001";

            AssignStatusNameAfterImport = "";
            AssignGroupNameAfterImport = "";

            // Of the Identify flags, only this one starts true.
            IdentifyByAccountNumber = true;
            // Starts as an empty list rather than null, so callers can add to it or enumerate it
            // at once.
            ContractorAccountMapping = new List<INotify.StatementExportNotify.ContractorAccountMapping>();
            CustomIdentifierFormat = "";
            CustomIdentifierNazwaPolaWlasnego = "";
            // Stored as a whole-number count of days; this class does nothing else with it.
            IdentifyMaxPeriodInDays = 30;

            FormatDokumentuHandlowego = "";
            FormatZamowienia = "";
        }

        public DatabaseConnectivity DatabaseConnectivity { get; set; }
        public string ImportAccountNo { get; set; }
        public bool ImportCreditTransactions { get; set; }
        public bool ImportDebitTransactions { get; set; }
        public bool CreateBankStatement { get; set; }
        public string BankStatementNumber { get; set; }
        public int BankStatementType { get; set; }

        public string TabelaKursuSymbol { get; set; }
        public bool ImportOnTransactionDate { get; set; }
        public bool ImportOnlyPaymentDetails { get; set; }
        public string Operator { get; set; }
        public string Oddzial { get; set; }
        public string Magazyn { get; set; }
        public string KontrahentTechniczny { get; set; }
        public bool SetKategoria { get; set; }
        public string KategoriaOperacji { get; set; }
        public string AssignStatusNameAfterImport { get; set; }
        public string AssignGroupNameAfterImport { get; set; }

        public bool IdentifyByAccountNumber { get; set; }
        public bool IdentifyByPersonalData { get; set; }
        public bool IdentifyByCompanyName { get; set; }
        public bool IdentifyByNIP { get; set; }
        public bool IdentifyByEmail { get; set; }
        public bool IdentifyBySymbol { get; set; }
        public bool IdentifyByDokumentFinansowy { get; set; }
        public bool IdentifyByNumerZamowienia { get; set; }
        public bool IdentifyByCustomIdentifier { get; set; }
        public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
        public string CustomIdentifierFormat { get; set; }
        public string CustomIdentifierNazwaPolaWlasnego { get; set; }
        public int IdentifyMaxPeriodInDays { get; set; }

        public string FormatDokumentuHandlowego { get; set; }
        public string FormatZamowienia { get; set; }

    }

    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            // The doubled backslash is a C# escape, so the string at runtime holds one backslash:
            // (local)\SQLEXPRESS.
            this.Host = "(local)\\SQLEXPRESS";
            // These three start as empty strings, not null.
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
