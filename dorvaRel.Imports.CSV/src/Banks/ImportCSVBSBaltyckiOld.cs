/*
 * Reads comma-separated ISO-8859-2 rows and turns each into a TransactionBase; the file is flagged
 * as listing the newest rows first. Both Prepare overloads only defer to the base, so no header is
 * skipped and the first line is parsed as data. For each row, the third field picks the side of
 * the entry, and that side decides the amount's sign, which block of name fields is used and which
 * column holds the credited account. The description joins those parts with a concatenated account
 * block, one part per line.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSBaltyckiOld
    public class ImportCSVBSBaltyckiOld : ImportCSVBankBSBase
    {
        public ImportCSVBSBaltyckiOld()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Bałtycki Bank Spółdzielczy (stary format)"; }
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
            // Strips every leading and trailing double quote from the whole line, so the first and
            // last fields reach the splitter without their outer quotes.
            line= line.TrimStart(new char[]{'"'}).TrimEnd(new char[]{'"'});

            // Indices up to 16 are read below, so a row needs at least 17 fields or the lookups
            // throw.
            string[] element = GetLineDataFromCSV(line, Separator[0], "\"\"");

            string DataKsiegowania = element[0];
            string DataOperacji = element[1];
            // "M" marks a credit: the amount stays positive, the credited account comes from field
            // 3 and the name from fields 5 to 8; any other value uses field 4, fields 9 to 11 and
            // a minus sign.
            bool MaWinien = element[2] == "M";
            string rachunek_kredytowany = MaWinien ? element[3] : element[4];
            // The amount is the second-to-last field, e.g. element 17 of a 19-field row; "125,50"
            // on a non-"M" row becomes "-125,50" before DecimalParse.
            string Kwotaelement = element[element.Length - 1 - 1];
            if (!MaWinien)
                Kwotaelement = "-" + Kwotaelement;
            // The balance is not read from the row; a fixed zero is passed.
            string Saldo = "0,00";

            StringBuilder sb = new StringBuilder();
            string NrRachunku= "";
            if (MaWinien)
            {
                for (int n = 5; n < 9; n++)
                {
                    if (string.IsNullOrEmpty(element[n]) == false)
                    {
                        // Only the first field of the block is kept as the account number, and
                        // only when it is non-empty; the other fields go into the description with
                        // a trailing space that the trim and regex below tidy.
                        if (n == 5)
                            NrRachunku = element[n];
                        sb.Append(element[n] + " ");
                    }
                }
            }
            else
            {
                for (int n = 9; n < 12; n++)
                {
                    if (string.IsNullOrEmpty(element[n]) == false)
                    {
                        if (n == 9)
                            NrRachunku = element[n];
                        sb.Append(element[n] + " ");
                    }
                }
            }

            if (string.IsNullOrEmpty(rachunek_kredytowany) == false)
            {                
                sb.Append(Environment.NewLine + rachunek_kredytowany);
            }

            // Fields 13 to 16 are concatenated without separators, e.g. "12 34" and "5678" give
            // "12 345678".
            string RachunekProtekcji = "";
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
            // Collapses runs of two or more spaces into one; newlines are untouched, so the line
            // breaks between parts remain.
            Tytulem = Regex.Replace(Tytulem, "[ ]{2,}", " ");

            // The booking date is passed before the operation date, followed by the signed amount
            // and the zero balance.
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
