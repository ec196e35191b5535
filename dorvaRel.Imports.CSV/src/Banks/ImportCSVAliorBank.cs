/*
 * Reads Alior Online account-history CSV exports into TransactionBase objects, one data row per
 * GetNextTransactionImplementation call. The constructor sets the semicolon layout, comma
 * decimals, dd-MM-yyyy dates and windows-1250 encoding used when parsing. Either Prepare overload
 * opens the source through the base class, and PrepareCheck then consumes the two lines before the
 * data, so Prepare must run before rows are read. The sign of each row's amount decides which name
 * and account columns describe the counterparty.
 */
using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: ALIOR BANK
    /// Operacje na koncie
    /// </summary>
    public class ImportCSVAliorBank : ImportCSVBankBase
    {
        /// <summary>
        /// Compared with the file's second line, not its first. The first line is only checked for
        /// null and then skipped.
        /// </summary>
        private const string HEADER = "Data transakcji;Data księgowania;Nazwa nadawcy;Nazwa odbiorcy;Szczegóły transakcji;Kwota operacji;Waluta operacji;Kwota w walucie rachunku;Waluta rachunku;Numer rachunku nadawcy;Numer rachunku odbiorcy";

        public ImportCSVAliorBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd-MM-yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Alior Bank (Alior Online)"; } }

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

        private void PrepareCheck()
        {
            var line = _sr.ReadLine();
            // An empty source fails here, before any header comparison, with the generic
            // bad-format message.
            if (line == null) throw new Exception("Błędny format pliku importu.");
            line = _sr.ReadLine();
            ValidateHeader(HEADER, line);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            //********Data transakcji;Data księgowania;Nazwa nadawcy;Nazwa odbiorcy;Szczegóły transakcji;Kwota operacji;Waluta operacji;Kwota w walucie rachunku;Waluta rachunku;Numer rachunku nadawcy;Numer rachunku odbiorcy
            var date = lines[0];
            var date2 = lines[1];
            // Column 7 is the amount in account currency, so foreign-currency operations are
            // stored in the account's currency rather than the operation's amount from column 5.
            var amount = DecimalParse(lines[7]);
            var balance = 0.00M;
            var docNo = "";


            string sender = "";
            string recipient = "";
            string description = lines[4];
            // Zero counts as incoming. Incoming rows take the sender name and account (columns 2
            // and 9), and outgoing rows take the recipient's (columns 3 and 10).
            if (amount >= 0)
            {
                sender = lines[2];
                recipient = lines[9].RemoveSpaces();
            }
            else
            {
                sender = lines[3];
                recipient = lines[10].RemoveSpaces();
            }

            // Joins name, account and details with newlines. Nothing is trimmed, so an empty name
            // leaves the text starting with a newline.
            string recipientFull = "";
            if (!string.IsNullOrEmpty(sender)) { recipientFull += sender; }
            if (!string.IsNullOrEmpty(recipient)) { recipientFull += Environment.NewLine + recipient; }
            if (!string.IsNullOrEmpty(description)) { recipientFull += Environment.NewLine + description; }
            

            // No balance or document number is read, so 0 and an empty string are passed.
            return new TransactionBase(
                    string.Empty, DateParse(date), DateParse(date2),
                    amount, balance, docNo, recipientFull, sender, description, recipient
                );
        }
    }
}
