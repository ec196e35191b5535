/*
 * Imports a quoted, semicolon-separated bank export that can come in three header layouts, which
 * differ only in optional trailing account and balance columns. Prepare skips lines until it finds
 * the one containing the booking-date caption. It checks that line against all three layouts with
 * quotes and trailing semicolons removed, and leaves the shared _sr reader on the first data row.
 * GetNextTransactionImplementation then reads rows, skips those with no booking date or with a
 * value in column 10, and maps the rest by position. It takes a balance only when the row is long
 * enough to hold one.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVINGMojeING : ImportCSVBankBase
    {
        /// <summary>
        /// These are the column lists of the three accepted layouts; only their forms without
        /// quotes and trailing semicolons are compared.
        /// </summary>
        private const string HEADER_BEZ_SALDA_BEZ_KONTA =
            "\"Data transakcji\";\"Data księgowania\";\"Dane kontrahenta\";\"Tytuł\";\"Nr rachunku\";\"Nazwa banku\";\"Szczegóły\";\"Nr transakcji\";\"Kwota transakcji (waluta rachunku)\";\"Waluta\";\"Kwota blokady/zwolnienie blokady\";\"Waluta\";\"Kwota płatności w walucie\";\"Waluta\";";

        private const string HEADER_BEZ_SALDA =
            "\"Data transakcji\";\"Data księgowania\";\"Dane kontrahenta\";\"Tytuł\";\"Nr rachunku\";\"Nazwa banku\";\"Szczegóły\";\"Nr transakcji\";\"Kwota transakcji (waluta rachunku)\";\"Waluta\";\"Kwota blokady/zwolnienie blokady\";\"Waluta\";\"Kwota płatności w walucie\";\"Waluta\";\"Konto\";";

        private const string HEADER_Z_SALDEM =
            "\"Data transakcji\";\"Data księgowania\";\"Dane kontrahenta\";\"Tytuł\";\"Nr rachunku\";\"Nazwa banku\";\"Szczegóły\";\"Nr transakcji\";\"Kwota transakcji (waluta rachunku)\";\"Waluta\";\"Kwota blokady/zwolnienie blokady\";\"Waluta\";\"Kwota płatności w walucie\";\"Waluta\";\"Konto\";\"Saldo po transakcji\";\"Waluta\";";

        public ImportCSVINGMojeING()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "ING Bank Śląski (Moje ING)"; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            string l1 = null;
            do
            {
                l1 = _sr.ReadLine();
                // Reaching the end of input without finding the header line means the file is not
                // in this format.
                if (l1 == null) throw new Exception("Błędny format pliku importu.");
            } while (!l1.Contains("Data księgowania"));

            ValidateHeaders(new[] { HEADER_Z_SALDEM.RemoveQuotes().TrimEnd(';'),
                HEADER_BEZ_SALDA_BEZ_KONTA.RemoveQuotes().TrimEnd(';') ,
                HEADER_BEZ_SALDA.RemoveQuotes().TrimEnd(';') }, l1.RemoveQuotes().TrimEnd(';')
            );
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string l1 = null;
            do
            {
                l1 = _sr.ReadLine();
                if (l1 == null) throw new Exception("Błędny format pliku importu.");
            } while (!l1.Contains("Data księgowania"));

            ValidateHeaders(new[] { HEADER_Z_SALDEM.RemoveQuotes().TrimEnd(';') ,
                HEADER_BEZ_SALDA_BEZ_KONTA.RemoveQuotes().TrimEnd(';') ,
                HEADER_BEZ_SALDA.RemoveQuotes().TrimEnd(';') }, l1.RemoveQuotes().TrimEnd(';')
            );
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] r = null;

            #region find next valid line

            do
            {
                string line = GetNextLine(false);
                if (string.IsNullOrEmpty(line))
                    return null;

                // A line that begins with a separator is treated as the end of the data, even if
                // more lines follow it.
                if (line.StartsWith(";")) return null;//pojedynczy średnik na końcu listy

                // Trailing separators are removed before splitting, so the last element is the
                // final currency column rather than an empty field.
                line = line.TrimEnd(';');
                // When this text appears and position 22 is not already a quote, a quote is
                // inserted there before splitting; the index check needs a line of at least 23
                // characters.
                if (line.Contains("PRZELEW Kurs") && line[22] != '\"')
                    line = line.Insert(22, "\"");

                // The loop repeats while column 1 (booking date) is empty or, on rows with more
                // than ten columns, column 10 (the block amount in the headers) is filled, so such
                // rows are skipped.
                r = GetLineDataFromCSV(line, Separator[0], "\"");
            } while (string.IsNullOrEmpty(r[1]) || (r.Length > 10 ? !string.IsNullOrEmpty(r[10]) : false));//pomijamy rekordy bez daty księgowania

            #endregion find next valid line

            DateTime tDate = DateParse(r[0]);
            DateTime tDateTran = DateParse(r[1]);

            string name = "";
            string recipient = r[2].Trim();

            string title = r[3].Trim();
            string from = r[4].RemoveApostrophe().Trim();

            StringBuilder tScalony = new StringBuilder();

            if (!string.IsNullOrEmpty(recipient)) tScalony.Append(recipient);
            if (!string.IsNullOrEmpty(from)) tScalony.Append(Environment.NewLine + from);
            if (!string.IsNullOrEmpty(title)) tScalony.Append(Environment.NewLine + title);

            var transactionName = tScalony.ToString().Trim();

            // Collapses runs of spaces into one space; the line breaks between the joined parts
            // are kept because only spaces are matched.
            transactionName = Regex.Replace(transactionName, "[ ]{2,}", " ");

            string name2 = r[7].RemoveApostrophe().Trim();
            // The transaction number from column 7 is capped at 250 characters.
            name2 = name2.Substring(0, name2.Length > 250 ? 250 : name2.Length);
            decimal tAmount = DecimalParse(r[8]);
            decimal tBalance = new decimal(0.0);

            // In the balance layout, once the trailing semicolon is trimmed, a row has 17 fields
            // and r[15] is the balance; shorter rows keep a zero balance.
            if (r.Length > 15)
            {
                string tBalanceText = r[r.Length - 1 - 1];
                tBalance = DecimalParse(tBalanceText);
            }
            return new TransactionBase(name2, tDate, tDateTran, tAmount, tBalance, name, transactionName, recipient, title, from);
        }
    }
}
