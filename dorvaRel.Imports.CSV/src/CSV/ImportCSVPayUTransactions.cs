/*
 * Imports PayU transactions from a semicolon-separated CSV with comma decimals. PrepareCheck
 * consumes the first line and passes it to ValidateHeader with the expected header. Each
 * GetNextTransactionImplementation call skips rows until it finds one in the account currency with
 * status "zakończona". It then returns that row as a TransactionBase with creation and completion
 * dates and a zero balance. Running out of lines returns null.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji PayU - CSV
    /// </summary>
    public class ImportCSVPayUTransactions : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVPayUTransactions()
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
                return "PayU - transakcje (CSV)";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Lista transakcji ze statusem \"zakończona\"";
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
        private const string HEADER = "ID transakcji;Opis;Sklep;Data utworzenia;Data zakończenia;Typ płatności;Kwota;Waluta;Status";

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

            // Column 7 is upper-cased and column 8 lower-cased, so the status matches in any
            // letter case, while AccountCurrency must be upper case.
            while (AccountCurrency != waluta || status != "zakończona")
            {
                var line = GetNextLine();

                if (line == null)
                    return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                waluta = record[7].ToUpper();
                status = record[8].ToLower();
            }

            var tid = record[0];
            var sklep = record[2];
            // The payment type is trimmed and passed as the sixth argument.
            var typplatnosci = record[5].Trim();
            // The creation date in column 3 and the completion date in column 4 each need at least
            // 10 characters.
            var dowaluta = DateParse(record[3].Substring(0, 10));
            var dozaplatil = DateParse(record[4].Substring(0, 10));
            // The Opis column becomes the description and is also the ninth argument.
            var com = record[1];
            // The amount keeps the sign it has in the file.
            var wartosc = DecimalParse(record[6]);
            var saldoPoOperacji = 0.0M;

            string desc = "";

            if (!String.IsNullOrEmpty(com))
                desc += Environment.NewLine + com;
            
            desc = desc.Trim();

            return new TransactionBase(
                tid,
                dowaluta,
                dozaplatil,
                wartosc,
                saldoPoOperacji,
                typplatnosci,
                desc,
                "",
                com,
                "");
        }
    }
}
