/*
 * Reads the Allegro Finanse refunds CSV, which is semicolon-separated and encoded in windows-1250,
 * after Prepare has discarded its header. Each GetNextTransactionImplementation call skips rows
 * whose date column is empty. It then turns the next row into a TransactionBase whose amount is
 * always negative and whose balance is zero. Running out of lines returns null.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji Allegro Finanse - CSV
    /// </summary>
    public class ImportCSVAllegroFinanseRefunds : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVAllegroFinanseRefunds()
            : base()
        {
            Separator = ";";
            // No DecimalSeparator is set here, so amounts are parsed with whatever value the base
            // class holds.
            Encoding = Encoding.GetEncoding("windows-1250");

            NewestTransactionsOnTop = true;

            DateTimeFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Allegro Finanse - zwroty";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Zwroty";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine(); // header
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine(); // header
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] record = null;

            // Rows with an empty column 5, the date column, are skipped. The null test lets the
            // loop start before any row has been read.
            while(record == null || record[5] == "")
            {
                var line = GetNextLine();

                if (String.IsNullOrEmpty(line)) return null;

                record = GetLineDataFromCSV(line, Separator[0]);
            };

            var ptid = record[0];
            var nick = record[1];
            var nick2 = record[2];
            // For złoty, only " zł" with its leading space is removed; the other markers are
            // removed without a space.
            var wartosc = record[3].Replace(" zł", "").Replace("Kč", "").Replace("€", "").Replace("HUF", "").Replace("Ft", "").Trim();
            var adnotacja = record[4];
            var data = record[5].Substring(0, 10);

            // Column 1 is passed as the eighth argument and the "Zwrot płatności" text as the
            // ninth.
            var id = nick;

            string desc = "Zwrot płatności: " + ptid + "; Nick: " + nick;
            string com = "";

            // The annotation comes first and the payment text second. Trim drops the leading
            // newline, and also the extra one when column 4 is empty.
            com = com + System.Environment.NewLine + adnotacja;
            com = com + System.Environment.NewLine + desc;

            com = com.Trim();

            // The amount is forced negative whatever its sign in the file: both 12.50 and -12.50
            // become -12.50.
            return new TransactionBase(
                "",
                DateParse(data),
                DateParse(data),
                Math.Abs(DecimalParse(wartosc)) * -1,
                0.0M,
                "",
                com,
                id,
                desc,
                "");
        }
    }
}
