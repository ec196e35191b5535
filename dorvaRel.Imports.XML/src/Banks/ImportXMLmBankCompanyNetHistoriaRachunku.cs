/*
 * Imports a bank's account-history XML report whose rows are tr elements of report/section/table.
 * Invalid XML characters are removed from the text before the base class loads it. Each row's
 * cells are read by position. The fifth cell is a semicolon-separated text whose prefixed parts
 * give the counterparty, account, title and transaction number.
 */
using ITransaction;
using System;
using System.Collections.Generic;
using System.Text;

namespace dorvaRel.Imports.Banks
{
  public class ImportXMLmBankCompanyNetHistoriaRachunku : ImportXMLBankBase
  {
    public override string ImporterName => "mBank (CompanyNet) - Historia rachunku XML";
    public override string TemplateDescription => @"Historia rachunku XML";

    public ImportXMLmBankCompanyNetHistoriaRachunku()
       : base()
    {
      // Amounts use a comma separator, dates are dd.MM.yyyy, and the text is ISO-8859-2.
      DecimalSeparator = ",";
      DateTimeFormat = "dd.MM.yyyy";
      Encoding = Encoding.GetEncoding("iso-8859-2");
    }

    public override void Prepare(string fileName)
    {
      string content = System.IO.File.ReadAllText(fileName, Encoding);
      // Both overloads clean the text before base.Prepare, so characters that XML forbids do not
      // make loading fail. The file overload reads the text itself and passes the cleaned string
      // on.
      content = CleanInvalidXmlChars(content);
      base.Prepare(content, Encoding);

      // The tr rows are matched by local name, so a namespace on the rows still matches, though
      // report, section and table must carry no namespace.
      _xmlNodeList = _xmlDoc.SelectNodes("report/section/table/*[local-name()='tr']");
    }

    public override void Prepare(string content, Encoding enc)
    {
      content = CleanInvalidXmlChars(content);
      base.Prepare(content, enc);

      _xmlNodeList = _xmlDoc.SelectNodes("report/section/table/*[local-name()='tr']");
    }

    /// <summary>
    /// Cells are taken by position: 0 is the date, 2 the amount and 4 the header text. A row with
    /// fewer than five child nodes throws on the index.
    /// </summary>
    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      var node = GetNextNode();

      string trId = "", title = "";

      //data księgowania
      DateTime valDate = DateParse(node.ChildNodes[0].InnerText.Substring(0, 10));//data księgowania

      string tempData = (node.ChildNodes[1].InnerText ?? "").Trim();

      decimal value = DecimalParse(node.ChildNodes[2].InnerText);
      string type = (node.ChildNodes[3].InnerText ?? "").Trim();
      string header = (node.ChildNodes[4].InnerText ?? "").Trim();

      //Rozdzieleniei
      string accountName = "";
      string accoutnNo = "";
      string desc = "";

      // The header is split on ';' and each part is matched by its exact, case-sensitive prefix.
      // For example, "od: X; na rach.: 123; tyt.: Y" gives name X, account 123 and title Y. A
      // later part with the same kind of prefix overwrites an earlier one, and parts with no known
      // prefix are dropped.
      string[] header2 = header.Split(';');
      foreach (string item in header2)
      {
        string h2 = item.Trim();
        if (!string.IsNullOrEmpty(h2))
        {
          if (h2.StartsWith("z rach.: "))
          {
            accoutnNo = h2.Remove(0, "z rach.: ".Length).Trim();
          }
          else if (h2.StartsWith("na rach.: "))
          {
            accoutnNo = h2.Remove(0, "na rach.: ".Length).Trim();
          }
          else if (h2.StartsWith("od: "))
          {
            accountName = h2.Remove(0, "od: ".Length).Trim();
          }
          else if (h2.StartsWith("dla: "))
          {
            accountName = h2.Remove(0, "dla: ".Length).Trim();
          }
          else if (h2.StartsWith("tyt.: "))
          {
            desc = h2.Remove(0, "tyt.: ".Length).Trim();
          }
          else if (h2.StartsWith("TNR: "))
          {
            trId = h2.Remove(0, "TNR: ".Length).Trim();
          }
        }
      }

      string details = "";

      if (!string.IsNullOrEmpty(accountName))
      { details += accountName; }
      if (!string.IsNullOrEmpty(accoutnNo))
      { details += Environment.NewLine + accoutnNo; }
      if (!string.IsNullOrEmpty(desc))
      { details += Environment.NewLine + desc; }

      // The booking date fills both date fields, and the transaction gets a zero balance and an
      // empty type.
      return new TransactionBase(trId, valDate, valDate, value, 0.0M, "", details, accountName, desc, accoutnNo);
    }
  }
}
