/*
 * Parses semicolon-separated exports in the IBM 852 code page, and both Prepare overloads discard
 * one header line. For each row, the marker in field 7 decides the sign of field 6 and the balance
 * is read from field 17. The description lists the joined fields 9 to 12, the account in field 5
 * and the joined fields 13 to 16, each on a new line.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSPoddebice
    public class ImportCSVBSPoddebice : ImportCSVBankBSBase
    {
        public ImportCSVBSPoddebice()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ibm852");
            NewestTransactionsOnTop = false;
    }

        public override string ImporterName
        {
            get { return "BS w Poddębicach"; }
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
            if (string.IsNullOrEmpty(line))
                return null;

            // Fields up to 17 are read, so a row needs at least 18 or the lookups throw.
            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            // The operation date is field 1 and the booking date field 2.
            string DataOperacji = element[1];
            string DataKsiegowania = element[2];
            // "C" keeps the amount positive; any other value, including an empty one, prefixes a
            // minus, e.g. "300,00" becomes "-300,00".
            bool MaWinien = element[7]== "C";

            string Kwotaelement = element[6];
            if (!MaWinien)
                Kwotaelement = "-" + Kwotaelement;
            string Saldo = element[17];

            StringBuilder sb = new StringBuilder();
            string NrRachunku = "";
            // Fields 9 to 12 are glued without separators; the result is both the first line of
            // the description and the account number passed on.
            for (int n = 9; n < 13; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                {
                    NrRachunku += element[n];
                }
            }

            string rachunek_kredytowany = element[5];
            string RachunekProtekcji = "";
            // Fields 13 to 16 are glued the same way into a second account string.
            for (int n = 13; n < 17; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                    RachunekProtekcji += element[n];
            }

            // Each non-empty part starts with a newline, and the Trim below removes the leading
            // one.
            if (string.IsNullOrEmpty(NrRachunku) == false)
            {
                sb.Append(Environment.NewLine + NrRachunku);
            }

            if (string.IsNullOrEmpty(rachunek_kredytowany) == false)
            {
                sb.Append(Environment.NewLine + rachunek_kredytowany);
            }

            if (string.IsNullOrEmpty(RachunekProtekcji) == false)
            {
                sb.Append(Environment.NewLine + RachunekProtekcji);
            }
            string Tytulem = sb.ToString().Trim();
            // Collapses runs of spaces to one and keeps the line breaks.
            Tytulem = Regex.Replace(Tytulem, "[ ]{2,}", " ");

            // The operation date is passed before the booking date, and the balance comes from the
            // row.
            return new TransactionBase(
                            "",
                            DateParse(DataOperacji),
                            DateParse(DataKsiegowania),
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
