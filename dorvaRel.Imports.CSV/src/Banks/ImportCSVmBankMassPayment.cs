/*
 * Imports comma-separated mass payment files. After the base class prepares the input, Prepare
 * discards the first line unread. Each GetNextTransactionImplementation call parses one row: a
 * yyyyMMdd date, an amount stored in hundredths, a contact column chosen by the amount's sign,
 * account, MPT value and title. Pipes become spaces, the pieces are joined with newlines, and runs
 * of spaces are collapsed.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVmBankMassPayment : ImportCSVBankBase
    {
        public ImportCSVmBankMassPayment()
        {
            this.Separator                      = ",";
            this.DecimalSeparator               = ",";
            this.DateTimeFormat                 = "yyyyMMdd";
            this.Encoding                       = System.Text.Encoding.GetEncoding("windows-1250");
            this.NewestTransactionsOnTop        = true;
        }


        public override string ImporterName
        {
            get { return "mBank (MassPayment)"; }
        }


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            // The first line is skipped without any check of its content.
            this._sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this._sr.ReadLine();
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            DateTime dataBook   = this.DateParse(a[1]);
            // The stored value is in hundredths, so "12345" becomes 123.45.
            decimal amount      = this.DecimalParse(a[2]) / 100M;
            decimal saldo       = -0.1M;
            string kod          = "";
            // A positive amount takes the contact from a[7]. Zero or a negative amount takes it
            // from a[8].
            string contact      = (amount > 0M ? a[7].Trim() : a[8].Trim()).Replace("|", " ");
            string account      = a[5].Trim();
            string mpt          = a[6].Trim();
            string title        = a[11].Trim().Replace("|", " ");

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(contact))
            {
                sb.Append(contact);
            }

            if (!string.IsNullOrEmpty(account))
            {
                sb.Append(Environment.NewLine + account);
            }

            if (!string.IsNullOrEmpty(mpt))
            {
                sb.Append(Environment.NewLine + "MPT:" + mpt);
            }

            if (!string.IsNullOrEmpty(title))
            {
                sb.Append(Environment.NewLine + title);
            }

            string tytul = sb.ToString().Trim();
            // Collapses only runs of two or more space characters, such as those left when "A||B"
            // became "A  B". Tabs and newlines stay as they are.
            tytul = Regex.Replace(tytul, "[ ]{2,}", " ");

            // The same date fills both date arguments, the code is empty, and the MPT value goes
            // in the last argument, where the other importers pass an account.
            return new TransactionBase(
                    "",
                    dataBook,
                    dataBook,
                    amount,
                    saldo,
                    kod,
                    tytul,
                    contact,
                    title,
                    mpt
                    );
        }
    }
}
