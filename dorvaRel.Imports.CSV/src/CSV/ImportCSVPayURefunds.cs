/*
 * Imports PayU refunds from a semicolon-separated CSV with comma decimals. PrepareCheck reads the
 * first line and passes it to ValidateHeader with the expected header. Each
 * GetNextTransactionImplementation call skips rows until it finds one in the account currency with
 * status "zrealizowany". It then returns that row as a TransactionBase with a zero balance and a
 * recipient/transaction-id description. Running out of lines returns null.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji PayU - CSV
    /// </summary>
    public class ImportCSVPayURefunds : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVPayURefunds()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;

            DateTimeFormat = "yyyy-MM-dd";

            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "PayU - zwroty (CSV)";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Lista zwrotów ze statusem \"zrealizowany\"";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }


        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// The expected first line, compared by ValidateHeader with what the file holds.
        /// </summary>
        private const string HEADER = "ID;Data;Zwrot dla;Nazwa sklepu;Id transakcji;Status;Kwota zwrotu;Waluta;Użytkownik";

        /// <summary>
        /// The first line is consumed here, so it is never parsed as a refund.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            var firstLine = _sr.ReadLine();

            ValidateHeader(HEADER, firstLine);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] record = null;
            string waluta = "";
            string status = "";

            // Column 7 is upper-cased and column 5 lower-cased before the test. So "Zrealizowany"
            // passes, but AccountCurrency must be in upper case to match.
            while (AccountCurrency != waluta || status != "zrealizowany")
            {
                var line = GetNextLine();

                // Reaching the end of input while skipping returns null.
                if (line == null)
                    return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                waluta = record[7].ToUpper();
                status = record[5].ToLower();
            }

            var tid = record[0];
            // The date is the first 10 characters of column 1 and is used for both dates.
            var dataoperacji = DateParse(record[1].Substring(0, 10));
            var zwrotdla = record[2];
            var nazwasklepu = record[3];
            var trid = record[4];

            // The refund amount keeps the sign it has in the file.
            var wartosc = DecimalParse(record[6]);
            var saldoPoOperacji = 0.0M;

            string desc = "";

            if (!String.IsNullOrEmpty(zwrotdla))
                desc += Environment.NewLine + zwrotdla;

            if (!String.IsNullOrEmpty(trid))
                desc += Environment.NewLine + "ID TRN:" + trid;

            desc = desc.Trim();

            // Column 0 is the first argument, the recipient from column 2 the eighth, and the
            // transaction id from column 4 the ninth.
            return new TransactionBase(
                tid,
                dataoperacji,
                dataoperacji,
                wartosc,
                saldoPoOperacji,
                "",
                desc,
                zwrotdla,
                trid,
                "");
        }
    }
}
