/*
 * Reads a semicolon-separated bank export that has five preamble lines and turns each following
 * row into a TransactionBase. Both Prepare overloads let the base class open the source and then
 * use the shared _sr reader to get past the preamble. GetNextTransactionImplementation must
 * therefore run only after one of them, and it starts on the first data row. Each row is split
 * once and its columns are mapped by fixed position.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVINGBankOnline : ImportCSVBankBase, IFileImporterInternal
    {
        /// <summary>
        /// These configure the inherited CSV handling, and the first character of Separator is also
        /// passed directly to the splitter below.
        /// </summary>
        public ImportCSVINGBankOnline()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "ING Bank Śląski (INGBankOnLine)"; }
        }

        /// <summary>
        /// Throws if the content ends before all five preamble lines are read, so a file with fewer
        /// lines is rejected instead of yielding no transactions.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // omijamy 5 lini nagłówka
            for (int i = 0; i < 5; i++)
            {
                if (_sr.ReadLine() == null) throw new Exception("Błędny format pliku importu.");
            }
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // omijamy 5 lini nagłówka
            for (int i = 0; i < 5; i++)
            {
                if (_sr.ReadLine() == null) throw new Exception("Błędny format pliku importu.");
            }
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            // A null or empty line ends the import, so a blank line in the middle of the data
            // stops reading.
            if (string.IsNullOrEmpty(line))
                return null;

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");

            string name = r[8].RemoveApostrophe();
            // Caps the name at 250 characters; for example, a 300-character value keeps its first
            // 250.
            name = name.Substring(0, name.Length > 250 ? 250 : name.Length);

            string amount = r[2];
            string from = r[4].RemoveApostrophe().Trim();
            string recipient = "";
            string title = r[7].RemoveQuotes().Trim();

            // Commas in column 6 become line breaks and empty pieces are dropped; the first
            // remaining piece is the recipient, and an empty column leaves the recipient empty.
            var descr = r[6].Replace(",", Environment.NewLine).RemoveApostrophe().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (descr.Length > 0)
            {
                recipient = descr[0];
            }

            StringBuilder tScalony = new StringBuilder();
            tScalony.Append(r[6].Replace(",", Environment.NewLine).RemoveApostrophe() + Environment.NewLine);
            if (!string.IsNullOrEmpty(from)) tScalony.Append(from + Environment.NewLine);
            if (!string.IsNullOrEmpty(title)) tScalony.Append(title);

            var transactionName = tScalony.ToString().Trim();

            string dateData = r[1];
            string dateTran = r[0];
            // A "-" in column 0 means there is no transaction date, so the booking date from
            // column 1 is used for both dates.
            if (dateTran == "-")
                dateTran = dateData;

            decimal tAmount = new decimal(0.0);
            DateTime tDate = DateTime.MinValue;
            DateTime tDateTran = DateTime.MinValue;

            tDate = DateParse(dateData);
            tDateTran = DateParse(dateTran);

            tAmount = DecimalParse(amount);
            return new TransactionBase(name, tDate, tDateTran, tAmount, new decimal(0.0), String.Empty, transactionName, recipient, title, from);
        }
    }
}
