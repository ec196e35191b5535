/*
 * Parses Alior BusinessPro CSV history into TransactionBase objects. Either Prepare overload opens
 * the source through the base class and reads exactly one line, the header, which ValidateHeader
 * compares with REQUIRED_HEADER. Rows are then pulled one at a time by
 * GetNextTransactionImplementation. Dates use the compact yyyyMMdd form and amounts use comma
 * decimals with spaces removed. Reading stops at the first empty line or at the first row of bare
 * separators.
 */
using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: ALIOR BANK
    /// </summary>
    public class ImportCSVAliorBankBusinessPro : ImportCSVBankBase
    {
        // Data księgowania;Data efektywna;Nazwa kontrahenta;Nazwa właściciela rachunku;Tytuł płatności (linia 1);Tytuł płatności (linia 2);Tytuł płatności (linia 3);Tytuł płatności (linia 4);Typ operacji;Kwota;Waluta;Data znacznika

        private const string REQUIRED_HEADER = "Data księgowania;Data efektywna;Nazwa kontrahenta;Nazwa właściciela rachunku;Tytuł płatności (linia 1);Tytuł płatności (linia 2);Tytuł płatności (linia 3);Tytuł płatności (linia 4);Typ operacji;Kwota;Waluta";

        public ImportCSVAliorBankBusinessPro()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyyMMdd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Alior Bank (BusinessPro)"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            var header = _sr.ReadLine();
            ValidateHeader(REQUIRED_HEADER, header);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var header = _sr.ReadLine();
            ValidateHeader(REQUIRED_HEADER, header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            // A row beginning with ten semicolons has no values in its leading columns and is
            // treated as the end of the data, like an empty line.
            if (line.StartsWith(";;;;;;;;;;")) return null; // koniec pliku

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            //********Data księgowania;Data efektywna;Nazwa kontrahenta;Nazwa właściciela rachunku;Tytuł płatności (linia 1);Tytuł płatności (linia 2);Tytuł płatności (linia 3);Tytuł płatności (linia 4);Typ operacji;Kwota;Waluta;Data znacznika
            string date = lines[0];
            string date2 = lines[1];
            // Spaces are stripped first, so a grouped amount such as "-1 250,00" reaches
            // DecimalParse as "-1250,00".
            decimal amount = DecimalParse(lines[9].RemoveSpaces());
            decimal balance = 0.00M;
            // Column 11 exists only when the row is longer than the required header. Shorter rows
            // keep balance at 0.
            if (lines.Length > 11)
            {
                balance = DecimalParse(lines[11].RemoveSpaces());
            }
            string docNo = lines[8];

            string sender = lines[2].Trim();
            string account = "";
            

            string description = "";

            // Joins the four title columns (4 to 7) with single spaces and skips empty ones. For
            // example "FV 12", "", "B", "" becomes "FV 12 B" after the Trim below.
            for (int i = 4; i < 8; i++)
            {
                if (!string.IsNullOrEmpty(lines[i]))
                {
                    description += " " + lines[i];
                }

            }
            description = description.Trim();
            

            // Builds the multi-line counterparty text from name, account and title, each on its
            // own line when present.
            string fullRecipient = "";
            if (!string.IsNullOrEmpty(sender))
            {
                fullRecipient += sender;
            }
            if (!string.IsNullOrEmpty(account))
            {
                fullRecipient += Environment.NewLine + account;
            }
            if (!string.IsNullOrEmpty(description))
            {
                fullRecipient += Environment.NewLine + description;
            }

            // The effective date (column 1) is passed before the posting date (column 0), the
            // reverse of the column order.
            return new TransactionBase(
                    string.Empty, DateParse(date2), DateParse(date),
                    amount, balance, docNo, fullRecipient, sender, description, account
                );
        }
    }
}
