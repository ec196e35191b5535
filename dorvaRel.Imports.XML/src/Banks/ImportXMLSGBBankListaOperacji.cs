/*
 * Reads an operation-list XML export. The text is loaded, raw ampersands are escaped and the base
 * class parses it. Every element whose local name is "operacja" is then queued, whatever its
 * namespace or depth. GetNextTransactionImplementation maps each queued element's child elements
 * to a transaction: it signs the amount from "strona" and joins the numbered name and text fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLSGBBankListaOperacji : ImportXMLBankBSBase
    {
        public ImportXMLSGBBankListaOperacji()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
        }

        public override string ImporterName
        {
            get { return "SGB Bank SA - lista operacji"; }
        }

        public override void Prepare(string fileName)
        {
            // The file is read with this class's encoding and then goes through the same cleaning
            // and base parsing as supplied content.
            var c = System.IO.File.ReadAllText(fileName, Encoding);
            c = CleanInvalidXmlChars(c);
            base.Prepare(c, Encoding);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='operacja']");
        }

        public override void Prepare(string content, Encoding enc)
        {
            content = CleanInvalidXmlChars(content);
            base.Prepare(content, enc);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='operacja']");
        }

        protected override string CleanInvalidXmlChars(string xmlString)
        {
            xmlString = base.CleanInvalidXmlChars(xmlString);

            // Every "&" is escaped only when the text contains no "&amp;" at all. A file that
            // already has "&amp;" is left as it is, even if it also holds bare ampersands.
            if (xmlString.Contains("&") && !xmlString.Contains("&amp;"))
            {
                // Escape raw ampersands, e.g. "ABM & CO." -> "ABM &amp; CO."
                xmlString = xmlString.Replace("&", "&amp;");
            }
            return xmlString;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement tn = GetNextNode();

            // The "num" attribute is required, since a missing attribute makes the indexer return
            // null.
            string tr_id = tn.Attributes["num"].InnerText;

            string dt_ksieg = "";
            if (tn["data_ksiegowa"] != null) dt_ksieg = tn["data_ksiegowa"].InnerText;

            string dt = "";
            if (tn["data"] != null) dt = tn["data"].InnerText;
            else if (tn["data_waluty"] != null) dt = tn["data_waluty"].InnerText;

            // The second date falls back to "data", which itself falls back to "data_waluty". When
            // all three are missing, DateParse receives an empty string.
            if (string.IsNullOrEmpty(dt_ksieg)) dt_ksieg = dt;

            DateTime op_date = DateParse(dt);
            DateTime wal_date = DateParse(dt_ksieg);

            string kind = tn["rodzaj"].InnerText;

            string tr_type = tn["strona"].InnerText.ToUpper();
            // A side of "WN", in any case, negates the amount, so kwota 100.00 with strona "wn"
            // gives -100.00. Any other side value keeps it positive.
            decimal amount = (tr_type == "WN" ? -1 : 1) * base.DecimalParse(tn["kwota"].InnerText);

            decimal balance = 0.0m;
            if (tn["saldo_po_operacji"] != null) balance = base.DecimalParse(tn["saldo_po_operacji"].InnerText);

            XmlElement element = null;

            // #1 name
            string opis = "";
            // nazwa1 to nazwa5 are concatenated with no separator between them.
            for (int i = 1; i < 6; i++)
            {
                element = tn["nazwa" + (i.ToString())];
                if (element != null)
                {
                    opis += element.InnerText;
                }
            }

            string nip_sp = "";
            // The partner account comes from rachunek_o for "WN" and from rachunek_n for "MA". Any
            // other side leaves it empty.
            if (tr_type == "WN" && tn["rachunek_o"] != null)
            {
                nip_sp = tn["rachunek_o"].InnerText;
            }
            if (tr_type == "MA" && tn["rachunek_n"] != null)
            {
                nip_sp = tn["rachunek_n"].InnerText;
            }

            // invoice
            string invoice = "";
            for (int i = 1; i < 6; i++)
            {
                element = tn["tresc" + (i.ToString())];
                if (element != null)
                {
                    invoice += element.InnerText;
                }
            }

            // Name, account and text are each added only when present, but a missing name still
            // leaves the description starting with a newline.
            var s = "";
            if (!string.IsNullOrEmpty(opis)) s += opis;
            if (!string.IsNullOrEmpty(nip_sp)) s += Environment.NewLine + nip_sp;
            if (!string.IsNullOrEmpty(invoice)) s += Environment.NewLine + invoice;

            // The first date comes from data or data_waluty, and the second from data_ksiegowa
            // when that is present.
            return new TransactionBase(tr_id, op_date, wal_date, amount, balance, kind, s, opis, invoice, nip_sp);
        }
    }
}
