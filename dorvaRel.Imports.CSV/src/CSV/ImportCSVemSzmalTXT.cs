/*
 * Reads a tab-separated UTF-8 text export, newest first, with no header, so Prepare adds nothing
 * to the base. Each call to GetNextTransactionImplementation turns one line into a TransactionBase
 * through the longer constructor, stopping at an empty line or the end of data.
 */
using System;
using System.Text;
using dorvaRel.Base.Helpers;
using ITransaction;


namespace dorvaRel.Imports.CSV
{
    public class ImportCSVemSzmalTXT : ImportCSVBase
    {
        public ImportCSVemSzmalTXT()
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
            get { return "emSzmal - TXT"; }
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

            string nrtrans = dane[0].Trim();
            DateTime data = DateParse(dane[1]);
            DateTime dataWaluty = DateParse(dane[2]);

            // Spaces are removed before parsing, so grouped digits such as "1 234.56" can still be
            // read.
            decimal kwota = DecimalParse(dane[3].RemoveSpaces());
            decimal saldo = DecimalParse(dane[4].RemoveSpaces());

            var opisTransakcji = dane[5].Trim();

            var opis = new StringBuilder();

            // The description column is split on '*', and each non-empty trimmed piece becomes its
            // own line, so "a * b**c" gives the lines "a", "b" and "c".
            foreach (var tekst in dane[6].Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var t = tekst.Trim();

                if (!String.IsNullOrEmpty(t))
                    opis.Append(t + Environment.NewLine);
            }

            string opisUzupelniajacy = opis.ToString().Trim();

            // Columns 7, 9 and 10 are optional and stay empty on a shorter line; column 8 is not
            // read.
            string rachunek = "";
            if (dane.Length > 7) rachunek = dane[7].Trim();
            string waluta = "";
            if (dane.Length > 9) waluta = dane[9].Trim();
            string status = "";
            if (dane.Length > 10) status = dane[10].Trim();

            // These three values are always empty in this layout.
            string numekwekon = "";
            string numerkontrahenta = "";
            var kontrahent = "";



            return new TransactionBase(nrtrans, data, dataWaluty, kwota, saldo, opisTransakcji,
                opisUzupelniajacy, numekwekon, numerkontrahenta, kontrahent,null, waluta, null, status, rachunek);
        }
        #endregion
    }
}
