/*
 * Reads bank entries from ISO 20022 camt.052 account reports and camt.053 statements and turns
 * each entry into a TransactionBase. Prepare has to run first. It drops the known default
 * namespaces so that plain XPath paths match, then collects the Ntry entry nodes.
 * GetNextTransactionImplementation turns one entry per call into a transaction.
 * DecodeTypOperacjiKod turns the bank's transaction codes into upper-case descriptions. The two
 * branches of that chain share state: the creditor's and debtor's related-party data fill the same
 * local variables, and the amount's sign decides which party's name and account win.
 */
using ITransaction;
using dorvaRel.Base.Helpers;
using System;
using System.Text;
using System.Xml;

namespace dorvaRel.Imports.Banks
{
  /// <summary>
  /// Importer for camt XML files. Dates are read from the first ten characters of date or date-time
  /// elements, and the entry's balance is always reported as zero.
  /// </summary>
  public class ImportXMLBOSiBOSSCamt : ImportXMLBankBase
  {
    #region Pola i właściwości

    public override string ImporterName => "BOŚ - iBOSS - format iso:20022";

    public override string TemplateDescription => @"Historia operacji (camt.052) / Wyciąg (camt.053) (xml)";

    #endregion Pola i właściwości

    #region Metody

    /// <summary>
    /// Sets the base-class parsing settings this format uses: dot decimal separator, yyyy-MM-dd
    /// dates, ISO-8859-2 text, and entries not ordered newest first.
    /// </summary>
    public ImportXMLBOSiBOSSCamt() : base()
    {
      DecimalSeparator = ".";
      DateTimeFormat = "yyyy-MM-dd";
      Encoding = Encoding.GetEncoding("iso-8859-2");
      NewestTransactionsOnTop = false;
    }

    /// <summary>
    /// Reads the whole file as text with the encoding set in the constructor. It then hands the
    /// text to the string overload, so both entry points go through the same namespace stripping
    /// and node selection.
    /// </summary>
    public override void Prepare(string fileName)
    {
      string content = System.IO.File.ReadAllText(fileName, Encoding);
      Prepare(content, Encoding);
    }

