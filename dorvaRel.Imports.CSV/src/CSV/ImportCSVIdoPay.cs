/*
 * Imports IdoPay operations from a semicolon-separated CSV with comma decimals and quoted header
 * names. PrepareCheck reads the header and passes it to ValidateHeaders.
 * GetNextTransactionImplementation then dispatches on the exact header text. The row reader skips
 * rows that are not booked or are settled in another currency. It takes the settlement amount,
 * signed by the operation type, or the negated commission when "-Prowizje" is given.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji IdoPay - CSV
    /// </summary>
    public class ImportCSVIdoPay : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// _header must equal this text exactly for rows to be read; otherwise
        /// GetNextTransactionImplementation throws.
        /// </summary>
        private const string HEADER = @"""Numer zamówienia"";""Kwota operacji"";""Waluta operacji"";""Wartość rozliczeniowa"";""Waluta rozliczeniowa"";""Typ operacji"";""Data dodania"";""Data zaksięgowania"";""Prowizja"";""Sklep"";""Kanał sprzedaży"";""Status"";""ID płatności""";

        protected string _header;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVIdoPay()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";

            NewestTransactionsOnTop = true;

            // "-Prowizje" is the only switch this importer reads.
            Info = "Parametry importu:\r\n" +
                "-Prowizje - import prowizji\r\n" +
                Environment.NewLine + Info;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "IdoPay";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Transakcje w walucie rachunku, status Zaksięgowana";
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
        /// This uses _sr.ReadLine directly, so the header is consumed before the first GetNextLine
        /// call.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] { HEADER }, _header);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The dispatch is on the exact header text, so any other first line raises an
            // exception on the first request for a transaction.
            if (_header == HEADER)
            {
                return GetNextTransactionImplementation_HEADER();
            }
            throw new Exception("Nieznany nagłówek pliku CSV");
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER()
        {
            string[] record = null;
            
            // All three start empty, so the skip loop below reads at least one row.
            string status = "";
            string walutaOperacji = "";
            string walutaRozliczeniowa = "";

            // pomiń transakcje o innej walucie niż waluta rachunku
            // pomiń transakcje niezaksięgowane
            while (status != "ZAKSIĘGOWANA" || AccountCurrency != walutaRozliczeniowa)
            {
                // Rows are skipped until column 11 reads ZAKSIĘGOWANA and column 4 equals
                // AccountCurrency. Running out of input returns null.
                var line = GetNextLine();

                if (line == null) return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                // The status and both currencies are upper-cased, but AccountCurrency is compared
                // as it is.
                status = record[11].ToUpper();
                walutaOperacji = record[2].ToUpper();
                walutaRozliczeniowa = record[4].ToUpper();
            }

            var orderno = record[0];
            var wartoscOper = 0.0M;
            var kwotaOperacji = 0.0M;
            // Column 1 is the operation amount and column 3 the settlement amount; only the
            // column-3 value can be imported.
            if(!String.IsNullOrEmpty(record[1])) kwotaOperacji = DecimalParse(record[1]);
            var wartoscRozliczeniowa = 0.0M;
            if (!String.IsNullOrEmpty(record[3])) wartoscRozliczeniowa = DecimalParse(record[3]);
            var typ = record[5];
            var wartoscProwizja = 0.0M;
            // The commission is stored negated, so 2,40 in column 8 becomes -2,40.
            if (!String.IsNullOrEmpty(record[8])) wartoscProwizja = -1 * DecimalParse(record[8]);

            // Example: settlement 120,50 and commission 2,40 on an OBCIĄŻENIE row give -120,50
            // normally and -2,40 with -Prowizje. The commission does not depend on the operation
            // type.
            if (ImportParams.ToLower().Contains("-prowizje"))
            {
                if (walutaRozliczeniowa == AccountCurrency)
                    wartoscOper = wartoscProwizja;
            }
            else
            {
                if( walutaRozliczeniowa == AccountCurrency )
                    wartoscOper = wartoscRozliczeniowa;

                if( typ.ToUpper() == "OBCIĄŻENIE")
                    wartoscOper = -wartoscOper;
            }

            // Column 6 gives the first date and column 7 the second; each needs at least 10
            // characters.
            var dzienklienta = DateParse(record[6].Substring(0, 10));
            var rozlicz = DateParse(record[7].Substring(0, 10));

            var kanalSprzedazy = record[10];
            var pid = record[12];
            var sklep = record[9];

            string desc = "";

            if (!String.IsNullOrEmpty(orderno))
                desc += "ZAM:" + orderno;

            // The second line records "operation amount+currency|commission|settlement
            // amount+currency", with amounts in decimal's default string form.
            desc = desc + System.Environment.NewLine +
                (kwotaOperacji + walutaOperacji).Trim() + "|" +
                wartoscProwizja.ToString().Trim() + "|" +
                (wartoscRozliczeniowa + walutaRozliczeniowa).Trim();

            if (!String.IsNullOrEmpty(pid))
                desc += Environment.NewLine + "PID:" + pid;

            desc = desc.Trim();

            // Column 12 is the first argument, the sales channel the sixth and the order number
            // the ninth; the balance is zero.
            return new TransactionBase(
                pid,
                dzienklienta,
                rozlicz,
                wartoscOper,
                0.0M,
                kanalSprzedazy,
                desc,
                "",
                orderno,
                "");
        }
    }
}
