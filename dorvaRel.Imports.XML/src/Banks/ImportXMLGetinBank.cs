/*
 * Reads a Getin bank XML statement: after the base class loads the document, Prepare selects every
 * OPERACJA element, and each GetNextTransactionImplementation call takes the next one from
 * GetNextNode and maps it to a TransactionBase. Either Prepare overload must run before any
 * transaction is read, because it is what fills _xmlNodeList. The amount's sign comes from STRONA,
 * the date from DATA_TRANSAKCJI or DATA_WALUTY, and the note from name, account and text lines
 * joined by newlines.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
  //header: XMLFile\Header\
  //dates: DATA_TRANSAKCJI, DATA_WALUTY, format: yyyy-MM-dd
  //source: xml-PLN

  public class ImportXMLGetinBank : ImportXMLBankBase
  {
    public ImportXMLGetinBank()
      : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
    }

    public override string ImporterName { get { return "Getin Noble Bank SA"; } }


    public override void Prepare(string fileName)
    {
      base.Prepare(fileName);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
    }

    public override void Prepare(string content, System.Text.Encoding enc)
    {
      base.Prepare(content, enc);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
    }


    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      // OPERACJA
      System.Xml.XmlElement xe = GetNextNode();

      #region xe_attributes

      // This format gives no document number, so every transaction gets an empty id.
      string btid = "";

      #endregion //xe_attributes

      #region OPERATION_DATA

      // DATA_TRANSAKCJI and DATA_WALUTY must both be present as elements, because InnerText is
      // read without a null check; only their text may be empty.
      string transactionDateText = xe["DATA_TRANSAKCJI"].InnerText; //transaction date

      var bankDate = xe["DATA_WALUTY"].InnerText;

      // An empty transaction date falls back to the value date, and that one date is used for both
      // the transaction and booking dates below.
      DateTime btTransactionDate = base.DateParse(string.IsNullOrEmpty(transactionDateText) ? bankDate : transactionDateText);

      //cel płatności czyli Rodzaj transakcji
      string btdesc = "";

      #endregion //OPERATION_DATA

      #region OPERATION_AMOUNT

      string btop = xe["STRONA"].InnerText.ToUpper();
      // Only STRONA "D", compared in upper case, negates the parsed KWOTA. For example, "d" with
      // 12.50 gives -12.50, and any other side keeps 12.50.
      decimal btam = ((btop == "D") ? -1 : 1) * base.DecimalParse((xe["KWOTA"].InnerText));

      #endregion //OPERATION_AMOUNT


      #region NAZWA_TRESC
      System.Xml.XmlElement xd;

      string nameB = "";

      {
        //NAZWA1 - NAZWA4
        for (int i = 1; i < 5; i++)
        {
          // NAZWA1 to NAZWA4 are joined with no separator and no trimming, and missing elements
          // add nothing.
          xd = xe["NAZWA" + i.ToString()];
          nameB += (xd != null) ? xd.InnerText : "";
        }
      }

      //RECEIVERACCNR = ReceiverAccountNumber
      //PARTYACCOUNT
      string receiverAccountNumber = xe["RACHUNEK"].InnerText;

      //TRESC1 ... TRESC4
      string descJ = "";
      for (int i = 1; i < 5; i++)
      {
        xd = xe["TRESC" + i.ToString()];
        descJ += (xd != null) ? xd.InnerText : "";
      }


      string btNote = "";
      if (!string.IsNullOrEmpty(nameB))
      {
        btNote += nameB;
      } //if nameB notEmpty
      if (!string.IsNullOrEmpty(receiverAccountNumber))
      {
        btNote += System.Environment.NewLine + receiverAccountNumber;
      } //if receiverAccountNumber notEmpty
      if (!string.IsNullOrEmpty(descJ))
      {
        btNote += System.Environment.NewLine + descJ;
      } //if descJ notEmpty

      #endregion //NAZWA_TRESC

      // The balance is fixed at zero, and the account number is passed as the last argument.
      TransactionBase tb = new TransactionBase
        (
          btid,
          btTransactionDate,
          btTransactionDate,
          btam,
          new decimal(0.0),
          btdesc,
          btNote,
          nameB,
          descJ,
          receiverAccountNumber
        ); //TransactionBase tb

      return tb;
    }
  }//public class ImportXMLGetinBank : ImportXMLBankBase
}//namespace dorvaRel.Imports.Banks
