using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer wyciągów bankowych CSV OTP Bank
    /// </summary>
    public class ImportCSVOTPBank : ImportCSVBankBase
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVOTPBank()
        {
            Separator = ";";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "yyyyMMdd";
            LicensedTo = "owner@licensing.example,office@customer-one.example";

            NewestTransactionsOnTop = false;
        }

        /// <summary>
        /// Nazwa importera (używana we wszystkich miejscach gdzie wyświetlamy tą wartośc użytkownikowi)
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "OTP Bank";
            }
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="content">zawartość pliku do wykorzystania</param>
        /// <param name="enc">znaki</param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="fileName">plik do wykorzystania</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        /// <summary>
        /// StreamReader pozycjonowany na początku danych
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Rows are read until the first empty line; an empty or missing line ends the import
            // by returning null.
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            // Only the first character of Separator is used for splitting, so the separator must
            // stay a single character.
            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            string transactionNumber = "";
            // Fixed positions: 4 and 5 are the two dates, 2 the amount, 6 the balance, 12 the
            // counterparty, and 7 to 9 the description parts. A row with fewer than 13 fields
            // throws.
            string operationDate = arr[4];
            string pubDate = arr[5];
            decimal transactionValue = DecimalParse(arr[2]);
            // An empty balance field is read as zero, so a missing balance never fails the row.
            decimal transactionBalanceBefore = DecimalParse((String.IsNullOrEmpty(arr[6]) ? "0" : arr[6]));
            string partnerName = arr[12];
            string description1 = arr[8];
            string description2 = arr[7];
            string description3 = arr[9];

            // Field 8 comes first, then 7, then 9. Each non-empty part goes on its own line, so
            // "A", "", "C" gives "A\nC".
            string description = description1;
            if (!String.IsNullOrEmpty(description2)) description += Environment.NewLine + description2;
            if (!String.IsNullOrEmpty(description3)) description += Environment.NewLine + description3;

            description = description.Trim();

            // utworzenie wpisu 
            return new TransactionBase(transactionNumber, DateParse(operationDate), DateParse(pubDate), transactionValue, transactionBalanceBefore, partnerName, description, description1, description3, description2);
        }
    }
}
