/*
 * Reads the extended tab-separated UTF-8 variant of the export, newest first and without a header.
 * Each call to GetNextTransactionImplementation maps one line into a TransactionBase, stopping at
 * an empty line or the end of data. Columns 0 to 2, 6, 12 and 14 are not read.
 */
using System;
using System.Linq;
using System.Text;
using dorvaRel.Base.Helpers;
 using ITransaction;


namespace dorvaRel.Imports.CSV
{
    public class ImportCSVemSzmalTXTEXT : ImportCSVBase
    {

        public ImportCSVemSzmalTXTEXT()
        {
            Separator = "\t";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            ImporterCategory = "Inne formaty";
        }


        public override string ImporterName
        {
            get { return "emSzmal - TXT_EXT"; }
        }


        #region IImportFile Members


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string s = GetNextLine(false);

            if (String.IsNullOrEmpty(s)) return null;

            string[] dane = GetLineDataFromCSV(s, Separator[0], "\"");
            // Every field is read by a fixed index without length checks, so a line with fewer
            // than nineteen fields throws IndexOutOfRangeException.
            string nrtrans = dane[3].Trim();
            DateTime data = DateParse(dane[4]);
            DateTime dataWaluty = DateParse(dane[5]);

            // Spaces are stripped from the amount and the balance before parsing.
            decimal kwota = DecimalParse(dane[7].RemoveSpaces());
            decimal saldo = DecimalParse(dane[8].RemoveSpaces());

            string opisTransakcji = dane[9].Trim();

            var opis = new StringBuilder();

            // Description pieces between '*' are trimmed and put on separate lines, and empty
            // pieces are dropped.
            foreach (var tekst in dane[10].Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var t = tekst.Trim();

                if (!String.IsNullOrEmpty(t))
                    opis.Append(t + Environment.NewLine);
            }

            string opisUzupelniajacy = opis.ToString().Trim();
            string numekwekon = dane[11].Trim();
            string numerkontrahenta = dane[13].Trim();
            string kontrahent = dane[15].Trim();
            string rachunek = dane[16].Trim();
            string waluta = dane[17].Trim();
            string status = dane[18].Trim();
            return new TransactionBase(nrtrans, data, dataWaluty, kwota, saldo, opisTransakcji,
                opisUzupelniajacy, rachunek, status, waluta,null,numerkontrahenta,null,kontrahent,numekwekon);
        }

        #endregion
    }
}
