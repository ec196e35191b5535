/*
 * Reads a statement XML export in which every element whose local name is "trn" is one
 * transaction. Content is cleaned with the base CleanInvalidXmlChars and then parsed by the base
 * class. Each entry supplies two dates, an amount, a running balance and two description fields,
 * which are joined into the description text.
 */
using System;
using System.Text;
using System.Xml;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLSantanderEWyciag : ImportXMLBankBase
    {
        public ImportXMLSantanderEWyciag()
        {
            DecimalSeparator = ".";
            // The day comes first here, unlike the other importers, which expect year-month-day.
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
        }

        public override string ImporterName
        {
            get { return "Santander - eWyciąg XML"; }
        }

        public override void Prepare(string fileName)
        {
            var c = System.IO.File.ReadAllText(fileName, Encoding);
            c = CleanInvalidXmlChars(c);
            base.Prepare(c, Encoding);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='trn']");
        }

        public override void Prepare(string content, Encoding enc)
        {
            content = CleanInvalidXmlChars(content);
            base.Prepare(content, enc);

            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='trn']");
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement tn = GetNextNode();
            string transactionID = "";

            // exe-date, creat-date, value and acc-value are all required, and a missing one throws
            // at InnerText.
            var exe_date = DateParse(tn["exe-date"].InnerText);
            var creat_date = DateParse(tn["creat-date"].InnerText);
            string desc = "";
            decimal amount = base.DecimalParse(tn["value"].InnerText);
            decimal balance = base.DecimalParse(tn["acc-value"].InnerText);
            string desc1 = (tn["desc-opt"] != null ? tn["desc-opt"].InnerText : "").Trim();
            string additional = "";
            string src_id = (tn["desc-base"]?.InnerText ?? "").Trim();

            string invoice = "";

            // The text is desc-opt followed by desc-base on a new line. additional is still empty
            // at this point, so it adds nothing.
            if (!string.IsNullOrEmpty(desc1)) invoice += desc1;
            if (!string.IsNullOrEmpty(additional)) invoice += Environment.NewLine + additional;
            if (!string.IsNullOrEmpty(src_id)) invoice += Environment.NewLine + src_id;

            // The earlier of the two dates is passed first and the later second, and equal dates
            // fill both. The id and the type text are empty, invoice fills the description, and
            // additional, which is empty, takes the last position.
            return new TransactionBase(transactionID, creat_date <= exe_date ? creat_date : exe_date, exe_date >= creat_date ? exe_date : creat_date, amount, balance, desc, invoice, desc1, src_id, additional);
        }
    }
}
