/*
 * Parses the Allegro Finanse buyer-payments CSV, which is semicolon-separated, encoded in
 * windows-1250 and uses comma decimals. Prepare discards the header line after the base class
 * opens the input. Each GetNextTransactionImplementation call then maps one row to a
 * TransactionBase with a zero balance and a nick/pid description. An empty line, or a row
 * containing a run of empty fields, ends reading.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji Allegro Finanse - CSV
    /// </summary>
    public class ImportCSVAllegroFinanseIncoming : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVAllegroFinanseIncoming()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = Encoding.GetEncoding("windows-1250");

            DateTimeFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Allegro Finanse - wpłaty";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Wpłaty od kupujących";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // The header is consumed here, so the first GetNextLine call already returns a data
            // row.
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
            var line = GetNextLine();

            if (String.IsNullOrEmpty(line)) return null;

            // Seven adjacent separators mark a row with mostly empty fields. Such a row stops the
            // import instead of being parsed.
            if (line.Contains(";;;;;;;"))
            {
                return null;
            }

            var record = GetLineDataFromCSV(line, Separator[0]);

            var ptid = record[0];
            var pid = record[1];
            var nick = record[2];
            var wartosc = record[6].Replace("zł", "").Replace("Kč", "").Replace("€", "").Replace("HUF", "").Replace("Ft", "").Trim();
            // No balance column is read; the balance is the constant "0,00", converted with the PL
            // format provider rather than DecimalParse.
            var saldoPoOperacji = "0,00";
            // Column 7 must hold at least 10 characters; only the yyyy-MM-dd part is parsed, and
            // the same date is passed as both transaction dates.
            var data = record[7].Substring(0, 10);

            string desc = nick + Environment.NewLine + pid;

            // Column 0 is the first argument and the nick is the ninth; the description puts the
            // nick and pid on separate lines.
            return new TransactionBase(ptid,
                DateParse(data),
                DateParse(data),
                DecimalParse(wartosc),
                Convert.ToDecimal(saldoPoOperacji, PL),
                "",
                desc,
                "",
                nick,
                "");
        }
    }
}
