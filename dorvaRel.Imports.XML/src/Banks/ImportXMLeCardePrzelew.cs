/*
 * Reads an eCard ePrzelewy report. Prepare selects every tx element, and each
 * GetNextTransactionImplementation call maps the next one to a TransactionBase. The parent
 * element's name becomes the description. Payer name, account number and order number are optional
 * and fall back to empty strings. The note joins whichever of them are non-empty with newlines.
 */
using System;
using System.Text;
using ITransaction;


namespace dorvaRel.Imports.Banks
{
  public class ImportXMLeCardePrzelew : ImportXMLPlatnosciInternetoweBase
  {
    public ImportXMLeCardePrzelew()
      : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
    }

    public override string ImporterName { get { return "eCard - ePrzelewy"; } }
    public override string TemplateDescription { get { return "Raport - ePrzelewy"; } }


    public override void Prepare(string fileName)
    {
      base.Prepare(fileName);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='tx']");
    } //public override void Prepare(string fileName)

    public override void Prepare(string content, System.Text.Encoding enc)
    {
      base.Prepare(content, enc);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='tx']");
    }


    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      System.Xml.XmlElement xe; //operations element
      xe = GetNextNode();

      // The tx element's parent element name serves as the transaction description.
      string btdesc = xe.ParentNode.LocalName;

      DateTime btdt;
      System.Xml.XmlNode xnDate;
      //wyciągnij element z datą transakcji
      xnDate = xe.SelectSingleNode("*[local-name()='tx-date']");
      btdt = base.DateParse(xnDate.InnerText);

      decimal btam;
      xnDate = xe.SelectSingleNode("*[local-name()='amount']");
      btam = base.DecimalParse(xnDate.InnerText);

      string payerName;
      xnDate = xe.SelectSingleNode("*[local-name()='accountname']");
      // A missing accountname, accountno or order-number element gives an empty string, so the
      // note and constructor never receive null.
      payerName = xnDate != null ? xnDate.InnerText : null;
      if (payerName == null) { payerName = ""; }

      string payerAccountNo;
      xnDate = xe.SelectSingleNode("*[local-name()='accountno']");
      payerAccountNo = xnDate != null ? xnDate.InnerText : null;
      if (payerAccountNo == null) { payerAccountNo = ""; }

      xnDate = xe.SelectSingleNode("*[local-name()='order-number']");
      string btTitle = xnDate != null ? xnDate.InnerText : null;
      if (btTitle == null) { btTitle = ""; }

      string btNote = "";
      if (!string.IsNullOrEmpty(payerName)) { btNote += payerName; }
      if (!string.IsNullOrEmpty(payerAccountNo)) { btNote += System.Environment.NewLine + payerAccountNo; }
      if (!string.IsNullOrEmpty(btTitle)) { btNote += System.Environment.NewLine + btTitle; }
      // The trim removes the leading newline left when the payer name is empty. For example,
      // account "123" and order "A1" give "123", a newline, then "A1".
      btNote = btNote.Trim();


      // The id is empty and the balance is zero, and the order number is passed as the title
      // argument.
      ITransaction.ITransaction tb = new TransactionBase
        (
          "",
          btdt,
          btdt,
          btam,
          decimal.Zero,
          btdesc,
          btNote,
          payerName,
          btTitle,
          payerAccountNo
        ); //TransactionBase tb

      return tb;
    }

  } //public class ImportXMLeCardePrzelew : ImportXMLPlatnosciInternetoweBase
} //namespace dorvaRel.Imports.Banks
