/*
 * Reads EnveloBank tab-separated UTF-8 statements. Prepare checks the first line against the
 * single expected header. Each GetNextTransactionImplementation call then turns one row into a
 * TransactionBase, deciding the sign by comparing the debited-account column with the base class
 * AccountNumber.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using ITransaction;

    ////Data transakcji - Data księgowania - Nr rachunku obciążanego - Nr rachunku uznawanego - Nazwa kontrahenta - Adres kontrahenta - Kwota transakcji - Waluta transakcji - Tytuł transakcji  - Saldo po operacji 
    public class ImportCSVEnveloBank : ImportCSVBankBase
    {
        private const string HEADER = "Data transakcji\tData księgowania\tNr rachunku obciążanego\tNr rachunku uznawanego\tNazwa kontrahenta\tAdres kontrahenta\tKwota transakcji\tWaluta transakcji\tTytuł transakcji\tSaldo po operacji";
        
        public ImportCSVEnveloBank()
        {
            Separator = "\t";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "EnveloBank";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string sl = _sr.ReadLine();
            ValidateHeader(HEADER, sl);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string sl = _sr.ReadLine();
            ValidateHeader(HEADER, sl);
        }

        public override ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false); if (string.IsNullOrEmpty(line)) return null;
            string[] data = GetLineDataFromCSV(line, this.Separator[0], "\"");
            DateTime dt1 = DateParse(data[0]);
            DateTime dt2 = DateParse(data[1]);
            string partnerData = data[4].Trim();
            string partnerData2 = data[8].Trim();
            string partnerIBAN = "";
            bool isDebit = false;
            // A row counts as outgoing only when the debited account (column 2) equals
            // AccountNumber exactly. Any other value, including the same number written
            // differently, is treated as incoming.
            if (data[2] == this.AccountNumber) { isDebit = true; }
            string transactionAmount = data[6];
            // The amount is negated for outgoing rows, so a debit of 150 is stored as -150.
            decimal amount = isDebit ? (decimal.MinusOne * DecimalParse(transactionAmount)) : DecimalParse(transactionAmount);
            string balance = data[9];
            // The row's own balance after the operation (column 9) is passed on as the balance.
            decimal saldo = DecimalParse(balance);
            // The counterparty account is the side that is not ours: the credited account for
            // debits, the debited account otherwise.
            if (isDebit) { partnerIBAN = data[3]; } else { partnerIBAN = data[2]; }

            StringBuilder sb = new StringBuilder();
            // The address (column 5) is appended only when a counterparty name exists. The account
            // and title then follow on their own lines.
            if (!string.IsNullOrEmpty(partnerData))
            {
                sb.Append(partnerData);
                string partnerData3 = data[5].Trim();
                if (!string.IsNullOrEmpty(partnerData3)) sb.Append(" " + partnerData3);
            }

            if (!string.IsNullOrEmpty(partnerIBAN)) sb.Append(Environment.NewLine + partnerIBAN);
            if (!string.IsNullOrEmpty(partnerData2)) sb.Append(Environment.NewLine + partnerData2);
            string info = sb.ToString().Trim();
            info = Regex.Replace(info, "[ ]{2,}", " "); // wyeliminowanie wielu spacji pod rząd

            return new TransactionBase(string.Empty, dt1, dt2, amount, saldo, string.Empty, info, partnerData, partnerData2, partnerIBAN);
        }
    }
}
