/*
 * Parses a comma-separated export decoded as windows-1250. Prepare first searches forward for the
 * line containing the quoted text "Opening balance" and throws when the file ends before it. Rows
 * after that point are split, and only those whose field 1 is "20" become transactions. The sign
 * of the amount follows the marker in field 7, and the title is built from pieces of fields 3 and
 * 4.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import standardowego pliku CSV z separatorem przecinek z banku Swedbank
    /// </summary>
    public class ImportCSVSwedbank : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSwedbank()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            base.NewestTransactionsOnTop = false;
            LicensedTo = "licencja@dostawca.example,zakup@klient-a.example";
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Swedbank"; }
        }

        /// <summary>
        /// Opis szablonu
        /// </summary>
        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // Every line up to and including the one with "Opening balance" is consumed, so
            // parsing starts on the next line. A file without that text is rejected with an
            // exception, and both overloads work this way.
            base.Prepare(content, enc);

            string line = null;
            int lineCount = 0;
            do
            {
                line = _sr.ReadLine();
                if (line == null)
                    throw new Exception("Błędny format pliku importu.");
                lineCount++;
            }
            while (!line.Contains("\"Opening balance\""));
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string line = null;
            int lineCount = 0;
            do
            {
                line = _sr.ReadLine();
                if (line == null)
                    throw new Exception("Błędny format pliku importu.");
                lineCount++;
            }
            while (!line.Contains("\"Opening balance\""));

        }

        /// <summary>
        /// Pobieranie kolejnej transakcji
        /// </summary>
        /// <returns>Transakcja</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;

            var lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");
            // A row whose type field is not "20" gives null, the same value returned at the end of
            // the input.
            if (lineData[1] != "20")  // tylko wiersze z pozycjami
                return null;

            string accountNumber = "";
            // The single date from field 2 is used for both dates in the constructor.
            DateTime date = DateParse(lineData[2]);
            decimal amount = DecimalParse(lineData[5]);
            string contorantAccountNo = "";

            // Unless field 7 is "K" in any letter case, a positive amount is made negative, so
            // 100.00 with "D" becomes -100.00. With "K" the value keeps the sign it was parsed
            // with.
            if (lineData[7].ToUpper() != "K")
            {
                if (amount > 0)
                    amount = amount * (-1);
            }


            string contorantName = "";
            // Field 4 is split on slashes, empty pieces are dropped and the rest is joined with
            // spaces, so "A/B//C" becomes "A B C".
            contorantName = String.Join(" ", lineData[4].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).Trim();

            string title = "";
            title = lineData[3].Trim();
            string partner = "";
            // Field 3 is split on '|'. The first piece becomes the title and the third the
            // partner, while the second is not used, so "T|X|P" gives title T and partner P.
            // Without any '|', the whole trimmed field stays the title.
            string[] arr = lineData[3].Split('|');
            if (arr.Length > 0)
                title = arr[0].Trim();

            if (arr.Length > 2)
                partner = arr[2].Trim();

            // The text holds the title, partner and name on separate lines, and Trim removes the
            // leading newline when the title is empty.
            string t = "";
            if (!string.IsNullOrEmpty(title))
                t = title;

            if (!string.IsNullOrEmpty(partner))
                t = t + Environment.NewLine + partner;
            if (!string.IsNullOrEmpty(contorantName))
                t = t + Environment.NewLine + contorantName;
            t = t.Trim();

            // The balance is passed as -1 and the counterparty account number as an empty string.
            return new TransactionBase(accountNumber,
                date, date, amount,
                -1, contorantAccountNo, t, title, contorantName, partner);
        }
    }
}
