/*
 * Converts comma-separated ISO-8859-2 rows into TransactionBase objects with no header skip, since
 * both Prepare overloads only defer to the base. The third field decides the sign of the amount.
 * The description joins the non-empty fields 9 to 11, the account in field 4 and the concatenation
 * of fields 13 to 16, one part per line. The balance is always a fixed zero.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSGostynin
    public class ImportCSVBSGostynin : ImportCSVBankBSBase
    {
        public ImportCSVBSGostynin()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "BS w Gostyninie"; }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            // The line is split as read, with no stripping of outer quotes; fields up to 16 are
            // read, so a row needs at least 17.
            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string DataKsiegowania = element[0];
            string DataOperacji = element[1];
            // "M" keeps the amount positive; any other value, including an empty field, prefixes a
            // minus.
            bool MaWinien = element[2] == "M";

            // The amount is the second-to-last field; "80,00" on a non-"M" row becomes "-80,00".
            string Kwotaelement = element[element.Length - 1 - 1];
            if (!MaWinien)
                Kwotaelement = "-" + Kwotaelement;
            string Saldo = "0,00";

            StringBuilder sb = new StringBuilder();
            string NrRachunku = "";
            // The same block is used for both sides of the entry; only field 9 becomes the account
            // number, and only when it is non-empty.
            for (int n = 9; n < 12; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                {
                    if (n == 9)
                        NrRachunku = element[n];
                    sb.Append(element[n] + " ");
                }
            }

            string rachunek_kredytowany = element[4];
            if (string.IsNullOrEmpty(rachunek_kredytowany) == false)
            {
                sb.Append(Environment.NewLine + rachunek_kredytowany);
            }

            string RachunekProtekcji = "";
            // Fields 13 to 16 are glued without separators into one account string.
            for (int n = 13; n < 17; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                    RachunekProtekcji += element[n];
            }
            if (string.IsNullOrEmpty(RachunekProtekcji) == false)
            {
                sb.Append(Environment.NewLine + RachunekProtekcji);
            }
            string Tytulem = sb.ToString().Trim();
            // Collapses runs of spaces left by the trailing spaces appended above; the line breaks
            // stay.
            Tytulem = Regex.Replace(Tytulem, "[ ]{2,}", " ");

            // The booking date is passed before the operation date.
            return new TransactionBase(
                            "",
                            DateParse(DataKsiegowania),
                            DateParse(DataOperacji),
                            DecimalParse(Kwotaelement),
                            DecimalParse(Saldo),
                            "",
                            Tytulem,
                            NrRachunku,
                            RachunekProtekcji,
                            rachunek_kredytowany
                            );
        }


    }
}
