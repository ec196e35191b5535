/*
 * Reads Deutsche Bank CSV statements in five header layouts, three German and two English. Prepare
 * opens the source through the base class, and PrepareCheck scans forward to the first line that
 * begins with one of three known first-column names, validates that line and stores it in _header.
 * Each GetNextTransactionImplementation call compares _header by exact string equality and hands
 * the next line to one of four layout parsers. Each parser maps columns into a TransactionBase
 * with a zero balance. Prepare must run before any transaction is read, because the parser choice
 * depends on _header.
 */
namespace dorvaRel.Imports.Banks
{
    using ITransaction;
    using System;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ImportCSVDBGerman : ImportCSVBankBase
    {
        /// <summary>
        /// The two 18-column German headers differ only in small details: a space after
        /// Mandatsreferenz, and IBAN versus IBAN / Kontonummer. Because dispatch compares whole
        /// strings, both must be listed, and both lead to the same parser.
        /// </summary>
        private const string HEADER_DE_COL18 = "Buchungstag;Wert;Umsatzart;Begünstigter / Auftraggeber;Verwendungszweck;IBAN;BIC;Kundenreferenz;Mandatsreferenz ;Gläubiger ID;Fremde Gebühren;Betrag;Abweichender Empfänger;Anzahl der Aufträge;Anzahl der Schecks;Soll;Haben;Währung";
        private const string HEADER_DE_COL18_2 = "Buchungstag;Wert;Umsatzart;Begünstigter / Auftraggeber;Verwendungszweck;IBAN / Kontonummer;BIC;Kundenreferenz;Mandatsreferenz;Gläubiger ID;Fremde Gebühren;Betrag;Abweichender Empfänger;Anzahl der Aufträge;Anzahl der Schecks;Soll;Haben;Währung";
        /// <summary>
        /// The extra Abweichender Auftraggeber column pushes Soll and Haben one place right, to
        /// indices 16 and 17.
        /// </summary>
        private const string HEADER_DE_COL19 = "Buchungstag;Wert;Umsatzart;Begünstigter / Auftraggeber;Verwendungszweck;IBAN;BIC;Kundenreferenz;Mandatsreferenz ;Gläubiger ID;Fremde Gebühren;Betrag;Abweichender Empfänger;Abweichender Auftraggeber;Anzahl der Aufträge;Anzahl der Schecks;Soll;Haben;Währung";
        private const string HEADER_EN_COL19 = "Booking date;Value date;Transaction Type;Beneficiary / Originator;Payment Details;IBAN;BIC;Customer Reference;Mandate Reference;Creditor ID;Compensation amount;Original Amount;Ultimate creditor;Ultimate debtor;Number of transactions;Number of cheques;Debit;Credit;Currency";
        /// <summary>
        /// The archive layout has eight columns and a single signed Amount, with no separate debit
        /// and credit columns.
        /// </summary>
        private const string HEADER_EN_ARCHIVE = "Date;Counterparty;Description;Category;IBAN/Account;Bank;Product;Amount";

        /// <summary>
        /// Holds the header line found by PrepareCheck and stays empty until Prepare runs.
        /// </summary>
        private string _header = "";

        public ImportCSVDBGerman()
        {
            // These defaults serve the German layouts. The English parsers pass their own decimal
            // separator and date format explicitly on each call.
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "d.M.yyyy";
            Encoding = Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Deutsche Bank (Niemcy)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// Skips preamble lines until one starts with Buchungstag;, Booking date; or Date;, and
        /// throws if the stream ends first, so a file without a recognisable header fails during
        /// Prepare. Only the prefix is used for the search; the full line is then checked against
        /// all five constants by ValidateHeaders.
        /// </summary>
        private void PrepareCheck()
        {
            string line = null;
            int idx = 0;
            do
            {
                line = _sr.ReadLine();
                if (line == null) throw new Exception("Błędny format pliku importu.");
                idx += 1;
            }
            while (!line.StartsWith("Buchungstag;") && !line.StartsWith("Booking date;") && !line.StartsWith("Date;"));
            _header = line;
            ValidateHeaders(new string[] { HEADER_DE_COL18, HEADER_DE_COL18_2, HEADER_DE_COL19, HEADER_EN_COL19, HEADER_EN_ARCHIVE }, _header);
        }

        public override ITransaction GetNextTransactionImplementation()
        {
            // The comparison is exact, so a header that matches none of the first four strings
            // falls through to the German 19-column parser.
            if (_header == HEADER_EN_COL19) {
                return GetNextTransactionImplementation_HEADER_EN();
            }

            if (_header == HEADER_EN_ARCHIVE) {
                return GetNextTransactionImplementation_HEADER_EN_ARCHIVE();
            }

            if (_header == HEADER_DE_COL18 || _header == HEADER_DE_COL18_2) {
                return GetNextTransactionImplementation_HEADER_DE_COL18();
            }

            return GetNextTransactionImplementation_HEADER_DE_COL19();
        }

        ////"Date","Counterparty","Description","Category","IBAN/Account","Bank","Product","Amount"
        private ITransaction GetNextTransactionImplementation_HEADER_EN_ARCHIVE()
        {
            // An empty or whitespace-only line ends the import.
            var line = GetNextLine()?.Trim();
            if (string.IsNullOrEmpty(line)) return null;

            const string textQualifere = "\"";

            var columns = GetLineDataFromCSV(line, Separator[0], textQualifere);

            // The archive carries only one date, parsed with an en-US month-name pattern, and it
            // fills both date slots.
            DateTime dt1 = ImportBase.DateParse(columns[0], CultureInfo.GetCultureInfo("en-US"), "MMM dd, yyyy");
            DateTime dt2 = dt1;

            string partnerName = columns[1].Trim();
            string description = columns[2].Trim();
            string category = columns[3];
            string partnerIBAN = columns[4];
            string partnerBankSwift = columns[5];
            string typeOfTransaction = columns[6];

            StringBuilder sb = new StringBuilder();

            // Builds the info text as counterparty, account and description on separate lines,
            // skipping empty parts. Trim then drops the final line break.
            if (!string.IsNullOrEmpty(partnerName))
            {
                sb.Append(partnerName + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(partnerIBAN))
            {
                sb.Append(partnerIBAN + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(description))
            {
                sb.Append(description + Environment.NewLine);
            }

            string info = sb.ToString().Trim();
            info = Regex.Replace(info, "[ ]+", " "); // wyeliminowanie wielu spacji pod rząd

            // The archive amount is already signed and uses a dot for decimals, unlike the
            // constructor's comma.
            decimal amount = ImportBase.DecimalParse(columns[7], ".");
            decimal saldo = new decimal(0.00);

            return new TransactionBase("", dt1, dt2, amount, saldo, category, info, partnerName, description, partnerIBAN);
        }

        private ITransaction GetNextTransactionImplementation_HEADER_EN()
        {
            string line = GetNextLine(true); if (string.IsNullOrEmpty(line)) return null;
            // The Account balance line closes the transaction list, so reading stops there instead
            // of parsing it as a row.
            if (line.StartsWith("Account balance;")) return null;

            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");
            string bookDate = data[0];
            string dateBook = data[1];
            string typeOfTransaction = data[2];
            string partnerData = data[3].Trim();
            string description = data[4].Trim();
            string partnerIBAN = data[5];

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(partnerData)) sb.Append(partnerData + Environment.NewLine);
            if (!string.IsNullOrEmpty(partnerIBAN)) sb.Append(partnerIBAN + Environment.NewLine);
            if (!string.IsNullOrEmpty(description)) sb.Append(description + Environment.NewLine);
            string partnerInfo = sb.ToString().Trim();
            partnerInfo = Regex.Replace(partnerInfo, "[ ]+", " "); // wyeliminowanie wielu spacji pod rząd

            string salda = "0.00";
            // Debit (index 16) is taken first, and Credit (index 17) only when Debit is empty. The
            // value is passed on as is, so its sign comes from the file.
            string amountData = data[16];
            if (string.IsNullOrEmpty(amountData)) amountData = data[17];

            // Column 1 (Value date) fills the first date slot and column 0 (Booking date) the
            // second, both parsed as US month/day/year.
            return new TransactionBase(string.Empty, DateParse(dateBook, ImportBase.US, "MM/dd/yyyy"), DateParse(bookDate, ImportBase.US, "MM/dd/yyyy"), DecimalParse(amountData, "."), DecimalParse(salda, "."), typeOfTransaction, partnerInfo, partnerData, description, partnerIBAN);
        }

        private ITransaction GetNextTransactionImplementation_HEADER_DE_COL19()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line)) {
                return null;
            }

            // Kontostand; marks the closing balance row, which ends reading.
            if (line.StartsWith("Kontostand;")) {
                return null;
            }

            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");
            string bookDate = data[0];
            string dateBook = data[1];
            string typeOfTransaction = data[2];
            string partnerData = data[3].Trim();
            string description = data[4].Trim();
            string partnerIBAN = data[5];

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(partnerData)) {
                sb.Append(partnerData + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(partnerIBAN)) {
                sb.Append(partnerIBAN + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(description)) {
                sb.Append(description + Environment.NewLine);
            }

            string partnerInfo = sb.ToString().Trim();
            partnerInfo = Regex.Replace(partnerInfo, "[ ]+", " "); // wyeliminowanie wielu spacji pod rząd

            string salda = "0,00";
            // In this layout Haben is index 17 and Soll is index 16. Haben is tried first, and
            // Soll is used only when Haben is empty.
            string amountData = data[17];
            if (string.IsNullOrEmpty(amountData)) {
                amountData = data[16];
            }

            // Dots are treated as thousands separators and removed before DecimalParse, so
            // 1.234,56 becomes 1234,56.
            amountData = amountData.Replace(".", ""); // remove 1.000,00

            // Column 1 (Wert) goes into the first date slot and column 0 (Buchungstag) into the
            // second, both parsed with the d.M.yyyy default.
            return new TransactionBase(string.Empty, DateParse(dateBook), DateParse(bookDate), DecimalParse(amountData), DecimalParse(salda), typeOfTransaction, partnerInfo, partnerData, description, partnerIBAN);
        }

        private ITransaction GetNextTransactionImplementation_HEADER_DE_COL18()
        {
            string line = GetNextLine(false); 
            if (string.IsNullOrEmpty(line)) {
                return null;
            }

            if (line.StartsWith("Kontostand;"))
            {
                return null;
            }

            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");
            string bookDate = data[0];
            string dateBook = data[1];
            string typeOfTransaction = data[2];
            string partnerData = data[3].Trim();
            string description = data[4].Trim();
            string partnerIBAN = data[5];

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(partnerData)) {
                sb.Append(partnerData + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(partnerIBAN)) {
                sb.Append(partnerIBAN + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(description)) {
                sb.Append(description + Environment.NewLine);
            }

            string partnerInfo = sb.ToString().Trim();
            partnerInfo = Regex.Replace(partnerInfo, "[ ]+", " "); // wyeliminowanie wielu spacji pod rząd

            string salda = "0,00";
            // Without Abweichender Auftraggeber, Haben sits at index 16 and Soll at index 15, one
            // place left of the 19-column layout.
            string amountData = data[16];
            if (string.IsNullOrEmpty(amountData)) {
                amountData = data[15];
            }

            amountData = amountData.Replace(".", ""); // remove 1.000,00

            return new TransactionBase(string.Empty, DateParse(dateBook), DateParse(bookDate), DecimalParse(amountData), DecimalParse(salda), typeOfTransaction, partnerInfo, partnerData, description, partnerIBAN);
        }
    }
}
