/*
 * Reads bank statement rows from a JPK_WB XML document. Either Prepare overload lets the base
 * class load the document and then collects the row elements. Each call to
 * GetNextTransactionImplementation takes the next row and builds a TransactionBase from its date,
 * amount, balance, counterparty and description. Prepare must run first, because it fills
 * _xmlNodeList from _xmlDoc.
 */
using System.Xml;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLJPKWB : ImportXMLBase
    {
        public ImportXMLJPKWB()
        {
            this.DecimalSeparator = ".";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = System.Text.Encoding.UTF8;
            ImporterCategory = "Wyciągi - JPK WB";
        }

        public override string ImporterName => "JPK - wyciąg bankowy";

        public override string TemplateDescription => "JPK_WB (1)";

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // local-name() matches the row elements whatever namespace the document declares.
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='WyciagWiersz']");
        }
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='WyciagWiersz']");
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement node = GetNextNode();
            

            System.DateTime dataOperacji;
            System.DateTime dataKsiegowania;

            decimal kwota;
            decimal saldo;

            string nodeValue = null;


            string nrTransB = "";

            // Only DataOperacji is read, so both dates get the same value. If DataOperacji,
            // KwotaOperacji or SaldoOperacji is missing, SelectSingleNode returns null and the
            // InnerText access throws.
            nodeValue = node.SelectSingleNode("*[local-name()='DataOperacji']").InnerText;
            dataKsiegowania = dataOperacji = DateParse(nodeValue);

            nodeValue = node.SelectSingleNode("*[local-name()='KwotaOperacji']").InnerText;
            kwota = decimal.Parse(nodeValue, US);

            nodeValue = node.SelectSingleNode("*[local-name()='SaldoOperacji']").InnerText;
            saldo = decimal.Parse(nodeValue, US);


            string rawTypOperacji = "";
            string odbiorca;
            string tytul;

            // A missing element leaves the text empty.
            odbiorca = node.SelectSingleNode("*[local-name()='NazwaPodmiotu']")?.InnerText ?? "";
            tytul = node.SelectSingleNode("*[local-name()='OpisOperacji']")?.InnerText ?? "";

            string opis = "";
            if (!string.IsNullOrEmpty(odbiorca))
            {
                opis = odbiorca;
            }
            // When the name is empty, the title is appended after a newline to an empty string.
            // For example, "" plus newline plus "Rent" gives newline plus "Rent", and the Trim
            // below removes that leading newline.
            if (!string.IsNullOrEmpty(tytul))
            {
                opis += System.Environment.NewLine + tytul;
            }
            opis = opis.Trim();

            return new TransactionBase(nrTransB, dataOperacji, dataKsiegowania, kwota, saldo, rawTypOperacji, opis, odbiorca, tytul, "");
        }

    }
}
