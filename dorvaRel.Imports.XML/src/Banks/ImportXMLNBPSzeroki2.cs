/*
 * Reads transaction rows from an NBP XML export encoded in windows-1250. Each Prepare overload
 * lets the base class load the document and then selects every sikExportFileRowsList element. Each
 * call to GetNextTransactionImplementation turns the next of those elements into a
 * TransactionBase. Prepare must run first, because it fills _xmlNodeList from _xmlDoc.
 */
using System.Xml;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLNBPSzeroki2 : ImportXMLBankBase
    {
        public ImportXMLNBPSzeroki2()
        {
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "yyyy/MM/dd";
            this.Encoding = System.Text.Encoding.GetEncoding("windows-1250");
        }

        public override string ImporterName => "NBP (Szeroki2)";

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='sikExportFileRowsList']");
        }
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='sikExportFileRowsList']");
        }



        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement node = this.GetNextNode();
            string transactionID = "";
            transactionID = node.SelectSingleNode("*[local-name()='IdOpe']")?.InnerText ?? "";

            System.DateTime dataOperacji;
            System.DateTime dataKsiegowania;

            string sWartosc = "";
            // Only the first ten characters, the length of yyyy/MM/dd, are passed to DateParse, so
            // anything after the date is dropped. A shorter text makes Substring throw.
            sWartosc = node.SelectSingleNode("*[local-name()='DataKsg']").InnerText.Substring(0, 10);
            dataKsiegowania = DateParse(sWartosc);

            sWartosc = node.SelectSingleNode("*[local-name()='DataOp']").InnerText.Substring(0, 10);
            dataOperacji = DateParse(sWartosc);


            decimal kwota = new decimal(0, 0, 0, false, 1);
            sWartosc = node.SelectSingleNode("*[local-name()='Kwota']").InnerText;
            kwota = DecimalParse(sWartosc);


            // The balance is never read from the row and stays zero with scale 1 (0.0).
            decimal saldo = new decimal(0, 0, 0, false, 1);

            string rawTypOperacji = "";
            // Every "???" sequence is removed from these texts, and line breaks are stripped from
            // Str alone.
            string opis = (node.SelectSingleNode("*[local-name()='Str']")?.InnerText ?? "").Replace("???", "");
            opis = opis.Replace("\r", "");
            opis = opis.Replace("\n", "");

            string tytul = (node.SelectSingleNode("*[local-name()='Ref']")?.InnerText ?? "").Replace("???", "");

            string nrTransB = (node.SelectSingleNode("*[local-name()='StrNrRach']")?.InnerText ?? "").Replace("???", "");

            // The parts are joined with newlines and not trimmed afterwards. So when Str is empty
            // but StrNrRach is not, the result starts with a newline.
            string opisRozszerzony = "";
            if (!string.IsNullOrEmpty(opis))
            {
                opisRozszerzony += opis;
            }
            if (!string.IsNullOrEmpty(nrTransB))
            {
                opisRozszerzony += System.Environment.NewLine + nrTransB;
            }
            if (!string.IsNullOrEmpty(tytul))
            {
                opisRozszerzony += System.Environment.NewLine + tytul;
            }

            return new ITransaction.TransactionBase(transactionID, dataOperacji, dataKsiegowania, kwota, saldo, rawTypOperacji, opisRozszerzony, opis, tytul, nrTransB);
        }
    }
}
