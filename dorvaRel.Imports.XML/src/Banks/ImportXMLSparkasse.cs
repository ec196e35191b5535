/*
 * Parses an ISO 20022 camt.052 account report. Prepare removes the default namespace declaration
 * so that plain XPath paths match, loads the document itself instead of going through
 * base.Prepare, and selects the Ntry entries. Each entry becomes a transaction with booking and
 * value dates, an amount signed from CdtDbtInd, creditor and debtor details and the unstructured
 * remittance text. All of these are also collected into one multi-line description.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLSparkasse : ImportXMLBankBase
    {
        public ImportXMLSparkasse()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Sparkasse"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji (camt.052) (xml)"; }
        }

        public override void Prepare(string fileName)
        {
            var content = System.IO.File.ReadAllText(fileName, Encoding);
            // The file overload only reads the text with this class's encoding and hands it to the
            // content overload.
            Prepare(content, Encoding);
        }

        public override void Prepare(string content, Encoding enc)
        {
            try
            {
                // Only the exact 001.02 namespace is removed. With any other version the elements
                // stay in a namespace, the unprefixed path below selects nothing, and no
                // transactions are produced.
                if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\""))
                {
                    content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\"", "");
                }

                _xmlDoc.LoadXml(content);
                _xmlNodeList = _xmlDoc.SelectNodes("/Document/BkToCstmrAcctRpt/Rpt/Ntry");
            }
            catch (Exception ex)
            {
                // Any load or selection failure is rethrown as a new exception whose message
                // carries the original message and the full content.
                throw new Exception("Sparkasse: Błąd pliku importu XML:" + ex.Message + "\r\nDane:\r\n" + content);
            }
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement tn = GetNextNode();

            XmlNode n = null;
            string bankTransactionID = "";

            // Both dates default to today when the entry has no matching element.
            DateTime dtOp = DateTime.Today;
            DateTime dtVal = DateTime.Today;
            // Dt is read first and DtTm overrides it when both exist. The first 10 characters keep
            // the yyyy-MM-dd part of a date-time, and a shorter text makes Substring throw.
            XmlNode n1 = tn.SelectSingleNode("BookgDt/Dt");
            if (n1 != null)
            {
                dtVal = DateParse(n1.InnerText.Substring(0, 10));
            }
            n1 = tn.SelectSingleNode("BookgDt/DtTm");
            if (n1 != null)
            {
                dtVal = DateParse(n1.InnerText.Substring(0, 10));
            }

            // The value date goes to dtOp, which is passed first, and the booking date to dtVal,
            // which is passed second.
            n1 = tn.SelectSingleNode("ValDt/Dt");
            if (n1 != null)
            {
                dtOp = DateParse(n1.InnerText.Substring(0, 10));
            }
            n1 = tn.SelectSingleNode("ValDt/DtTm");
            if (n1 != null)
            {
                dtOp = DateParse(n1.InnerText.Substring(0, 10));
            }

            // Amt is required. The plus sign and spaces are removed before it is parsed with US as
            // the format provider.
            string amt_s = tn.SelectSingleNode("Amt").InnerText.Replace("+", string.Empty).RemoveSpaces().Trim();

            decimal amount = decimal.Parse(amt_s, US);
            // Only the exact text "DBIT" negates, so 25.00 with DBIT gives -25.00. Any other
            // indicator keeps the amount positive.
            if (tn.SelectSingleNode("CdtDbtInd").InnerText == "DBIT")
            {
                amount *= -1;
            }

            // The id, kind and balance stay empty or zero for every entry.
            decimal balance = 0.0m;

            string kind = "";

            string invoice = "";

            string partnerAccount = "";

            string kontrahent_sname = "";

            string nodeText = "";
            if (tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr") != null)
            {
                // Nm is optional under Cdtr; a missing one leaves the name empty.
                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Nm");
                nodeText = n != null ? n.InnerText : null;

                if (!string.IsNullOrEmpty(nodeText))
                {
                    // Runs of "|" collapse to one, and each "|" becomes a line break, so "A||B|C"
                    // turns into three lines.
                    kontrahent_sname = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
                    invoice += kontrahent_sname + Environment.NewLine;
                }
                
                // Only the first two address lines are read, and any further AdrLine elements are
                // ignored.
                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr");
                if (n != null)
                {
                    n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[1]");
                    nodeText = n != null ? n.InnerText : null;
                    if (nodeText == null) nodeText = "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        invoice += nodeText + Environment.NewLine;
                    }

                    n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[2]");
                    nodeText = n != null ? n.InnerText : null;
                    if (nodeText == null) nodeText = "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        invoice += nodeText + Environment.NewLine;
                    }
                }

                // The account is taken from Othr/Id, then IBAN, then Other/Id, whichever is found
                // first.
                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Othr/Id");
                if (n == null) n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/IBAN");
                if (n == null) n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Other/Id");
                if (n != null)
                {
                    nodeText = n.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        partnerAccount = nodeText;
                        invoice += partnerAccount + Environment.NewLine;
                    }
                }
            }

            // When both Cdtr and Dbtr exist, the debtor's name and account override the
            // creditor's only for credit entries, so a debit keeps the creditor, while both are
            // kept in the description text.
            if (tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr") != null)
            {
                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Nm");
                nodeText = n != null ? n.InnerText : null;
                if (!string.IsNullOrEmpty(nodeText))
                {
                    nodeText = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
                    // A zero amount counts as a credit here, so the debtor name wins.
                    if (amount >= 0 || string.IsNullOrEmpty(kontrahent_sname)) kontrahent_sname = nodeText;
                    invoice += nodeText + Environment.NewLine;
                }

                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr");
                if (n != null)
                {
                    n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[1]");
                    nodeText = n != null ? n.InnerText : null;
                    if (nodeText == null) nodeText = "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        invoice += nodeText + Environment.NewLine;
                    }

                    n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[2]");
                    nodeText = n != null ? n.InnerText : null;
                    if (nodeText == null) nodeText = "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        invoice += nodeText + Environment.NewLine;
                    }
                }

                n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Othr/Id");
                if (n == null) n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/IBAN");
                if (n == null) n = tn.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Other/Id");
                if (n != null)
                {
                    nodeText = n.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        if (amount >= 0 || string.IsNullOrEmpty(partnerAccount)) partnerAccount = nodeText;
                        invoice += nodeText + Environment.NewLine;
                    }
                }
            }

            string desc = "";
            // Only the first Ustrd is read. Its trimmed text becomes the payment details and ends
            // the description.
            n = tn.SelectSingleNode("NtryDtls/TxDtls/RmtInf/Ustrd");
            if (n != null)
            {
                nodeText = n.InnerText;
                if (!string.IsNullOrEmpty(nodeText))
                {
                    desc = nodeText.Trim();
                    invoice += desc + Environment.NewLine;
                }
            }

            // Trim removes the trailing line break left by the last appended part.
            invoice = invoice.Trim();

            // invoice fills the description, kontrahent_sname the partner name, desc the payment
            // details and partnerAccount the account.
            return new TransactionBase(bankTransactionID, dtOp, dtVal, amount, balance, kind, invoice, kontrahent_sname, desc, partnerAccount);
        }
    }
}
