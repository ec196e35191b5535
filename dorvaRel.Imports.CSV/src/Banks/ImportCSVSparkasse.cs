/*
 * Parses semicolon-separated rows decoded as ISO-8859-1, after one header line, into
 * TransactionBase objects. Fields 1 to 7 are read by position from the start, while the amount is
 * taken third from the end, so extra fields between them do not shift it. The title joins the
 * texts from fields 5, 6 and 4.
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import rozszerzonego pliku CSV z separatorem średnik z banku Sparkasse
    /// </summary>
    public class ImportCSVSparkasse : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSparkasse()
        {
            // Amounts use a comma decimal mark, and dates have a two-digit year in the
            // day.month.year order.
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
            NewestTransactionsOnTop = true;
            DateTimeFormat = "dd.MM.yy";
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Sparkasse"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // The single header line is discarded in both overloads.
            base.Prepare(content, enc);

            // nagłówki
            _sr.ReadLine();
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // nagłówki
            _sr.ReadLine();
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

            string accountNumber = "";
            string dateIndex = lineData[1];
            string setleDate = lineData[2];
            string inflow = lineData[3];
            string contorantName = lineData[4];
            string bookingData = lineData[5];
            string details = lineData[6];
            string ord = lineData[7];
            // partner holds the third field from the end, which is parsed as the amount; in a
            // 12-field row this is field 9.
            string partner = lineData[lineData.Length - 3];
            // The second amount is always "0,00".
            string amount2 = "0,00";
            string val = lineData[lineData.Length - 1];

            // The title joins fields 5, 6 and 4 in that order, each on its own line when
            // non-empty, and Trim drops the final newline.
            string title = "";
            if (!string.IsNullOrEmpty(bookingData))
                title = title + bookingData + Environment.NewLine;
            if (!string.IsNullOrEmpty(details))
                title = title + details + Environment.NewLine;
            if (!string.IsNullOrEmpty(contorantName))
                title = title + contorantName + Environment.NewLine;
            title = title.Trim();

            // setleDate from field 2 is passed before dateIndex from field 1, and field 3 goes
            // through as text.
            return new TransactionBase(accountNumber,
                DateParse(setleDate), DateParse(dateIndex), DecimalParse(partner),
                DecimalParse(amount2), inflow, title, bookingData, contorantName, details);
        }

    }
}
