using System;
using System.Text;
using ITransaction;


namespace dorvaRel.Imports.Banks
{
  //ostatni element type= 
  //"CHARGEBACK_FEE" - Opłata za odrzucone płatności
  //"TRANSFER" - płatności
  //"SESSION_FEE" - opłaty za transakcje
  //"TRANSFER_FEE" - opłata za przelewy
  //"PROMO_TRANSFER" - płatności akcje marketingowe
  //"CORRECTION" - korekta
  //"FOREIGN_FEE" - płatności spoza PL


  //nie dotyczy
  //"TRANSCOUNTERPARTY"


  public class ImportXMLGoPay : ImportXMLPlatnosciInternetoweBase
  {
    /// <summary>
    /// Reads GoPay clearing files where each "movement" or "stornoMovement" element is one entry
    /// and all values are attributes.
    /// </summary>
    public ImportXMLGoPay()
      : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "dd.MM.yyyy";
      Encoding = System.Text.Encoding.UTF8;
      // Entries are taken in file order, oldest first.
      NewestTransactionsOnTop = false;
    }

    public override string ImporterName { get { return "GoPay"; } }
    public override string TemplateDescription { get { return "GoPay - clearing"; } }


    public override void Prepare(string fileName)
    {
      base.Prepare(fileName);
      PrepareInternal();
    } //public override void Prepare(string fileName)

    public override void Prepare(string content, System.Text.Encoding enc)
    {
      base.Prepare(content, enc);
      PrepareInternal();
    }


    private void PrepareInternal()
    {
      _xmlNodeList = _xmlDoc.SelectNodes("//*[(local-name()='movement') or (local-name()='stornoMovement')]");
    }


    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      System.Xml.XmlElement xe = GetNextNode();

      // The grandparent element is looked up but not used further.
      var gopayOrderNode = xe.ParentNode.ParentNode;


      string btid;
      // A missing attribute is read as an empty string by GetAttribute.
      btid = xe.GetAttribute("accountMovementId");
      if (btid == null) { btid = ""; }

      string btdesc;
      btdesc = xe.GetAttribute("type");
      if (btdesc == null) { btdesc = ""; }

      DateTime btdt; //data operacji
      btdt = base.DateParse(xe.Attributes["datePerformed"].InnerText);

      decimal btam;
      btam = base.DecimalParse(xe.Attributes["amount"].InnerText);


      string payerName;
      payerName = xe.GetAttribute("counterpartyName");
      if (payerName == null) { payerName = ""; }


      string orderId = xe.GetAttribute("orderId");
      if (orderId == null) { orderId = ""; }

      string btTitle = payerName;
      // The order id is stored in the account number field with an "orderId:" prefix, so it always
      // holds text even for an empty id.
      string btFromAccountNo = "orderId:" + orderId;

      string btNote = "";
      if (!string.IsNullOrEmpty(btTitle)) { btNote += btTitle; }
      if (!string.IsNullOrEmpty(btFromAccountNo)) { btNote += System.Environment.NewLine + btFromAccountNo; }
      btNote = btNote.Trim();

      // Both dates are datePerformed and the balance is always zero, since the file carries none.
      ITransaction.ITransaction tb = new TransactionBase
        (
          btid,
          btdt,
          btdt,
          btam,
          decimal.Zero,
          btdesc,
          btNote,
          btTitle,
          btFromAccountNo,
          ""
        ); //TransactionBase tb

      return tb;
    }

  } //public class ImportXMLGoPay : ImportXMLPlatnosciInternetoweBase
} //namespace dorvaRel.Imports.Banks
