/*
 * Parses tab-separated windows-1250 exports, and both Prepare overloads discard one header line
 * before any row is read. Each call reads one line, stops at an empty line or at one starting with
 * a semicolon, and maps the fields to a TransactionBase. Rows with 24 or more fields carry one
 * extra column, which shifts the indices of the second half of the row. The sign of the amount
 * chooses which account block feeds the counterparty account and the description.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSBialobrzeg
    public class ImportCSVBSBialobrzeg : ImportCSVBankBSBase
    {
        public ImportCSVBSBialobrzeg()
        {
            Separator = "\t";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "BS w Białobrzegach"; }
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

            // A line whose first column is empty marks the end of the data, so later lines are
            // never read.
            if (line.StartsWith(";"))
                return null; //End of file

            // Trims spaces and line-break characters at both ends so that the count from the end,
            // used below, is not thrown off.
            line = line.Trim(' ', '\r', '\n');
            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string NrRachunku = element[0];
            int dodatkowy=0;
            // With the extra column, the debit block runs 6 to 10, the debited account is field 11
            // and the credit block runs 12 to 16; without it these are 6 to 9, 10 and 11 to 14.
            if (element.Length >= 24)
            {
                dodatkowy = 1;
            }
            // Both dates come from the seventh field from the end, cut to its first ten
            // characters, e.g. element 16 of a 23-field row; a shorter value makes Substring
            // throw.
            DateTime DataOperacji = base.DateParse(element[element.Length - 1 - 6].Substring(0, 10));
            DateTime DataKsiegowania = base.DateParse(element[element.Length - 1 - 6].Substring(0, 10));
            
            // Amount and booking value are counted from the end, sixth and fourth from the end, so
            // they hold whether or not the extra column is present.
            decimal Kwota = base.DecimalParse(element[element.Length - 1 - 5]);
            decimal Ksiegowanie = base.DecimalParse(element[element.Length - 1 - 3]);

            // A zero amount counts as a credit ("Uznanie").
            bool zapis_uznania_ksiegowania = Kwota >= 0.00M;

            string NazwaKontrahenta = "";
            // Fields 1 to 4 are concatenated with no separator into the counterparty name.
            for (int n = 1; n < 5; n++)
            {
                NazwaKontrahenta += element[n];
            }

            // Hyphens are removed, e.g. "12-3456" becomes "123456".
            string rachunek_kredytowany = element[5].Replace("-", "");
            string rachunek_obciazany = element[10 + dodatkowy].Replace("-", "");

            string tytulem_temp = "";
            string rachunek_drugiej_strony = "";
            string rachunek_wlasny = "";

            if (zapis_uznania_ksiegowania == false)
            {
                // For a debit, fields 6 and 7 form the counterparty account and the rest of the
                // block is the title; a newline goes in before field 8 only when that account is
                // non-empty.
                for (int n = 6; n < 10 + dodatkowy; n++)
                {
                    string txt = element[n];
                    if (n < 8) rachunek_drugiej_strony += txt;

                    if (n == 8 && string.IsNullOrEmpty(rachunek_drugiej_strony) == false)
                        tytulem_temp = tytulem_temp + Environment.NewLine;

                    tytulem_temp = tytulem_temp + txt;
                }

                rachunek_wlasny = rachunek_obciazany;
            }
            else
            {
                // For a credit without the extra column, fields 11 and 12 form the account and 13
                // to 14 the title; with it, fields 12 and 13 form the account and 14 to 16 the
                // title.
                for (int n = 11+dodatkowy; n < 15+2*dodatkowy; n++)
                {
                    string txt = element[n];
                    if (n < 13+dodatkowy) rachunek_drugiej_strony += txt;

                    if (n == 13+dodatkowy && string.IsNullOrEmpty(rachunek_drugiej_strony) == false)
                        tytulem_temp = tytulem_temp + Environment.NewLine;

                    tytulem_temp = tytulem_temp + txt;
                }
                rachunek_wlasny = rachunek_kredytowany;
            }

            tytulem_temp = tytulem_temp.Trim();
            // The own account, then the name, each go on a new line only when text already
            // precedes them, so the description never starts with a blank line.
            if (string.IsNullOrEmpty(rachunek_wlasny) == false)
            {
                if (string.IsNullOrEmpty(tytulem_temp) == false)
                    tytulem_temp = tytulem_temp + Environment.NewLine;
                tytulem_temp = tytulem_temp + rachunek_wlasny;
            }

            if (string.IsNullOrEmpty(NazwaKontrahenta) == false)
            {
                if (string.IsNullOrEmpty(tytulem_temp) == false)
                    tytulem_temp = tytulem_temp + Environment.NewLine;
                tytulem_temp = tytulem_temp + NazwaKontrahenta;
            }

            tytulem_temp = tytulem_temp.Trim();

            // Passes the operation date first, the booking value after the amount, and "Uznanie"
            // or "Obciążenie" by the amount's sign.
            return new TransactionBase(
                            "",
                            DataOperacji,
                            DataKsiegowania,
                            Kwota,
                            Ksiegowanie,
                            zapis_uznania_ksiegowania ? "Uznanie" : "Obciążenie",
                            tytulem_temp,
                            rachunek_drugiej_strony,
                            NazwaKontrahenta,
                            rachunek_wlasny
                            );
        }
    }
}
