/*
 * Imports a UTF-8, comma-separated operation history. Preparation skips any lines before the
 * header, checks the header, and leaves the reader at the first data row. Each
 * GetNextTransactionImplementation call turns one row into a TransactionBase holding booking and
 * operation dates, amount, balance after the operation and a multi-line title. The title is built
 * from counterparty, counterparty account and operation title.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVNestBank : ImportCSVBankBase
    {
        /// <summary>
        /// The expected header ends with a separator. Data rows end with one too, which
        /// GetNextTransactionImplementation trims before splitting.
        /// </summary>
        private const string HEADER =
               "Data księgowania,"+
               "Data operacji,"+
               "Rodzaj operacji,"+
               "Kwota,"+
               "Waluta,"+
               "Dane kontrahenta,"+
               "Numer rachunku kontrahenta,"+
               "Tytuł operacji,"+
               "Saldo po operacji,";

        public ImportCSVNestBank()
        {
            this.Separator                      = ",";
            this.DecimalSeparator               = ".";
            this.DateTimeFormat                 = "dd-MM-yyyy";
            this.Encoding = System.Text.Encoding.UTF8;
            this.NewestTransactionsOnTop        = true;
        }


        public override string ImporterName
        {
            get { return "Nest Bank"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }
        

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        /// <summary>
        /// Discards lines until one starts with "Data ksi", the start of the header, and then
        /// validates that line. If the input ends first, ReadLine yields null and a format
        /// exception is thrown.
        /// </summary>
        private void PrepareCheck()
        {
            string l = "";

            int ii = 0;
            do
            {
                l = this._sr.ReadLine();
                if(l == null)
                {
                    throw new Exception($"Błędny format pliku importu.");
                }
                ii++;
            }
            while (!l.StartsWith("Data ksi"));

            base.ValidateHeader(HEADER, l);
        }





        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            // Quote characters at both ends and any trailing commas are removed before splitting.
            // This makes the last element the balance column, which is read as a[a.Length - 1].
            string[] a = this.GetLineDataFromCSV(l.Trim('\"').TrimEnd(','), this.Separator[0], "\"");

            DateTime dataBook   = this.DateParse(a[0]);
            DateTime dataRealze = this.DateParse(a[1]);

            string type         = a[2];
            string txt          = "";

            decimal amount      = this.DecimalParse(a[3]);
            decimal saldo       = this.DecimalParse(a[a.Length - 1]);

            // The counterparty column holds parts separated by '|', and its first part is used as
            // company. Split always returns at least one element, so this check always passes.
            string[] title      = a[5].Split('|');
            string company      = "";
            if (title.Length > 0)
            {
                company = title[0];
            }

            string account      = a[6];
            string title1       = a[7];

            // The newline-joined parts survive only when the first part is empty: "|Street 1"
            // becomes "Street 1", while "Name|Street 1" becomes just "Name". Account and operation
            // title are then added on new lines.
            string title2 = a[5].Replace("|", Environment.NewLine).Trim();
            if (!string.IsNullOrEmpty(company))
            {
                title2 = company;
            }

            if (!string.IsNullOrEmpty(account))
            {
                title2 += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title1))
            {
                title2 += Environment.NewLine + title1;
            }
            title2 = title2.Trim();


            // dataRealze is passed before dataBook. The parsed balance goes in the fifth position
            // and the counterparty account goes last.
            return new TransactionBase(
                txt,
                dataRealze,
                dataBook,
                amount,
                saldo,
                type,
                title2,
                company,
                title1,
                account
                );
        }
    }
}
