/*
 * Reads a statement XML export with upper-case element names. Content goes through ampersand
 * escaping and base parsing, and every element whose local name is "OPERACJA" is queued. Each
 * operation becomes a transaction with one date, a signed amount, the concatenated name and text
 * fields, and the account. No balance is read.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLSGBBankWyciagi : ImportXMLBankBSBase
    {
        public ImportXMLSGBBankWyciagi()
        {
            // A comma separator is used here because the amount text is rewritten below to use it.
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
        }

        public override string ImporterName
        {
            get { return "SGB Bank SA - wyciągi"; }
        }

        public override void Prepare(string fileName)
        {
            var c = System.IO.File.ReadAllText(fileName, Encoding);
            // The file is read with this class's encoding and then handled exactly as supplied
            // content is.
            c = CleanInvalidXmlChars(c);
            base.Prepare(c, Encoding);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
        }

        public override void Prepare(string content, Encoding enc)
        {
            content = CleanInvalidXmlChars(content);
            base.Prepare(content, enc);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
        }

        protected override string CleanInvalidXmlChars(string xmlString)
        {
            xmlString = base.CleanInvalidXmlChars(xmlString);

            // Ampersands are escaped only when no "&amp;" appears anywhere in the text, e.g. "ABM
            // & CO." becomes "ABM &amp; CO.".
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

            string tr_id = "";
            if (tn["ID_TRANSAKCJI"] != null) tr_id = tn["ID_TRANSAKCJI"].InnerText;

            string op_date = "";
            if (tn["DATA_TRANSAKCJI"] != null) op_date = tn["DATA_TRANSAKCJI"].InnerText;
            // DATA_WALUTY is required when DATA_TRANSAKCJI is missing or empty.
            if (string.IsNullOrEmpty(op_date)) op_date = tn["DATA_WALUTY"].InnerText;

            DateTime dt = DateParse(op_date);

            string kind = "";
            if (tn["OPIS"] != null) kind = tn["OPIS"].InnerText;

            string tr_type = tn["STRONA"].InnerText.ToUpper();
            // Spaces are removed and the dot is turned into the comma DecimalSeparator, so "1
            // 234.50" becomes "1234,50".
            string amount_s = tn["KWOTA"].InnerText.RemoveSpaces().Replace(".", DecimalSeparator);

            // Only a side of "D", in any case, negates the amount. Every other value counts as a
            // credit.
            decimal amount = (tr_type == "D" ? -1 : 1) * base.DecimalParse(amount_s);
            XmlElement element = null;

            // #1 name
            string opis = "";
            // The bound of 5 reads NAZWA1 to NAZWA4 only.
            for (int i = 1; i < 5; i++)
            {
                element = tn["NAZWA" + (i.ToString())];
                if (element != null)
                {
                    opis += element.InnerText;
                }
            }

            // nip/account no
            string nip_sp = "";
            // RACHUNEK is taken whatever the side of the operation.
            if (tn["RACHUNEK"] != null)
            {
                nip_sp = tn["RACHUNEK"].InnerText;
            }

            // invoice
            string invoice = "";
            // TRESC1 to TRESC4 are joined without separators.
            for (int i = 1; i < 5; i++)
            {
                element = tn["TRESC" + (i.ToString())];
                if (element != null)
                {
                    invoice += element.InnerText;
                }
            }

            var s = "";
            if (!string.IsNullOrEmpty(opis)) s += opis;
            if (!string.IsNullOrEmpty(nip_sp)) s += Environment.NewLine + nip_sp;
            if (!string.IsNullOrEmpty(invoice)) s += Environment.NewLine + invoice;

            // The single date fills both date arguments, and the balance is always 0.
            return new TransactionBase(tr_id, dt, dt, amount, 0.0m, kind, s, opis, invoice, nip_sp);
        }
    }
}
