/*
 * Imports an Ebury bank statement CSV, comma-separated with "." decimals. PrepareCheck reads the
 * first line and hands it to ValidateHeader along with the expected header. Each
 * GetNextTransactionImplementation call skips rows whose currency differs from AccountCurrency. It
 * stops at the end of input, at a "00:00.0" line or at the opening-balance row. For a matching row
 * it returns the amount, the balance and a description built from the description columns.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji Ebury - CSV
    /// </summary>
    public class ImportCSVEbury : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// The expected first line, passed with the actual one to ValidateHeader.
        /// </summary>
        private const string HEADER = @"Timestamp,Description,Additional Information,Currency,Amount,Balance";

        /// <summary>
        /// Holds the first line as read in PrepareCheck.
        /// </summary>
        protected string _header;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVEbury()
            : base()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "dd/MM/yyyy";

            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Ebury - Bank Statement (CSV)";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Lista transakcji w walucie rachunku";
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
        /// Reading the first line here means it is never parsed as a transaction row.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            _header = GetNextLine(false);

            ValidateHeader(HEADER, _header);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] record = null;

            // currency starts empty, so the loop reads at least one row unless AccountCurrency is
            // itself empty.
            string currency = "";
            
            // pomiń transakcje o innej walucie niż waluta rachunku
            while (AccountCurrency != currency)
            {
                var line = GetNextLine(false);

                if (line == null) return null;

                // A line starting with "00:00.0", or one containing ",Opening Balance,", ends the
                // import rather than being skipped.
                if (line.StartsWith("00:00.0")) return null;

                if (line.Contains(",Opening Balance,"))
                    return null;
                
                record = GetLineDataFromCSV(line, Separator[0]);

                // Column 3 is upper-cased but AccountCurrency is compared as it is, so a match
                // needs AccountCurrency written in upper case.
                currency = record[3].ToUpper();
            }

            // The date is the first 10 characters of column 0, read as dd/MM/yyyy.
            var date = DateParse(record[0].Substring(0, 10));
            var description = record[1];

            var additionalInformation = record[2];

            // "-" marks an absent value and is kept out of the description.
            if (additionalInformation == "-")
                additionalInformation = "";

            var value = DecimalParse(record[4]);
            // Column 5 is passed as the balance, in the same position other importers use for the
            // balance after the operation.
            var valueEBalance = DecimalParse(record[5]);
            
            string desc = String.Empty;

            if (!String.IsNullOrEmpty(description))
                desc += Environment.NewLine + description;

            if (!String.IsNullOrEmpty(additionalInformation))
                desc += Environment.NewLine + additionalInformation;

            desc = desc.Trim();

            return new TransactionBase(
                "",
                date,
                date,
                value,
                valueEBalance,
                "",
                desc,
                "",
                "",
                "");
            
        }

    }
}
