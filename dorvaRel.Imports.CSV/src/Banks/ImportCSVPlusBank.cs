/*
 * Reads semicolon-separated, windows-1250 exports with a single fixed five-column header. Each row
 * yields dates, a multi-line description, an amount and a balance; the transaction id, type,
 * partner and title are left empty.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVPlusBank : ImportCSVBankBase
    {
        public ImportCSVPlusBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Plus Bank"; }
        }


        private const string HEADER = "\"Data wykonania\";\"Data księgowania\";\"Opis transakcji\";\"Kwota transakcji\";\"Saldo po transakcji\";";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            string header = _sr.ReadLine();
            // Unlike the PKO importers, this checks a single expected header through
            // ValidateHeader.
            ValidateHeader(HEADER, header);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string header = _sr.ReadLine();
            ValidateHeader(HEADER, header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;
            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");

            DateTime dataTransakcji = DateParse(data[0]);
            DateTime dataKsiegowania = DateParse(data[1]);
            // Both casings of "<br/>", and runs of three spaces, are turned into line breaks.
            string opis = data[2].Replace("<br/>", "\r\n").Replace("<BR/>", "\r\n").Replace("   ", "\r\n").Trim();

            // Drops the last three characters before parsing; for example, "-120,50 PLN" becomes
            // "-120,50". A field shorter than three characters makes String.Remove throw.
            decimal kwota = DecimalParse(data[3].Remove(data[3].Length - 3).Trim());
            decimal saldo = DecimalParse(data[4].Remove(data[4].Length - 3).Trim());

            // Only the description is filled among the text fields, and it goes into the
            // combined-text position.
            return new TransactionBase("", dataTransakcji, dataKsiegowania, kwota, saldo, "", opis, "", "", "");
        }
    }
}
