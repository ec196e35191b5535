/*
 * Reads transactions from an XML export whose Transaction elements are found by local name at any
 * depth, so any namespace in the file is ignored. Both Prepare overloads let the base load the
 * document and then replace its node list. GetNextTransactionImplementation reads one
 * Transaction's child elements, also by local name, into a TransactionBase.
 */
using ITransaction;
using dorvaRel.Base.Helpers;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
  public class ImportXMLRCIBank : ImportXMLBankBase
  {
    #region Metody

    /// <summary>
    /// Amounts use a comma decimal separator, dates are yyyy-MM-dd, and text is Windows-1250.
    /// </summary>
    public ImportXMLRCIBank() : base()
    {
      DecimalSeparator = ",";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = Encoding.GetEncoding("windows-1250");
    }

    public override string ImporterName => "RCI Bank";

    public override void Prepare(string fileName)
    {
      base.Prepare(fileName);

      // Matching on local-name() finds Transaction elements wherever they are nested and whatever
      // namespace they carry. This replaces whatever node list base.Prepare built.
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='Transaction']");
    }

    public override void Prepare(string content, Encoding enc)
    {
      base.Prepare(content, enc);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='Transaction']");
    }

    /// <summary>
    /// The date, amount and balance elements are required, because a missing one throws a
    /// NullReferenceException; a missing text element leaves its text empty. The transaction id
    /// is always empty.
    /// </summary>
    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      var node = GetNextNode();

      DateTime valDate, transDate;
      string nodeText = "";

      //data księgowania
      nodeText = node.SelectSingleNode("*[local-name()='effectiveDate']").InnerText.Substring(0, 10);
      valDate = DateParse(nodeText);

      //data wykonania
      nodeText = node.SelectSingleNode("*[local-name()='bookingDate']").InnerText.Substring(0, 10);
      transDate = DateParse(nodeText);

      decimal value = 0.0m;
      nodeText = node.SelectSingleNode("*[local-name()='transactionAmount']").InnerText;
      value = DecimalParse(nodeText);

      decimal saldo = 0.0m;
      nodeText = node.SelectSingleNode("*[local-name()='balanceAfterTransaction']").InnerText;
      saldo = DecimalParse(nodeText);

      string type = (node.SelectSingleNode("*[local-name()='transactionType']")?.InnerText ?? "").Trim();
      string accountName = (node.SelectSingleNode("*[local-name()='beneficiaryName']")?.InnerText ?? "").Trim();
      string description = (node.SelectSingleNode("*[local-name()='transactionTitle']")?.InnerText ?? "").Trim();
      // Spaces are removed from the account number so it comes out as one continuous string of
      // characters.
      string accountNo = (node.SelectSingleNode("*[local-name()='beneficiaryAccount']")?.InnerText ?? "").RemoveSpaces().Trim();

      string details = "";

      // Parts are joined with leading newlines. The final Trim drops the leading newline that
      // remains when there is no beneficiary name.
      if (!string.IsNullOrEmpty(accountName))
      { details += accountName; }
      if (!string.IsNullOrEmpty(accountNo))
      { details += Environment.NewLine + accountNo; }
      if (!string.IsNullOrEmpty(description))
      { details += Environment.NewLine + description; }

      details = details.Trim();

      return new TransactionBase("", valDate, transDate, value, saldo, type, details, accountName, description, accountNo);
    }

    #endregion Metody
  }
}
