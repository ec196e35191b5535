/*
 * Turns MKB Bank comma-separated exports into TransactionBase records. Either Prepare overload
 * lets the base class open the input. It then reads lines from the shared reader _sr up to and
 * including the one starting "Serial number", so the next GetNextLine call lands on the first data
 * row. GetNextTransactionImplementation then maps one row per call and returns null on an empty or
 * missing line, which ends the import.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer for MKB Bank exports, oldest rows first.
    /// </summary>
    public class ImportCSVMKBBank : ImportCSVBankBase
    {
        public ImportCSVMKBBank()
        {
            this.Separator                      = ",";
            this.DecimalSeparator               = ".";
            this.DateTimeFormat                 = "yyyyMMdd";
            // On .NET Core and later, this code-page name resolves only if a code-pages encoding
            // provider has been registered.
            this.Encoding                       = System.Text.Encoding.GetEncoding("windows-1250");
            this.NewestTransactionsOnTop        = false;
            this.LicensedTo = "owner@vendor.example,contact@client.example";
        }


        public override string ImporterName
        {
            get { return "MKB Bank"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }


        /// <summary>
        /// Skips preamble lines through the "Serial number" header; throws if the file ends before
        /// it.
        /// </summary>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            string l = null;
            int ii = 0;
            do
            {
                l = this._sr.ReadLine();
                if (l == null)
                {
                    throw new Exception($"Błędny format pliku importu.");
                }
                ii++;
            }
            while (!l.StartsWith("Serial number"));
        }

        /// <summary>
        /// Same header skip as the content overload, run after the base class has opened the named
        /// file.
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string l = null;
            int ii = 0;
            do
            {
                l = this._sr.ReadLine();
                if (l == null)
                {
                    throw new Exception($"Błędny format pliku importu.");
                }
                ii++;
            }
            while (!l.StartsWith("Serial number"));
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            // The title loop reads up to a[13], so a row with fewer than 14 fields throws
            // IndexOutOfRangeException.
            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            DateTime dataBook   = this.DateParse(a[1]);
            decimal amount      = this.DecimalParse(a[8]);

            // No balance column is read; every row gets -0.1.
            decimal saldo       = -0.1M;
            string trC          = a[2];
            // Column 7 is passed as the transaction number and column 2 as the operation type.
            string trS          = a[7];
            string contact      = a[3];
            string account      = a[4].RemoveSpaces();
            string title        = "";
            // Columns 10 to 13 are joined with no separator into one title.
            for (int i = 10; i < 14; i++)
            {
                title += a[i];
            }

            // Title lines run counterparty, account, description, and each is skipped when empty.
            // Example: with no counterparty, account "123" and description "Fee", the text starts
            // with a line break that Trim removes, leaving "123", a line break, then "Fee".
            string tytul = "";
            if (!string.IsNullOrEmpty(contact))
            {
                tytul = contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();


            // The booking date fills both date arguments. The raw column 3 text goes in as the
            // counterparty and the joined columns 10 to 13 as the description.
            return new TransactionBase(
                    trS,
                    dataBook,
                    dataBook,
                    amount,
                    saldo,
                    trC,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }
    }
}
