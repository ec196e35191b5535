/*
 * Reads the Allegro Finanse payouts CSV, which is semicolon-separated, encoded in windows-1250 and
 * uses comma decimals, after Prepare has discarded its header. Each
 * GetNextTransactionImplementation call skips rows until it finds one that is finished and has an
 * empty column 5. It then returns it as a TransactionBase with two dates, a zero balance and a
 * "Płatność" description. Running out of lines returns null.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji Allegro Finanse - CSV
    /// </summary>
    public class ImportCSVAllegroFinanseOutgoing : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVAllegroFinanseOutgoing()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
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
                return "Allegro Finanse - wypłaty";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Moje wypłaty";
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
            string rezultat = "";

            // A row is accepted only when column 1 equals "Zakończona" exactly and column 5 is
            // empty; every other row is skipped. On entry rezultat is empty, so the first test is
            // already true and record[5] is not read while record is still null.
            while( rezultat != "Zakończona" || record[5] != "")
            {
                var line = GetNextLine();

                // Running out of input while skipping returns null.
                if (String.IsNullOrEmpty(line)) return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                rezultat = record[1];
            }

            var id = record[0];
            var wartosc = record[2].Replace("zł", "").Replace("Kč", "").Replace("€", "").Replace("HUF", "").Replace("Ft", "").Trim();
            // The balance is a fixed value parsed with the "," decimal separator, so the result is
            // zero.
            var saldoPoOperacji = "0,00";
            var data = record[3].Substring(0, 10);
            // Column 3 and column 4 supply the two transaction dates; each needs at least 10
            // characters.
            var data2 = record[4].Substring(0, 10);
            var nr = record[6];

            // For example, nr "ABC" gives "Płatność ABC" followed by a line holding the status,
            // which here is always "Zakończona".
            string desc = "Płatność " + nr + Environment.NewLine + rezultat;

            return new TransactionBase(
                id,
                DateParse(data),
                DateParse(data2),
                DecimalParse(wartosc),
                DecimalParse(saldoPoOperacji),
                "",
                desc,
                "",
                nr,
                "");
        }
    }
}