    /// <summary>
    /// Loads camt XML text and fills _xmlNodeList with its entries. Any failure, in loading or in
    /// selecting, ends in the single wrapped exception below.
    /// </summary>
    public override void Prepare(string content, Encoding enc)
    {
      try
      {
        // An XML document with a default namespace puts every element in that namespace, so
        // unprefixed paths such as /Document/... would select nothing without a namespace manager.
        // Removing the xmlns attribute puts the elements back in no namespace. Only these four
        // camt versions are stripped; a file using any other version keeps its namespace, and both
        // queries below return no entries.
        if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\""))
        { content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"", ""); }
        if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.08\""))
        { content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.08\"", ""); }
        if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\""))
        { content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\"", ""); }
        if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.04\""))
        { content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.04\"", ""); }

        _xmlDoc.LoadXml(content);
        // camt.052 keeps entries under BkToCstmrAcctRpt/Rpt. When that path yields nothing, the
        // file is taken to be a camt.053 statement with entries under BkToCstmrStmt/Stmt. A file
        // matching neither path leaves an empty list and raises no error.
        _xmlNodeList = _xmlDoc.SelectNodes("/Document/BkToCstmrAcctRpt/Rpt/Ntry");
        if (_xmlNodeList.Count == 0)
        {
          _xmlNodeList = _xmlDoc.SelectNodes("/Document/BkToCstmrStmt/Stmt/Ntry");
        }
      }
      catch (Exception e)
      {
        // Every exception is replaced by one with a fixed prefix, the original message, and the
        // full input text appended. The message therefore grows with the file size, and the
        // original exception type and stack trace are not kept.
        throw new Exception(@"Błąd pliku importu XML:" + e.Message + "\r\nDane:\r\n" + content);
      }
    }

    /// <summary>
    /// Builds one transaction from the next Ntry node. Amt and CdtDbtInd are required: if either is
    /// missing, InnerText is read on null and a NullReferenceException is thrown. Every other field
    /// falls back to an empty string or today's date.
    /// </summary>
    public override ITransaction.ITransaction GetNextTransactionImplementation()
    {
      // The returned node is an Ntry element, so every path below is relative to a single entry.
      var node = GetNextNode();

      XmlNode child = null;

      // The transaction id comes from InstrId, or from TxId when InstrId is absent, and stays
      // empty when neither exists. Only the first TxDtls of an entry is consulted, here and in all
      // lookups below.
      string trId = "";
      // Both dates start as today so that an entry without BookgDt or ValDt still gets a date.
      DateTime valDate = DateTime.Today;
      DateTime transDate = DateTime.Today;
      decimal value;
      decimal saldo;

      //to numer transakcji klienta
      child = node.SelectSingleNode("NtryDtls/TxDtls/Refs/InstrId");
      if (child != null)
      {
        trId = child.InnerText;
      }
      else
      {
        child = node.SelectSingleNode("NtryDtls/TxDtls/Refs/TxId");
        if (child != null) trId = child.InnerText;
      }

      //data wykonania
      child = node.SelectSingleNode("BookgDt/Dt");
      // Only the first ten characters are parsed, which fits the yyyy-MM-dd part of either a Dt or
      // a DtTm value. Text shorter than ten characters makes Substring throw.
      if (child != null)
        transDate = DateParse(child.InnerText.Substring(0, 10));

      //data wykonania
      child = node.SelectSingleNode("BookgDt/DtTm");
      // DtTm is checked after Dt, so when an entry has both, the date-time value wins.
      if (child != null)
        transDate = DateParse(child.InnerText.Substring(0, 10));

      //data księgowania
      child = node.SelectSingleNode("ValDt/Dt");
      if (child != null)
        valDate = DateParse(child.InnerText.Substring(0, 10));//data księgowania

      //data księgowania
      child = node.SelectSingleNode("ValDt/DtTm");
      // As with the booking date, ValDt/DtTm overrides ValDt/Dt when both are present.
      if (child != null)
        valDate = DateParse(child.InnerText.Substring(0, 10));//data księgowania

      // A leading plus sign and spaces are removed before parsing, and the text is parsed with
      // ImportBase.US rather than DecimalParse, matching the dot separator camt uses. Amt is
      // mandatory at this point.
      string nodeText = node.SelectSingleNode("Amt").InnerText.Replace("+", string.Empty).RemoveSpaces().Trim();
      value = decimal.Parse(nodeText, ImportBase.US);
      // camt amounts are unsigned, and the direction comes from CdtDbtInd. The comparison is exact
      // and case-sensitive, so only "DBIT" negates. For example, Amt 150.00 with DBIT gives
      // -150.00, and any other indicator value leaves the amount positive.
      if (node.SelectSingleNode("CdtDbtInd").InnerText == "DBIT")
      {
        value *= -1;
      }

      //saldo po transakcji
      saldo = 0.0m;

      //typ transakcji
      string type = "";
      // Type lookup runs only when a Domn element exists. The family code is decoded first, then
      // the domain code, and finally the raw domain code text is used. For example, a family code
      // mapped to a description returns it upper-cased. An unmapped family code, or one mapped to
      // an empty string, falls through; if Domn/Cd is also unmapped, its raw text becomes the
      // type. A mapped "-" is not empty, so it stops the chain.
      if (node.SelectSingleNode("BkTxCd/Domn") != null)
      {
        // Once Domn exists, Fmly/Cd must exist too, or InnerText is read on null and throws.
        type = DecodeTypOperacjiKod(node.SelectSingleNode("BkTxCd/Domn/Fmly/Cd").InnerText);
        if (string.IsNullOrEmpty(type)) //sprawdź gauz 'Cd' - Code
        {
          // Reached only when the family code decoded to an empty string. Domn/Cd must then exist,
          // for the same reason.
          type = DecodeTypOperacjiKod(node.SelectSingleNode("BkTxCd/Domn/Cd").InnerText);
        }
        if (string.IsNullOrEmpty(type))
        {
          type = node.SelectSingleNode("BkTxCd/Domn/Cd").InnerText;
        }
      }

      // details gathers every found name, address line, account and remittance text, one per line.
      // accountName, accountNo and description hold only the single chosen values.
      string details = "";
      string accountName = "";
      string description = "";
      string accountNo = "";

      // Creditor and debtor are processed in that order into the same variables. When both parties
      // are present, a debit entry keeps the creditor's name and account, otherwise the debtor's
      // overwrite them, while details keeps the lines of both parties.
      if (node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr") != null) //drugi rachunek w transakcji
      {
        // The name is taken from Cdtr/Nm, or from Cdtr/Pty/Nm when the direct Nm is missing.
        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Nm");
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Pty/Nm");
        }

        if (child != null)
        {
          nodeText = child.InnerText;
          if (!string.IsNullOrEmpty(nodeText))
          {
            // The bank may split a name into parts with '|'. Runs of two or more bars collapse to
            // one, then each bar becomes a line break. For example, "A||B|C" becomes "A", "B" and
            // "C" on three lines, with outer whitespace trimmed.
            accountName = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
            details += accountName + Environment.NewLine;
          }
        }

        // Only the first two AdrLine elements of the postal address are added to details; further
        // lines are ignored. The address never goes into accountName or accountNo.
        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr");
        if (child != null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[1]");
          nodeText = child != null ? child.InnerText : "";
          if (!string.IsNullOrEmpty(nodeText))
          {
            details += nodeText + Environment.NewLine;
          }

          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[2]");
          nodeText = child != null ? child.InnerText : "";
          if (!string.IsNullOrEmpty(nodeText))
          {
            details += nodeText + Environment.NewLine;
          }
        }

        // The account number is looked up as Othr/Id, then IBAN, then Other/Id, and the first
        // element found is used. If that element is empty, no later alternative is tried.
        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Othr/Id");
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/IBAN");
        }
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Other/Id");
        }
        if (child != null)
        {
          nodeText = child.InnerText;
          if (!string.IsNullOrEmpty(nodeText))
          {
            accountNo = nodeText;
            details += accountNo + Environment.NewLine;
          }
        }
      }

      // The debtor block mirrors the creditor block. The difference is that its name and account
      // replace the creditor's only under the rule in the comment above the creditor block.
      if (node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr") != null) //drugi rachunek w transakcji
      {
        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Nm");
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Pty/Nm");
        }

        if (child != null)
        {
          nodeText = child.InnerText;
          if (!string.IsNullOrEmpty(nodeText))
          {
            nodeText = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
            // value >= 0 treats a zero amount like a credit, so on a zero entry with both parties
            // present the debtor's name wins.
            if (value >= 0 || string.IsNullOrEmpty(accountName)) accountName = nodeText;
            details += nodeText + Environment.NewLine;
          }
        }

        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr");
        if (child != null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[1]");
          nodeText = child != null ? child.InnerText : "";
          if (!string.IsNullOrEmpty(nodeText))
          {
            details += nodeText + Environment.NewLine;
          }

          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[2]");
          nodeText = child != null ? child.InnerText : "";
          if (!string.IsNullOrEmpty(nodeText))
          {
            details += nodeText + Environment.NewLine;
          }
        }

        child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Othr/Id");
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/IBAN");
        }
        if (child == null)
        {
          child = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Other/Id");
        }
        if (child != null)
        {
          nodeText = child.InnerText;
          if (!string.IsNullOrEmpty(nodeText))
          {
            // The same sign rule applies separately to the account. A debit entry can therefore
            // show the creditor's name together with the debtor's account when the creditor had a
            // name but no account.
            if (value >= 0 || string.IsNullOrEmpty(accountNo)) accountNo = nodeText;
            details += nodeText + Environment.NewLine;
          }
        }
      }

      //opis
      child = node.SelectSingleNode("NtryDtls/TxDtls/RmtInf/Ustrd");
      if (child != null)
      {
        nodeText = child.InnerText;
        if (!string.IsNullOrEmpty(nodeText))
        {
          description = nodeText.Trim();
          details += description + Environment.NewLine;
        }
      }

      // Each added part ends with a newline, so trimming removes the trailing line break. An entry
      // with no parties and no remittance text ends with an empty details string.
      details = details.Trim();

      // Arguments follow the constructor's order: id, value date, booking date, amount, balance,
      // type, details, name, description, account.
      return new TransactionBase(trId, valDate, transDate, value, saldo, type, details, accountName, description, accountNo);
    }

    /// <summary>
    /// Maps a bank transaction code to its description with an exact, case-sensitive switch. Any
    /// code not listed, including null, returns an empty string. Codes mapped to an empty string
    /// cannot be told apart from unknown codes, so the caller's fallback treats them the same. The
    /// result is upper-cased with the current culture and cut to at most 250 characters.
    /// </summary>
    public static string DecodeTypOperacjiKod(string kod)
    {
      string result = "";

      switch (kod)
      {
        case "0094":
          result = @"obciążenie rachunku z tytułu opłat i prowizji";
          break;

        case "0096":
          result = @"obciążenie rachunku z tytułu opłat i prowizji - odsetki za TOD/ACA";
          break;

        case "0099":
          result = @"obciążenie rachunku w związku z przeksięgowaniem środków";
          break;

        case "1TCD":
          result = @"Obciążenie rachunku bieżącego, transakcja FM na rachunku zablokowanym";
          break;

        case "1TCG":
          result = @"Obciążenie rachunku bieżącego, transakcja FM";
          break;

        case "2PCD":
          result = @"OBC.RACH.BIEŻ.PROW/OP-E2GEN ES (kopia MI09)";
          break;

        case "2PCG":
          result = @"OBC.RACH.BIEŻ.PROW.I OP-E2GEN (kopia MI02)";
          break;

        case "2TCC":
          result = @"RB-RB E2GEN";
          break;

        case "2TCG":
          result = @"OBC.RACH.BIEŻ.PŁ.I BZ-E2GEN (kopia MI07)";
          break;

        case "2TDD":
          result = @"przelew wewnętrzny z rachunku ze statusem zablokowany";
          break;

        case "2TGC":
          result = @"UZNANIE RACH.BIEŻ. - E2GEN (kopia MI01)";
          break;

        case "3TCC":
          result = @"-";
          break;

        case "3TCG":
          result = @"-";
          break;

        case "BCCC":
          result = @"CIB WEW.KLI.BSK.C-C Z PROW. WN";
          break;

        case "BDCC":
          result = @"CIB DUŚ WEWN.BSK.Z PROWIZJĄ WN";
          break;

        case "BECC":
          result = @"CIB DUŚ WEWN.KLI.BSK.C-C Z PR";
          break;

        case "BFUS":
          result = @"CIB ZEWN.C-G URZĄD SKARBOWY";
          break;

        case "BICC":
          result = @"CIB WEWN.BSK.C-C Z PROWIZJĄ WN";
          break;

        case "BICG":
          result = @"CIB WEWN.BSK.C-G RACH.WIRTUALN";
          break;

        case "BMCC":
          result = @"obciążenie rachunku - konlolidacja środków";
          break;

        case "BNCC":
          result = @"obciązenie rachunku - konlolidacja środków";
          break;

        case "BOCC":
          result = @"";
          break;

        case "BOCG":
          result = @"CIB OBCY BANK Z PROWIZJĄ WN.";
          break;

        case "BSCC":
          result = @"CIB - przelewy płacowe";
          break;

        case "BUCG":
          result = @"CIB DUŚ OBCY BANK C-G Z PROWIZ";
          break;

        case "BWPL":
          result = @"CIB - automat. Zasilenie r-ku płacowego z r-ku podst.";
          break;

        case "BZUS":
          result = @"ZUS Z PROWIZJĄ WN";
          break;

        case "BZUT":
          result = @"CIB-DUŚ ZUS Z PROWIZJĄ WN";
          break;

        case "C011":
          result = @"UZNANIE TRAN DUE TO LOAN DISB";
          break;

        case "CIBT":
          result = @"przelew środków na rachunek lokaty";
          break;

        case "CKCG":
          result = @"CARDMAN WB.C-G DOK.S.BEZ PR.";
          break;

        case "CMP8":
          result = @"uznanie rachunku - wpłata gotówkowa";
          break;

        case "CP10":
          result = @"WYPŁATA RB 824";
          break;

        case "CP12":
          result = @"WYPLATA RB Z PROW. 812";
          break;

        case "CPCG":
          result = @"uznanie rachunku - wpłata gotówkowa";
          break;

        case "CR08":
          result = @"Wpłata osoby trzeciej w walucie";
          break;

        case "CR22":
          result = @"Wypłata gotówkowa z rachunku bieżącego (do autoryzacji) - SWE";
          break;

        case "CR24":
          result = @"Wypłata gotówki elektroniczna AWIZOWANA SWE";
          break;

        case "CR25":
          result = @"Wypłata gotówki elektroniczna AWIZOWANA + NOMINAŁY";
          break;

        case "CRD8":
          result = @"Wpłata koperta- Kasa - Bankowy Dow. Wpłaty";
          break;

        case "CRE8":
          result = @"Wpłata koperta - Skarbiec - Bankowy Dow. Wpłaty";
          break;

        case "CRI8":
          result = @"Wpłata koperta- Kasa";
          break;

        case "CRJ8":
          result = @"Wpłata koperta - Skarbiec";
          break;

        case "CRL8":
          result = @"Wpłata inne opakowanie - Kasa";
          break;

        case "CRP8":
          result = @"Wpłata osoby trzeciej w PLN z prowizją ZAUTOR. 811";
          break;

        case "CRT8":
          result = @"WPŁ.Z.CC-SKARBIEC-ZAU< 50 TYS";
          break;

        case "CRW8":
          result = @"uznanie rachunku - wpłata gotówkowa";
          break;

        case "CRX8":
          result = @"WPŁATA RB FE AUTOR. 811";
          break;

        case "DDCG":
          result = @"POLECENIE ZAPŁATY";
          break;

        case "DOCC":
          result = @"Przelew, obciążenie rachunku bieżącego - uznanie konta Księgi Głównej";
          break;

        case "DOCG":
          result = @"Przelew, obciążenie rachunku bieżącego - uznanie rachunku bieżącego";
          break;

        case "GMCG":
          result = @"Obciążenie rachunku - prowizja od udzielonej gwarancji";
          break;

        case "HPCC":
          result = @"obciążenie rachunku - przelew wewnątrz banku";
          break;

        case "HPCG":
          result = @"obciążenie rachunku - przelew wewnątrz banku";
          break;

        case "HPCT":
          result = @"Przelew aut. bez potw, nie doradca";
          break;

        case "IWCT":
          result = @"IWA-ICBS przelew środków na lokatę KK";
          break;

        case "JCCC":
          result = @"Przelew elektroniczny pomiędzy rachunkami bieżącymi tego samego klienta";
          break;

        case "JCCS":
          result = @"Przelew elektroniczny pomiędzy rachunkiem bieżącym a rachunkiem oszczędnościowych";
          break;

        case "JDCC":
          result = @"CMB - uruchomienie środków";
          break;

        case "JDCG":
          result = @"DUŚ z rachunku bieżącego na SIP";
          break;

        case "JDCS":
          result = @"DUŚ z rachunku bieżącego na rachunek oszczędnościowy";
          break;

        case "JECC":
          result = @"DUŚ pomiędzy rachunkami bieżącymy (r-ki tego samego klienta)";
          break;

        case "JECS":
          result = @"DUŚ pomiędzy rach,bieżącym a oszczędnościowym (r-ki tego samego klienta)";
          break;

        case "JFUS":
          result = @"Przelew elektroniczny -obciążenie rachunku bieżącego i uznanie rachunku urzędu skarbowego";
          break;

        case "JFUT":
          result = @"DUŚ z rachunku bieżącego na US";
          break;

        case "JICC":
          result = @"Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie dowolnego rachunku bieżącego w BSK";
          break;

        case "JICG":
          result = @"Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku wirtualnego";
          break;

        case "JICS":
          result = @"Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku oszczędnościowego";
          break;

        case "JOCG":
          result = @"Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku w obcym banku";
          break;

        case "JRCG":
          result = @"Przelew MB, bez potw";
          break;

        case "JSCC":
          result = @"CMB - przelewy płacowe z rachun.bieżącego na rachunek bieżący";
          break;

        case "JSCG":
          result = @"CMB - przelewy płacowe z rachun.bieżącego na rachunek w obcym banku";
          break;

        case "JSCS":
          result = @"CMB - przelewy płacowe z rachun.bieżącego na rachunek oszczędnościowy";
          break;

        case "JUCG":
          result = @"DUŚ z rachunku bieżącego na rachunek w obcym banku";
          break;

        case "JWCC":
          result = @"Przelew elektroniczny pomiędzy rachunkami bieżącymi tego samego klienta";
          break;

        case "JWCG":
          result = @"Przelew elektroniczny z rachunku bieżącego na KG";
          break;

        case "JWPL":
          result = @"CMB - automat. Zasilenie r-ku płacowego z r-ku podst.";
          break;

        case "JZCC":
          result = @"Przelew eketroniczny pomiędzy rachunkami bieżącymi";
          break;

        case "JZUS":
          result = @"Przelew elektroniczny z rachunku bieżącego na ZUS";
          break;

        case "JZUT":
          result = @"DUŚ z rachunku bieżącego na ZUS";
          break;

        case "KKCC":
          result = @"MPS WEWNBANK.C-C DOK.S.BEZ PR.";
          break;

        case "KKCG":
          result = @"MPS WEWNBANK.C-G DOK.S.BEZ PR.";
          break;

        case "MD01":
          result = @"-";
          break;

        case "MD02":
          result = @"-";
          break;

        case "MD03":
          result = @"-";
          break;

        case "MD09":
          result = @"";
          break;

        case "MD61":
          result = @"Wypłata z bankomatu BSK (analogia do kodu MD01)";
          break;

        case "MI17":
          result = @"OBC.RACH.BIEŻ.PŁ. I BZ - MIDAS";
          break;

        case "ONCT":
          result = @"LOKATA AUTOMAT C-T, WEWN_BANK";
          break;

        case "PFUS":
          result = @"CM PRZEL.ZEWN.URZĄD SKARBOWY";
          break;

        case "POCG":
          result = @"CM OBCY BANK Z PROWIZJĄ WN";
          break;

        case "PRCG":
          result = @"WEWNĄTRZBANKOWY C/G - PROWIZJA";
          break;

        case "PWCC":
          result = @"CM WEWN. KL. Z PROWIZJĄ WN";
          break;

        case "PWCS":
          result = @"CM WEWN. KL. Z PROWIZJĄ WN";
          break;

        case "PXCG":
          result = @"WEWNBANK C-G - OPCJA PROWIZJA";
          break;

        case "PZCC":
          result = @"CM ZEWN. BSK Z PROWIZJĄ WN";
          break;

        case "PZUS":
          result = @"CM ZUS Z PROWIZJĄ WN";
          break;

        case "RSCC":
          result = @"RACH SKONSOLID C-C, WEWNBANK.";
          break;

        case "S950":
          result = @"uznanie rachunku bieżącego kwotą kapitału z lokaty";
          break;

        case "S951":
          result = @"";
          break;

        case "SICC":
          result = @"obciążenie rachunku - transakcja wewnąrz banku - techniczna";
          break;

        case "TC20":
          result = @"TRANSFER - UZN. BIEŻĄCEGO";
          break;

        case "TC63":
          result = @"Uznanie rachunku bieżącego - korekta odsetek debetowych (transakcja techniczna)";
          break;

        case "TC66":
          result = @"PRZELEW UZNANIOWY RB 10";
          break;

        case "TC74":
          result = @"KOREKTA UZN RACH.BIE.-KOD YWCC";
          break;

        case "TC75":
          result = @"KOREKTA UZN RACH.BIE.-KOD YWGC";
          break;

        case "WB07":
          result = @"Wypł zamk Kl(Zam na zas Kl ink";
          break;

        case "WB08":
          result = @"";
          break;

        case "WB09":
          result = @"Niedobór obcy - Klient WB09";
          break;

        case "WB12":
          result = @"";
          break;

        case "WDW2":
          result = @"";
          break;

        case "WWDC":
          result = @"WPŁATA ZEWN.BEZPOŚREDNIA MKP";
          break;

        case "WWSC":
          result = @"WPŁATA ZEWN.WRZUTNIA OUTSO.MKP";
          break;

        case "XX02":
          result = @"UZNANIE MIDAS - KOD MI16";
          break;

        case "XX10":
          result = @"LOK. AUTOM ODSETKI - LOK-RB";
          break;

        case "XX11":
          result = @"UZN. LOK. AUT. - KOD ONTC";
          break;

        case "XX12":
          result = @"UZN. KONSOLID WEWN - KOD RSCC";
          break;

        case "XX14":
          result = @"uznanie rachunku - konlolidacja środków";
          break;

        case "XX15":
          result = @"uznanie rachunku - konlolidacja środków";
          break;

        case "XX16":
          result = @"uzn.cash-pool odsetki-kod bncc";
          break;

        case "XX20":
          result = @"UZNANIE ELIXIR OTRZ.-KOD EXGC";
          break;

        case "XX21":
          result = @"uznanie rachunku bieżącego - transakcja wewnąrz banku - techniczna";
          break;

        case "XX22":
          result = @"KOREKTA UZN RACH.BIE.-KOD YWCC";
          break;

        case "XX23":
          result = @"KOREKTA UZN RACH.BIE.-KOD YWGC";
          break;

        case "XX24":
          result = @"EXPRESS ELIXIR-PRZYCHODZ. WDO1";
          break;

        case "XX2D":
          result = @"PRZELEW WEWNĘTRZNY Z RACH. ZE STAT. 3";
          break;

        case "XX2T":
          result = @"UZNANIE E2GEN - KOD 2TGC (kopia XX01)";
          break;

        case "XX31":
          result = @"PZ - KOD DDGC";
          break;

        case "XX43":
          result = @"Strona MA dla kodu transakcji WB05";
          break;

        case "XX44":
          result = @"Strona MA dla kodu transakcji WB06";
          break;

        case "XX46":
          result = @"Strona MA dla kodu transakcji WB08";
          break;

        case "XX49":
          result = @"Strona MA dla kodu transakcji WB11";
          break;

        case "XX50":
          result = @"Strona MA dla kodu transakcji WB12";
          break;

        case "XX57":
          result = @"Strona MA dla kodu transakcji WB29";
          break;

        case "XX62":
          result = @"WPŁATA GOT.DO WRZUTNI D+0";
          break;

        case "XX63":
          result = @"WPŁATA GOT.DO WRZUTNI D+1";
          break;

        case "YWCC":
          result = @"POD TRANSAKCJE INNE C-C";
          break;

        case "YWCG":
          result = @"POD TRANSAKCJE INNE C-G";
          break;

        case "YXCG":
          result = @"POD TRANSAKCJE INNE C-G";
          break;

        case "YZCC":
          result = @"POD ZAMKN.RACH.- SALDO DOD.C-C";
          break;

        case "ZEZT":
          result = @"księgowanie z rachunku klienta na rachunek techniczny - jeśli rachunek egzekutora w obcym banku";
          break;

        case "ZKCC":
          result = @"WEW BAN C/C STAŁE ZLECENIE";
          break;

        case "ZKCG":
          result = @"STALE ZLECENIE C-G";
          break;

        case "TS41":
          result = @"Przelew stałe zlecenie";
          break;

        case "BHCC":
          result = @"obciązenie rachunku C-C w CIB";
          break;

        case "BLCC":
          result = @"obciązenie rachunku C-C inday EOD";
          break;

        case "L4CC":
          result = @"powrót sald na początek dnia C-C";
          break;

        case "L3CC":
          result = @"kompensacja sald c-c";
          break;

        case "L5CC":
          result = @"przekierowanie odsetek z rachunku pomocniczego na podstawowy c-c";
          break;

        case "L1CC":
          result = @"zerowanie zobowiązań wewnątrzfirmowych c-c";
          break;

        case "L2CC":
          result = @"ksiegowanie odsetek wewnątrzfirmowych c-c";
          break;

        case "RSCR":
          result = @"transakcja wew-bankowa przekierowana do manual release";
          break;

        case "RSZZ":
          result = @"obciazenie rachunku ATS";
          break;

        case "RSZ1":
          result = @"rach skons,storno przelewu zagr";
          break;

        case "XX03":
          result = @"rach skons,storno przelewu zagr";
          break;

        case "GGCG":
          result = @"obciazenie rachunku ATS";
          break;

        case "TSCC":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego - wewnętrzny";
          break;

        case "TSCG":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego - zewnętrzny";
          break;

        case "T3CC":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego z przełamaniem statusu 3 rachunku - wewnętrzny";
          break;

        case "T3CG":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego z przełamaniem statusu 3 rachunku - zewnętrzny";
          break;

        case "TRCC":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego skierowany do release - wewnętrzny";
          break;

        case "TRCG":
          result = @"Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego skierowany do release - zewnętrzny";
          break;

        case "XX18":
          result = @"Strona MA dla Transakcyjnego Systemu Rachunku Skonsolidowanego";
          break;

        case "XX19":
          result = @"Strona MA kodu transakcji TRCG";
          break;

        case "2TCD":
          result = @"OBC RACH BIEŻ- KSIEGOW.AKREDYTYWY Z NATYCHMIASTOWYM TERMINEM PŁATNOŚCI A'VISTA.";
          break;
      }

      // Upper-casing also covers Polish diacritics, and an empty result stays empty.
      result = result.ToUpper();
      // Text longer than 250 characters keeps only its first 250 characters; shorter text is
      // returned unchanged.
      if (result.Length > 250) return result.Substring(0, 250);

      return result;
    }

    #endregion Metody
  }
}
