/*
 * Reads a comma-separated windows-1250 report, oldest first, that has no fixed header.
 * GetNextTransactionImplementation skips every line that does not split into exactly eight fields
 * and builds a TransactionBase from the first line that does.
 */
using System;
using System.Linq;
using System.Text;
using ITransaction;
using dorvaRel.Base.Helpers;


namespace dorvaRel.Imports.CSV
{
    public class ImportCSVeCard : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVeCard()
        {
            Separator = ",";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = false;
        }



        public override string ImporterName
        {
            get
            {
                return "eCard - ePrzelewy";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Raport ePrzelewy";
            }
        }
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
           
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
       
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var s = "";

            // Each candidate line is split once for this test and again after the loop; a null
            // line ends both the loop and the import.
            do
            {
                s = GetNextLine(false);
            } while (s != null && GetLineDataFromCSV(s, Separator[0], "\"").Length != 8);


            if (s == null) return null; //EOF

            var dane = GetLineDataFromCSV(s, Separator[0], "\"");

            DateTime data = DateParse(dane[0]);//Data transakcji
            decimal kwota = DecimalParse(dane[2]);//"0.54"
            string typ = dane[1];// TopUp
            string opis1 = dane[7];

            string kontrahent = dane[6];//kontrahent

            // The type and the last column form one text; Trim removes the space when either is
            // empty.
            var opisToUse = (typ + " " + opis1).Trim();
            var opis = new StringBuilder();
            // Counterparty and that text each get their own line when non-empty.
            if (!String.IsNullOrEmpty(kontrahent)) opis.Append(Environment.NewLine + kontrahent);
            if (!String.IsNullOrEmpty(opisToUse)) opis.Append(Environment.NewLine + opisToUse);

            string opy = opis.ToString().Trim();

            return new TransactionBase("", data, data, kwota, 0.0M, "", opy, "", opisToUse, kontrahent);
        }
    }

}
