/*
 * Holds the import options with their defaults and a nested database connection object, all set
 * through public properties. The constructor gives every listed setting a starting value, and the
 * nested object and mapping list start non-null. Properties it leaves unset keep the language
 * defaults: false, 0 or null.
 */
using System;
using System.Collections.Generic;

namespace dorvaRel
{
  [Serializable]
  public class NotifySettings
  {
    public NotifySettings()
    {
      // Created here so DatabaseConnectivity starts non-null, and its own constructor fills in the
      // connection defaults.
      DatabaseConnectivity = new DatabaseConnectivity();
      WersjaBazy = "";
      ImportCreditTransactions = true;
      ImportDebitTransactions = true;
      CreateBankStatement = true;
      BankStatementNumber = "WB/BANK/{yyyy}/{MM}/****";
      BankStatementType = 0;
      ImportOnTransactionDate = true;
      ImportAccountNo = "";
      TabelaKursuSymbol = "{NBP-1D}/A/NBP/{yyyy}";
      AssignStatusNameAfterImport = "";
      AssignGroupNameAfterImport = "";
      IdentifyByAccountNumber = true;
      // Starts as an empty list rather than null, so mappings can be added to it directly.
      ContractorAccountMapping = new List<INotify.StatementExportNotify.ContractorAccountMapping>();
    }

    public DatabaseConnectivity DatabaseConnectivity { get; set; }
    public string WersjaBazy { get; set; }
    public bool ImportCreditTransactions { get; set; }
    public bool ImportDebitTransactions { get; set; }
    public bool CreateBankStatement { get; set; }
    public string BankStatementNumber { get; set; }
    public int BankStatementType { get; set; }
    public bool ImportOnTransactionDate { get; set; }
    /// <summary>
    /// This flag and the other unassigned bools here start false.
    /// </summary>
    public bool ImportOnlyPaymentDetails { get; set; }
    public string ImportAccountNo { get; set; }
    public bool ImportujDoOperacjiBankowych { get; set; }
    public string TabelaKursuSymbol { get; set; }
    public bool SetRozliczanaFlag { get; set; }
    public bool SetRozliczanaFlagForAny { get; set; }
    public string AssignStatusNameAfterImport { get; set; }
    /// <summary>
    /// This string is not assigned anywhere here, so it starts as null, unlike the neighbouring
    /// status and group names, which start as "".
    /// </summary>
    public string AssignStatusNameDlaRozliczonych { get; set; }
    public string AssignGroupNameAfterImport { get; set; }
    /// <summary>
    /// Property initializers like this one run before the constructor body, so they hold even
    /// though the constructor does not mention them.
    /// </summary>
    public string ScriptSQLBeforeImportTransaction { get; set; } = "";

    public bool IdentifyByAccountNumber { get; set; }
    public bool IdentifyByPersonalData { get; set; }
    public bool IdentifyByCompanyName { get; set; }
    public bool IdentifyByNIP { get; set; }
    public bool IdentifyByEmail { get; set; }
    public bool IdentifyBySymbol { get; set; }
    public bool IdentifyByDokumentFinansowy { get; set; }
    public bool IdentifyByNumerZamowienia { get; set; }
    public bool IdentifyByCustomIdentifier { get; set; }
    public string CustomIdentifierFormat { get; set; } = "";

    public bool RozliczajByDokumentHandlowy { get; set; }
    public bool RozliczajByKwota { get; set; }
    /// <summary>
    /// Starts at 30 unless a caller sets another value.
    /// </summary>
    public int IdentifyMaxPeriodInDays { get; set; } = 30;
    public List<INotify.StatementExportNotify.ContractorAccountMapping> ContractorAccountMapping { get; set; }
    public string FormatDokumentuHandlowego { get; set; } = "";
    public string FormatZamowienia { get; set; } = "";
  }
  public class DatabaseConnectivity
  {
    public DatabaseConnectivity()
    {
      // The doubled backslash is a C# escape, so the stored host string contains a single
      // backslash.
      Host = "(local)\\ENOVA";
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
