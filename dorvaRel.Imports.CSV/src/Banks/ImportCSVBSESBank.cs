/*
 * Imports comma-separated UTF-8 rows after both Prepare overloads discard a header line, and
 * reading stops at the first blank line. Each row gives one date, which is used for both dates,
 * and an amount whose sign picks the own-account column. The description holds the counterparty
 * account, the own account and the name, one per line.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSESBank
    public class ImportCSVBSESBank : ImportCSVBankBSBase
    {
        public ImportCSVBSESBank()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "ESBank Bank Spółdzielczy"; }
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

            // A null line means the input is exhausted; a whitespace-only line also ends the
            // import, so rows after it are never read.
            if (string.IsNullOrEmpty(line.Trim()))
                return null; //End of file

            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string NrRachunku = element[0];
            DateTime DataOperacji = base.DateParse(element[1]);
            
            // The amount is field 6 and field 7 is passed right after it; the comma decimal
            // separator set in the constructor applies to both.
            decimal Kwota = base.DecimalParse(element[6]);
            decimal Ksiegowanie = base.DecimalParse(element[7]);


            string rachunek_drugiej_strony = element[2];
            string NazwaKontrahenta = element[5];
            // A non-negative amount takes the own account from field 4, a negative one from field
            // 3, and the value then goes through RemoveSpaces.
            string rachunek_wlasny = (Kwota >= 0.00M)? element[4] : element[3];
            rachunek_wlasny = rachunek_wlasny.RemoveSpaces();
            StringBuilder sb = new StringBuilder();

            // Each part is prefixed with a newline, and the later Trim drops the leading one, so
            // no part leaves a blank first line.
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

            // The same date goes into both date positions.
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
