/*
 * Shared parser for semicolon-separated windows-1250 internet-banking history exports, which the
 * one-line semicolon importers here inherit. Both Prepare overloads discard the first line before
 * any row is read. Each row has fixed columns: account 0, name parts 1 to 4, credited account 5,
 * debit block 6 to 9, debited account 10, credit block 11 to 14, date 15, amount 16 and booking
 * value 17. The amount's sign selects which block and which own account build the description.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    //! Description of helper class. Notes: Base classes usually end with "Base". Example: ImportCSVBSZabludow => ImportCSVBSIBSemicolonBase
    public class ImportCSVBSIBSemicolonBase : ImportCSVBankBSBase
    {
        public ImportCSVBSIBSemicolonBase()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "BS IB Base"; }
        }

        /// <summary>
        /// Subclasses that override only ImporterName share this template text.
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Historia operacji (Internet Banking)";
            }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            // The discarded line is the header, so the first line read afterwards is data.
            _sr.ReadLine(); 
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            _sr.ReadLine(); 
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;


            // A line starting with a semicolon, meaning an empty first column, ends the import.
            if (line.StartsWith(";"))
                return null;

            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string NrRachunku = element[0];
            // Both dates come from field 15, cut to its first ten characters; a shorter value
            // makes Substring throw.
            DateTime DataOperacji = base.DateParse(element[15].Substring(0, 10));
            DateTime DataKsiegowania = base.DateParse(element[15].Substring(0, 10));
            decimal Kwota = base.DecimalParse(element[16]);
            decimal Ksiegowanie = base.DecimalParse(element[17]);

            // A zero amount counts as a credit.
            bool zapis_uznania_ksiegowania = Kwota >= 0.00M;


            string NazwaKontrahenta = "";
            // Fields 1 to 4 are concatenated with no separator.
            for (int n = 1; n < 5; n++)
            {
                NazwaKontrahenta += element[n];
            }

            // Hyphens are removed from both account columns before either one is chosen.
            string rachunek_kredytowany = element[5].Replace("-", "");
            string rachunek_obciazany = element[10].Replace("-", "");

            string tytulem_temp = "";
            string rachunek_drugiej_strony = "";
            string rachunek_wlasny = "";
            // For a debit, fields 6 and 7 form the counterparty account and 8 to 9 the title, with
            // a newline before the title only when the account is non-empty, e.g. "ab", "cd",
            // "xy", "" give account "abcd" and title "abcd", newline, "xy".
            if (zapis_uznania_ksiegowania == false)
            {
                for (int n = 6; n < 10; n++)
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
                // A credit uses the same pattern shifted to fields 11 to 14, with fields 11 and 12
                // as the account.
                for (int n = 11; n < 15; n++)
                {
                    string txt = element[n];
                    if (n < 13) rachunek_drugiej_strony += txt;

                    if (n == 13 && string.IsNullOrEmpty(rachunek_drugiej_strony) == false)
                        tytulem_temp = tytulem_temp + Environment.NewLine;

                    tytulem_temp = tytulem_temp + txt;
                }
                rachunek_wlasny = rachunek_kredytowany;
            }

            // The own account and then the name each start a new line only when text already
            // precedes them.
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

            // The type text is "Uznanie" for a non-negative amount and "Obciążenie" otherwise.
            return new ITransaction.TransactionBase(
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
