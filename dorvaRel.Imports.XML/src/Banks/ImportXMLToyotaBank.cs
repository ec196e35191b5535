using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
  //header: XMLFile\Header\
  //dates: ??, format: yyyy-MM-dd
  //source: xml-PLN

  public class ImportXMLToyotaBank : ImportXMLBankBSBase
  {
    /// <summary>
    /// Reads Toyota Bank statements from "operacja" elements; values live in child elements, the id
    /// in the "num" attribute.
    /// </summary>
    public ImportXMLToyotaBank() : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
      //czasami wystepuja przy toyota wiec
      //wyczyscic to: &
      NewestTransactionsOnTop = true;
    }

    public override string ImporterName { get { return "Toyota Bank Polska S.A."; } }


    public override void Prepare(string fileName)
    {
      System.Diagnostics.Debug.Assert(
          !string.IsNullOrEmpty(fileName),
          "must be a non-empty string");

      string content;

      content = System.IO.File.ReadAllText(fileName, Encoding);
      content = this.CleanInvalidXmlChars(content);
      base.Prepare(content, Encoding);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='operacja']");
    }

    public override void Prepare(string content, System.Text.Encoding enc)
    {
      content = this.CleanInvalidXmlChars(content);
      base.Prepare(content, enc);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='operacja']");
    }

    protected override string CleanInvalidXmlChars(string xmlString)
    {
      xmlString = base.CleanInvalidXmlChars(xmlString);

      // Escapes bare ampersands only when the file holds no "&amp;" at all, so a file that is
      // already escaped is not double-escaped; a file mixing both forms is left as it is.
      if (xmlString.Contains("&") && !xmlString.Contains("&amp;"))
      {
        xmlString = xmlString.Replace("&", "&amp;");
      } //if zawiera &
      return xmlString;
    }//protected override string CleanInvalidXmlChars(string xmlString)    


    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      // BANK_OPERATION - operacja
      System.Xml.XmlElement xe = GetNextNode();

      #region xe_attributes

      string btid = xe.Attributes["num"].InnerText;

      #endregion //xe_attributes

      #region OPERATION_DATA

      string btbd; //data ksiegowania
      if (xe["data_ksiegowa"] != null)
      {
        btbd = xe["data_ksiegowa"].InnerText;
      }
      else
      {
        btbd = "";
      }

      string btdt; //data transakcji
      if (xe["data"] != null)
      {
        btdt = xe["data"].InnerText;
      }
      else if (xe["data_waluty"] != null)
      {
        btdt = xe["data_waluty"].InnerText;
      }
      else
      {
        btdt = "";
      }

      // With no booking date, the transaction date is used for both, so an entry with only "data"
      // or "data_waluty" still parses.
      if (string.IsNullOrEmpty(btbd)) btbd = btdt;

      // bookingDate is parsed from btdt and transactionDate from btbd, and they are passed to
      // TransactionBase in that order.
      DateTime bookingDate = base.DateParse(btdt);
      DateTime transactionDate = base.DateParse(btbd);

      //cel płatności czyli Rodzaj transakcji
      string btdesc = xe["rodzaj"].InnerText;

      #endregion //OPERATION_DATA

      #region OPERATION_AMOUNT

      // "WN" marks money leaving the account and gets a negative sign; "MA" and any other value
      // keep the amount positive. Example: strona WN, kwota 12.50 gives -12.50.
      string btop = xe["strona"].InnerText.ToUpper();
      decimal btam = ((btop == "WN") ? -1 : 1) * base.DecimalParse((xe["kwota"].InnerText));

      //bookingbalance
      decimal btbl = new decimal(0.00);
      // Without "saldo_po_operacji" the balance stays 0.
      if (xe["saldo_po_operacji"] != null)
      {
        btbl = base.DecimalParse(xe["saldo_po_operacji"].InnerText);
      }

      #endregion //OPERATION_AMOUNT


      #region NAZWA_TRESC
      System.Xml.XmlElement xd;

      string nameB = "";

      {
        //nazwa1 - nazwa5
        for (int i = 1; i < 6; i++)
        {
          xd = xe["nazwa" + i.ToString()];
          nameB += (xd != null) ? xd.InnerText : "";
        }
      }

      //RECEIVERACCNR = ReceiverAccountNumber
      //PARTYACCOUNT
      string receiverAccountNumber = "";
      // The counterparty account is chosen by side: the receiver's ("rachunek_o") for WN, the
      // sender's ("rachunek_n") for MA.
      if (btop == "WN")  //wyjscie z naszego konta, zatem odbiorca
      {
        if (xe["rachunek_o"] != null)
        {
          receiverAccountNumber = xe["rachunek_o"].InnerText;
        }
      }
      if (btop == "MA")  //wejscie na nasze konto, zatem nadawca
      {
        if (xe["rachunek_n"] != null)
        {
          receiverAccountNumber = xe["rachunek_n"].InnerText;
        }
      }

      //tresc1 ... tresc5
      string descJ = "";
      for (int i = 1; i < 6; i++)
      {
        xd = xe["tresc" + i.ToString()];
        descJ += (xd != null) ? xd.InnerText : "";
      }


      // Note order is name, account, then payment text, each later part on its own line; empty
      // parts are skipped, so an empty name makes the note start with a newline.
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

      TransactionBase tb = new TransactionBase
        (
          btid,
          bookingDate,
          transactionDate,
          btam,
          btbl,
          btdesc,
          btNote,
          nameB,
          descJ,
          receiverAccountNumber
        ); //TransactionBase tb

      return tb;
    }
  }//public class ImportXMLToyotaBank : ImportXMLBankBSBase
}//namespace dorvaRel.Imports.Banks
