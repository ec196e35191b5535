/*
 * Reads an XML operation list in which every element whose local name is "operacja" is one
 * transaction with lower-case child elements. Content is cleaned with the base
 * CleanInvalidXmlChars before base parsing. Each operation yields one date, a signed amount, the
 * concatenated name and text fields and the side-dependent account.
 */
using System;
using System.Text;
using System.Xml;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLVWBank : ImportXMLBankBase
    {
        public ImportXMLVWBank()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
        }

        public override string ImporterName
        {
            get { return "Volkswagen Bank"; }
        }

        public override void Prepare(string fileName)
        {
            var c = System.IO.File.ReadAllText(fileName, Encoding);
            // The file is read with this class's encoding and follows the same path as supplied
            // content.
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

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement tn = GetNextNode();

            string tr_id = "";

            string wal_date = "";
            if (tn["data_waluty"] != null) wal_date = tn["data_waluty"].InnerText;

            // Only data_waluty is read. When it is missing, DateParse receives an empty string.
            DateTime dt = DateParse(wal_date);

            string kind = "";

            string tr_type = tn["strona"].InnerText.ToUpper();
            string amount_s = tn["kwota"].InnerText.RemoveSpaces();

            // strona and kwota are required. "WN", in any case, negates the amount and any other
            // side keeps it positive, so kwota "1 000.00" with side "WN" becomes -1000.00 after
            // the spaces are removed.
            decimal amount = (tr_type == "WN" ? -1 : 1) * base.DecimalParse(amount_s);
            XmlElement element = null;

            // #1 name
            string opis = "";
            // The bound of 5 reads nazwa1 to nazwa4, joined with no separator.
            for (int i = 1; i < 5; i++)
            {
                element = tn["nazwa" + (i.ToString())];
                if (element != null)
                {
                    opis += element.InnerText;
                }
            }

            // nip/account no
            string nip_sp = "";
            // A "WN" operation uses only rachunek_o, and "MA" only rachunek_n. Other sides leave
            // the account empty.
            if (tr_type == "WN" && tn["rachunek_o"] != null)
            {
                nip_sp = tn["rachunek_o"].InnerText;
            }
            else if (tr_type == "MA" && tn["rachunek_n"] != null)
            {
                nip_sp = tn["rachunek_n"].InnerText;
            }

            // invoice
            string invoice = "";
            for (int i = 1; i < 5; i++)
            {
                element = tn["tresc" + (i.ToString())];
                if (element != null)
                {
                    invoice += element.InnerText;
                }
            }

            // Each part is added only when present, but a missing name still leaves the text
            // starting with a newline.
            var s = "";
            if (!string.IsNullOrEmpty(opis)) s += opis;
            if (!string.IsNullOrEmpty(nip_sp)) s += Environment.NewLine + nip_sp;
            if (!string.IsNullOrEmpty(invoice)) s += Environment.NewLine + invoice;

            // The single date fills both date arguments, while the id and kind stay empty and the
            // balance is 0.
            return new TransactionBase(tr_id, dt, dt, amount, 0.0m, kind, s, opis, invoice, nip_sp);
        }
    }
}
