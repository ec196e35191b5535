/*
 * Reads an eCard card-transaction report. Prepare selects every tx element, and each
 * GetNextTransactionImplementation call turns the next one into a TransactionBase with an empty id
 * and a zero balance. Amounts use a comma decimal separator and dates use yyyy-MM-dd.
 */
using System;
using System.Text;
using ITransaction;


namespace dorvaRel.Imports.Banks
{
  public class ImportXMLeCardKarta : ImportXMLPlatnosciInternetoweBase
  {
    public ImportXMLeCardKarta()
      : base()
    {
      DecimalSeparator = ",";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
    }

    public override string ImporterName { get { return "eCard - Karty"; } }
    public override string TemplateDescription { get { return "Raport - Transakcje kartowe"; } }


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
      System.Xml.XmlNode xn = null; //xml node to pick correct items
      xe = GetNextNode();

      // The name of the tx element's parent is used as the transaction type and becomes the
      // description argument.
      string btType = xe.ParentNode.LocalName;

      DateTime btdt;
      //wyciągnij element z datą transakcji
      xn = xe.SelectSingleNode("*[local-name()='tx-date']");
      btdt = base.DateParse(xn.InnerText);

      decimal btam;
      xn = xe.SelectSingleNode("*[local-name()='amount']");
      btam = base.DecimalParse(xn.InnerText);

      xn = xe.SelectSingleNode("*[local-name()='net-amount']");
      if (xn != null) { decimal netAmt = base.DecimalParse(xn.InnerText ?? "0.00"); }

      string btdesc = "";
      xn = xe.SelectSingleNode("*[local-name()='order-description']");
      if (xn != null) { btdesc = xn.InnerText ?? ""; }

      string btNote = "";
      if (!string.IsNullOrEmpty(btdesc)) { btNote = btdesc; }
      btNote = btNote.Trim();


      // The one transaction date fills both date slots, and the order description serves as both
      // the note and the text field.
      ITransaction.ITransaction tb = new TransactionBase
        (
          "",
          btdt,
          btdt,
          btam,
          decimal.Zero,
          btType,
          btNote,
          "",
          btdesc,
          ""
        ); //TransactionBase tb

      return tb;
    }
  }//public class ImportXMLeCardKarta : ImportXMLPlatnosciInternetoweBase
}//namespace dorvaRel.Imports.Banks
