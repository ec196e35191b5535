/*
 * Turns Revolut comma-separated UTF-8 statements into transactions. Prepare drops one header line.
 * Each call reads lines until it finds a row whose column 2 state is COMPLETED and whose currency
 * equals AccountCurrency, skipping blank lines, and returns null at end of input. Currency, both
 * amounts and the fee are taken counting from the end of the row, so extra columns in the middle
 * do not move them.
 */
using ITransaction;
using System.Text;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVRevolut : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Counts every line read, skipped ones included.
        /// </summary>
        int _LineNo = 0;
        public ImportCSVRevolut() : base()
        {
            this.Separator = ",";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Revolut"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Płatności status COMPLETED";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string[] elements = null;
            string state = "";
            string currency = "";
            do
            {
                string line = GetNextLine(false);
                _LineNo++;
                // Only a null line ends the import. Empty lines are skipped, and so are rows that
                // fail the state or currency test.
                if (line == null)
                    return null;
                if (line == "")
                    continue;
                // Trailing commas are trimmed before splitting, so the last element is the last
                // non-empty column. With 10 elements, currency is index 6, the amounts are 7 and
                // 8, and the fee is 9.
                elements = GetLineDataFromCSV((line.TrimEnd(new char[] { ',' })), Separator[0], "\"");
                state = elements[2].ToUpper();
                // The currency is upper-cased but AccountCurrency is compared as it stands, so it
                // must already be upper case for any row to match.
                currency = elements[elements.Length - 1 - 3].ToUpper(); //Currency
            } while (state != "COMPLETED" || AccountCurrency != currency);

            DateTime dtStarted = DateParse(elements[0]);
            string P24 = elements[3];
            string nadawca = elements[5];
            string title = elements[6];
            Decimal amount_local = DecimalParse(elements[elements.Length - 1 - 2]);
            Decimal amount = DecimalParse(elements[elements.Length - 1 - 1]);
            Decimal fee = DecimalParse(elements[elements.Length - 1]);

            string orderId = elements[4];

            string title2 = "";
            if (!string.IsNullOrEmpty(title))
            {
                title2 += title;
            }
            if (!string.IsNullOrEmpty(orderId))
                title2 += Environment.NewLine + orderId;
            if (!string.IsNullOrEmpty(nadawca))
                title2 += Environment.NewLine + nadawca;

            // Both parsed amounts are appended, joined by '|', as the last line of the title.
            title2 += Environment.NewLine + amount_local + "|" + amount;
            title2 = title2.Trim();


            // amount_local becomes the transaction amount, the last column becomes the fee, and
            // column 3 is passed in the slot where other importers pass the type.
            return new TransactionBase("", dtStarted, dtStarted, amount_local, fee, P24, title2, title, nadawca, "");
        }
    }
}
