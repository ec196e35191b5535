/*
 * Reads semicolon-separated UTF-8 rows after PrepareCheck finds and consumes the line starting
 * with "From Account", in both Prepare overloads. Each row needs at least 24 fields. The amount is
 * in field 1, the dates in fields 3 and 4 and the own account number in field 23. Fields 8 to 18
 * and 20 supply the title and counterparty text, and the balance is passed as -1.
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import standardowego pliku CSV z separatorem średnik z banku Uni-Credit SK
    /// </summary>
    public class ImportCSVUniCreditSK : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVUniCreditSK()
        {
            // Dates use dots between year, month and day, and amounts use a comma decimal mark.
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy.MM.dd";
            base.Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            LicensedTo = "licencja@dostawca.example,zakup@klient-b.example";
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "UniCredit Bank SK"; }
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
        /// Reads lines until one starts with "From Account" and throws if the file ends first. That
        /// header line is consumed, so the next row read is data.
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
            while (!line.StartsWith("From Account"));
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

            // Dots are removed so that a value such as "1.234,56" parses as "1234,56" with the
            // comma decimal mark.
            decimal amount = DecimalParse(lineData[1].Replace(".", ""));

            string contorantAccountNo = "";
            // sender+ sender address
            string contorantName = "";
            // Fields 9 to 12 are joined without separators, and empty ones are skipped.
            for (int i = 9; i < 13; i++)
            {
                if (!string.IsNullOrEmpty(lineData[i]))
                    contorantName += lineData[i];
            }

            string title = lineData[8];
            string contorantAccount = "";
            // information
            for (int i = 13; i < 19; i++)
            {
                if (!string.IsNullOrEmpty(lineData[i]))
                    contorantAccount += lineData[i];
            }
            // Fields 13 to 18 are joined first. Field 20 is then put in front with a space and the
            // result is trimmed, so an empty field 20 leaves no leading space.
            contorantAccount = (lineData[20] + " " + contorantAccount).Trim();

            // --- title

            string t = "";
            // The text holds the name, field 8 and the counterparty text on separate lines, each
            // only when non-empty. Trim drops the leading newline when the name is empty.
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
