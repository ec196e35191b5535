/*
 * Reads semicolon-separated UTF-8 rows that follow a line beginning with "Account;", which
 * PrepareCheck finds and consumes for both Prepare overloads. Each row needs at least 24 fields.
 * The amount is in field 1, the dates in fields 3 and 4 and the own account number in field 23,
 * while fields 9 to 19 supply the title and counterparty text. The balance is passed as -1.
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import standardowego pliku CSV z separatorem średnik z banku Uni-Credit RO
    /// </summary>
    public class ImportCSVUniCreditRO : ImportCSVBankBase
    {

        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVUniCreditRO()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            base.Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            LicensedTo = "licencja@dostawca.example,zakup@klient-b.example";
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "UniCredit Bank RO"; }
        }

        /// <summary>
        /// Opis szablonu
        /// </summary>
        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }
        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// Reads lines until one starts with "Account;" and throws if the file ends first. The
        /// matching line itself is consumed, so the next row read is data.
        /// </summary>
        private void PrepareCheck()
        {
            string line = null;
            int lineCount = 0;
            do
            {
                line = _sr.ReadLine();
                if (line == null)
                    throw new Exception("Błędny format pliku importu.");
                lineCount++;
            }
            while (!line.StartsWith("Account;"));
        }

        /// <summary>
        /// Pobieranie kolejnej transakcji
        /// </summary>
        /// <returns>Transakcja</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;

            var lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");

            // dateIndex comes from field 3 and dateSetle from field 4, and the constructor
            // receives them in reverse order.
            DateTime dateIndex = DateParse(lineData[3]);
            DateTime dateSetle = DateParse(lineData[4]);

            string accountNumber = lineData[23];

            // Dots are removed before parsing with the comma decimal mark, so "1.234,56" becomes
            // "1234,56".
            decimal amount = DecimalParse(lineData[1].Replace(".", ""));

            string contorantAccountNo = "";
            // sender+ sender address
            string contorantName = "";
            // Fields 10 to 13 are joined without separators and empty ones are skipped, so "Name"
            // and "Street 1" give "NameStreet 1".
            for (int i = 10; i < 14; i++)
            {
                if (!string.IsNullOrEmpty(lineData[i]))
                    contorantName += lineData[i];
            }

            string title = lineData[9];
            string contorantAccount = "";
            // information
            for (int i = 14; i < 20; i++)
            {
                if (!string.IsNullOrEmpty(lineData[i]))
                    contorantAccount += lineData[i];
            }
            // Fields 14 to 19 are joined in the same way, and the result is trimmed.
            contorantAccount = contorantAccount.Trim();

            // --- title

            string t = "";
            // The text holds the name, field 9 and the combined fields 14 to 19 on separate lines,
            // each only when non-empty. Trim drops the leading newline when the name is empty.
            if (!string.IsNullOrEmpty(contorantName))
                t = contorantName;


            if (!string.IsNullOrEmpty(title))
                t = t + Environment.NewLine + title;

            if (!string.IsNullOrEmpty(contorantAccount))
                t = t + Environment.NewLine + contorantAccount;
            t = t.Trim();


            // The counterparty account number stays empty, and the balance is passed as -1.
            return new TransactionBase(accountNumber,
                dateSetle, dateIndex, amount,
                -1, contorantAccountNo, t, contorantName, contorantAccount, title);
        }
    }
}
