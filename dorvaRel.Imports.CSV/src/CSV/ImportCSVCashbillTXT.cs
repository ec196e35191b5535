/*
 * Reads a tab-separated ISO-8859-2 text report in which the oldest transactions come first.
 * Prepare skips the four lines that come before the table. Each call to
 * GetNextTransactionImplementation then turns one line into a TransactionBase, stopping at the
 * first empty line or at the end of data. The payment-method column is split into a type and extra
 * text, and the amount and currency are appended to the description.
 */
using System;
using System.Linq;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVCashbillTXT : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVCashbillTXT()
        {
            Separator = "\t";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy/MM/dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = false;
        }


        public override string ImporterName
        {
            get { return "Cashbill (TXT)"; }
        }

        #region IImportFile Members
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            //tytuły
            _sr.ReadLine();
            _sr.ReadLine();
            //układ tabeli
            _sr.ReadLine();
            //--------
            _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            //tytuły
            _sr.ReadLine();

            _sr.ReadLine();

            //układ tabeli
            _sr.ReadLine();

            //--------
            _sr.ReadLine();
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var s = GetNextLine(false);

            // An empty line ends the import just as null does, so no rows after a blank line are
            // read.
            if (String.IsNullOrEmpty(s)) return null;

            var dane = GetLineDataFromCSV(s, Separator[0], "\"");

            // Only the date part of the first column is used, and it fills both dates.
            string dataskladkowa = dane[0].Substring(0, 10);

            string id = dane[2];
            string kwota = dane[3];
            string waluta = dane[4];
            string metodaplatnosci = dane[6];
            // The method column is split on ';': the first part is the type and the rest are
            // joined with spaces, so "A;B;C" gives typ "A" and opis2 "B C".
            var typ_i_opis = metodaplatnosci.Split(new []{";"}, StringSplitOptions.None);
            string typ = "";
            if (typ_i_opis.Length > 0) typ = typ_i_opis[0].Trim();
            string opis2 = "";
            if (typ_i_opis.Length > 1) opis2 = String.Join(" ", typ_i_opis, 1, typ_i_opis.Length - 1).Trim();

            //dodatkowe
            string opis = dane[7];
            string kontrahent = dane[8];
            string adres = dane[9];


            string opisUzupelniajacy = "";

            if (!String.IsNullOrEmpty(typ)) opisUzupelniajacy += typ;
            if (!String.IsNullOrEmpty(opis2)) opisUzupelniajacy += Environment.NewLine + opis2;
            if (!String.IsNullOrEmpty(opis)) opisUzupelniajacy += Environment.NewLine + opis;

            // The amount and currency are always appended as raw text in the form "kwota|waluta",
            // e.g. "12.50|PLN".
            opisUzupelniajacy += Environment.NewLine + kwota + "|" + waluta;
            opisUzupelniajacy = opisUzupelniajacy.Trim();

            // kontrahent goes in the sixth position and typ in the eighth.
            return new TransactionBase(id, DateParse(dataskladkowa), DateParse(dataskladkowa), DecimalParse(kwota), 0.0M, kontrahent, opisUzupelniajacy, typ, "", "");


        }
        #endregion


    }
}
