using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
  //header: XMLFile\Header\
  //dates: DO, DOP, DK, format: yyyy.MM.dd,
  //dok: ND tutaj jest puste; numery dokumentów (numery referencyjne) są przechowywane w elemencie ID
  //source: xml-PLN

  //virtual XML based base class: implements imports parsing - dot decimal sep, values in elements
  public class ImportXMLBSeCorpoNetBase : ImportXMLBankBSBase
  {
    /// <summary>
    /// Shared reader for eCorpoNet cooperative bank exports: "OPERACJA" elements, dot decimals,
    /// yyyy.MM.dd dates, UTF-8 unless a subclass sets another encoding.
    /// </summary>
    public ImportXMLBSeCorpoNetBase()
      : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "yyyy.MM.dd";
      Encoding = System.Text.Encoding.UTF8;
    }

    public override string ImporterName { get { return "BS (eCorpoNet)"; } }


    public override void Prepare(string fileName)
    {
      System.Diagnostics.Debug.Assert(
          !string.IsNullOrEmpty(fileName),
          "must be a non-empty string");

      string content;

      content = System.IO.File.ReadAllText(fileName, Encoding);
      content = this.CleanInvalidXmlChars(content);

      base.Prepare(content, Encoding);

      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");

    }//public override void Prepare(string fileName)

    public override void Prepare(string content, System.Text.Encoding enc)
    {
      content = this.CleanInvalidXmlChars(content);
      base.Prepare(content, enc);
      _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
    }


    protected override string CleanInvalidXmlChars(string xmlString)
    {
      xmlString = base.CleanInvalidXmlChars(xmlString);
      // Every ampersand is escaped unconditionally, so a file that already contains "&amp;" would
      // become "&amp;amp;".
      xmlString = xmlString.Replace("&", "&amp;");
      return xmlString;
    }//protected override string CleanInvalidXmlChars(string xmlString)

    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      //BANK_OPERATION - OPERACJA

      System.Xml.XmlElement xe = GetNextNode();
      #region xe_attributes

      string btid = "";
      if (xe["ND"] != null)
      {
        btid = xe["ND"].InnerText.Trim(); //numer dokumentu jest pusty
      }

      #endregion //xe_attributes

      #region OPERATION_DATE
      string btdt = ""; //data transaction
      //data operacji lokalnie
      if (xe["DO"] != null)
      {
        btdt = xe["DO"].InnerText;
      }
      //data operacji zagranicznie - przelewy zagraniczne jako pierwsza?
      if (xe["DOP"] != null)
      {
        btdt = xe["DOP"].InnerText;
      }
      System.DateTime btTransactionDate = base.DateParse(btdt);

      //data księgowania lokalnie
      if (xe["DK"] != null)
      {
        btdt = xe["DK"].InnerText;
      }
      System.DateTime btBookingDate = base.DateParse(btdt);


      //cel płatności czyli Rodzaj transakcji
      string btdesc = xe["TD"].InnerText.Trim();

      #endregion //OPERATION_DATE

      #region OPERATION_AMOUNT

      string btop = xe["OP"].InnerText.ToUpper(); //operacja - W, Ma
      // Spaces are removed before parsing, as amounts may carry thousand separators. Example: "1
      // 234.50" becomes 1234.50.
      string btav = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(xe["KW"].InnerText); //trim all spaces
      decimal btam = base.DecimalParse(btav);
      // Only "W" with a positive amount is negated, so an amount already negative in the file is
      // not flipped back to positive.
      if ((btop == "W") && (btam > 0))
      {
        btam *= -1;
      } //przeciwna wartosc na wyjsciu

      decimal btbl = new decimal(0.00);
      if (xe["SPO"] != null)
      {
        string btbs = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(xe["SPO"].InnerText); //trim all spaces
        btbl = base.DecimalParse(btbs);
      }

      #endregion //OPERATION_AMOUNT


      #region NAZWA_TRESC
      //L0, L1, L2, L3, L4, L5, L6, L7, L8, L9
      System.Xml.XmlElement xd;

      //temat "L0"
      string topic = "";
      xd = xe["L0"];
      if (xd != null)
      {
        topic = xd.InnerText.Trim();
      }

      //L1 + L2
      string nameB = "";
      {
        xd = xe["L1"];
        if (xd != null)
        {
          nameB += xd.InnerText.Trim();
        }

        xd = xe["L2"];
        if (xd != null)
        {
          nameB += xd.InnerText.Trim();
        }
      }

      //L3 + L4
      string receiverAccountNumber = "";
      {
        xd = xe["L3"];
        if (xd != null)
        {
          receiverAccountNumber += xd.InnerText.Trim();
        }

        xd = xe["L4"];
        if (xd != null)
        {
          receiverAccountNumber += xd.InnerText.Trim();
        }
      }


      //L5 ... L9
      string descJ = "";
      {
        // L5 to L9 are trimmed and joined with no separator.
        for (int i = 5; i < 10; i++)
        {
          xd = xe["L" + i.ToString()];
          if (xd != null)
          {
            descJ += xd.InnerText.Trim();
          }
        }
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
      // The topic from L0 goes after the account number and before the L5-L9 text.
      if (!string.IsNullOrEmpty(topic))
      {
        btNote += System.Environment.NewLine + topic;
      } //if topic notEmpty
      if (!string.IsNullOrEmpty(descJ))
      {
        btNote += System.Environment.NewLine + descJ;
      } //if descJ notEmpty
      // The final Trim drops the leading newline left when the name is empty.
      btNote = btNote.Trim();

      #endregion //NAZWA_TRESC

      TransactionBase tb = new TransactionBase
        (
          btid,
          btTransactionDate,
          btBookingDate,
          btam,
          btbl,
          btdesc,
          btNote,
          nameB,
          descJ,
          topic
        ); //TransactionBase tb

      return tb;
    }//public override ITransaction.ITransaction GetNextTransactionImplementation()
  }//public class ImportXMLBSeCorpoNetBase : ImportXMLBankBSBase  
}//namespace dorvaRel.Imports.Banks
