/*
 * Reads a comma-separated ISO-8859-2 export in an older layout. Prepare skips the header line.
 * Each call to GetNextTransactionImplementation turns the next line into a TransactionBase with a
 * zero balance, stopping at an empty line or the end of data.
 */
using System;
using System.Text;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVDotPayOld : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVDotPayOld()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            DateTimeFormat = "yyyy-MM-dd";
        }

        public override string ImporterName
        {
            get { return "Dotpay (stary format)"; }
        }




        #region IImportFile Members


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            //nagłówek:
            _sr.ReadLine();

        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //nagłówek:
            _sr.ReadLine();
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string s = GetNextLine(false);

            if (String.IsNullOrEmpty(s)) return null;

            // The line passes through RemoveQuotes before splitting, and the quote character is
            // still given to GetLineDataFromCSV.
            string[] dane = GetLineDataFromCSV(s.RemoveQuotes(), Separator[0], "\"");

            string numerOryginalny = dane[1];
            string typ = dane[2];
            // Only the first ten characters, the yyyy-MM-dd date, are parsed, and they fill both
            // dates.
            string data = dane[3].Substring(0, 10);
            string kwota = dane[4];
            string wplata = dane[5];
            string bonus = dane[6];
            string saldo = "0.00";
            // Amount, bonus and payout are appended in that order, as "kwota|bonus|wplata", which
            // is not the order of the columns.
            string opis = dane[7] + Environment.NewLine + kwota + "|" + bonus + "|" + wplata;

            return new TransactionBase(numerOryginalny, DateParse(data), DateParse(data), DecimalParse(kwota),
                DecimalParse(saldo), typ, opis,"","","");
        }



        #endregion




    }
}
