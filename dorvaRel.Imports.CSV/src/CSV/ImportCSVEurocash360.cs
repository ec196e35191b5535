/*
 * Imports an Eurocash 360 transfer-batch CSV, semicolon-separated with "." decimals. PrepareCheck
 * reads the first line and passes it to ValidateHeaders with both known header variants. Each
 * GetNextTransactionImplementation call turns one row into a TransactionBase with the issue and
 * settlement dates, the negated amount and a batch/invoice description. A null line returns null.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer plików Eurocash 360 - CSV
    /// </summary>
    public class ImportCSVEurocash360 : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// HEADER_2 only adds a trailing Rachunek column; rows are read by the same positions 0 to
        /// 6 in either case.
        /// </summary>
        private const string HEADER = @"NumerPaczki;NumerFaktury;DataWystawienia;DataRozliczenia;NumerZew;Kwota;Splata";
        private const string HEADER_2 = @"NumerPaczki;NumerFaktury;DataWystawienia;DataRozliczenia;NumerZew;Kwota;Splata;Rachunek";

        /// <summary>
        /// Nagłówek
        /// </summary>
        protected string _header;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVEurocash360()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            // "d" accepts a one- or two-digit day, with a two-digit month and a four-digit year.
            DateTimeFormat = "d.MM.yyyy";

            NewestTransactionsOnTop = false;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Eurocash 360 - paczka przelewów (CSV)";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Paczka przelewów";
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
        /// The first line is consumed here so it is never parsed as a row, and it is kept in
        /// _header.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            _header = GetNextLine(false);

            ValidateHeaders(new[] { HEADER, HEADER_2 }, _header);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] record = null;

            var line = GetNextLine(true);

            if (line == null) return null;

            record = GetLineDataFromCSV(line, Separator[0]);

            var numerPaczki = record[0];
            var numerFaktury = record[1];
            // Columns 2 and 3 are parsed whole, with no Substring, so they must hold only the
            // date.
            var dataWystawienia = DateParse(record[2]);
            var dataRozliczenia = DateParse(record[3]);
            var numerZew = record[4];
            // Kwota is negated, so 250.00 in the file becomes -250.00.
            var wartoscTransakcji = -1.0M * DecimalParse(record[5]);
            var wartoscSplaty = DecimalParse(record[6]);

            string desc = "";
            if (!String.IsNullOrEmpty(numerPaczki))
                desc += Environment.NewLine + "Nr paczki: " + numerPaczki;

            if (!String.IsNullOrEmpty(numerFaktury))
                desc += Environment.NewLine + "Nr faktury: " + numerFaktury;

            desc = desc.Trim();

            // The issue date and settlement date are the two dates, the invoice number is the
            // ninth argument, and the balance is zero.
            return new TransactionBase(
                "",
                dataWystawienia,
                dataRozliczenia,
                wartoscTransakcji,
                0.0M,
                "",
                desc,
                "",
                numerFaktury,
                "");
        }
    }
}
