/*
 * Imports comma-separated UTF-8 rows listed oldest first, after both Prepare overloads discard a
 * header line, and reading stops at the first blank line. One date serves as both dates, and the
 * sign of the amount in field 6 picks the own account from field 4 or field 3. The description
 * lists the counterparty account, the own account and the name, one per line.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSSuchedniowie
    public class ImportCSVBSSuchedniowie : ImportCSVBankBSBase
    {
        public ImportCSVBSSuchedniowie()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "BS w Suchedniowie"; }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            _sr.ReadLine(); //Header line
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            _sr.ReadLine(); //Header line
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (line == null)
                return null;

            // A whitespace-only line ends the import, so any rows after it are skipped.
            if (string.IsNullOrEmpty(line.Trim()))
                return null; //End of file

            // Fields up to 7 are read, so a row needs at least eight.
            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string NrRachunku = element[0];
            DateTime DataOperacji = base.DateParse(element[1]);
            decimal Kwota = base.DecimalParse(element[6]);
            decimal Ksiegowanie = base.DecimalParse(element[7]);


            string rachunek_drugiej_strony = element[2];
            string NazwaKontrahenta = element[5];
            // A non-negative amount takes field 4, a negative one field 3, and the value then goes
            // through RemoveSpaces.
            string rachunek_wlasny = (Kwota >= 0.00M)? element[4] : element[3];
            rachunek_wlasny = rachunek_wlasny.RemoveSpaces();
            StringBuilder sb = new StringBuilder();

            // Each part is prefixed with a newline, and the Trim below removes the leading one.
            if (string.IsNullOrEmpty(rachunek_drugiej_strony) == false)
            {
                sb.Append(Environment.NewLine + rachunek_drugiej_strony);
            }

            if (string.IsNullOrEmpty(rachunek_wlasny) == false)
            {
                sb.Append(Environment.NewLine + rachunek_wlasny);
            }

            if (string.IsNullOrEmpty(NazwaKontrahenta) == false)
            {
                sb.Append(Environment.NewLine + NazwaKontrahenta);
            }
            string Tytulem = sb.ToString().Trim();
            // Collapses runs of spaces to one and keeps the line breaks.
            Tytulem = Regex.Replace(Tytulem, "[ ]{2,}", " ");

            // The operation date fills both date positions, and field 7 is passed right after the
            // amount.
            return new TransactionBase(
                            "",
                            DataOperacji,
                            DataOperacji,
                            Kwota,
                            Ksiegowanie,
                            "",
                            Tytulem,
                            rachunek_drugiej_strony,
                            NazwaKontrahenta,
                            rachunek_wlasny
                            );
        }


    }
}
