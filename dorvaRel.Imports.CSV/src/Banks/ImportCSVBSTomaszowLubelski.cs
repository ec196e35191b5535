/*
 * Imports comma-separated UTF-8 rows after both Prepare overloads discard a header line, stopping
 * at the first blank line; the decimal separator is left at the base setting. Each row gives
 * separate operation and booking dates, an operation type, and amount and balance texts that lose
 * their last three characters and their spaces before parsing. The sign of the amount picks the
 * account column, and the description is the name, that account and the own account, one per line.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSTomaszowLubelski
    public class ImportCSVBSTomaszowLubelski : ImportCSVBankBSBase
    {
        public ImportCSVBSTomaszowLubelski()
        {
            Separator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "BS w Tomaszowie Lubelskim"; }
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

            // A whitespace-only line ends the import.
            if (string.IsNullOrEmpty(line.Trim()))
                return null; //End of file

            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string NrRachunku = element[0];
            DateTime DataOperacji = base.DateParse(element[1]);
            DateTime DataKsiegowania = base.DateParse(element[6]);
            string typOperacji = element[11];
            // Remove keeps all but the last three characters, so a seven-character value keeps
            // four; a value shorter than three characters makes Remove throw.
            string KwotaText = element[4].Remove(element[4].Length-3).RemoveSpaces();
            decimal Kwota = base.DecimalParse(KwotaText);
            string KsiegowanieText = element[5].Remove(element[5].Length-3).RemoveSpaces();
            decimal Ksiegowanie = base.DecimalParse(KsiegowanieText);

            // Replaces the two-character text backslash-n, not a real line break, with a space.
            string NazwaKontrahenta = element[2].Replace("\\n", " ");
            string rachunek_wlasny = element[3].Replace("\\n", " ");
            string rachunek_obciazenia =  element[10];
            string rachunek_uznania = element[8];
            // A non-negative amount takes the account from field 8, a negative one from field 10.
            string rachunek = (Kwota >= 0.00M)? rachunek_uznania: rachunek_obciazenia;
            rachunek = rachunek.RemoveSpaces();
            StringBuilder sb = new StringBuilder();

            // The name is appended first without a newline; the later parts each start a new line,
            // and Trim removes the leading break when the name is empty.
            if (String.IsNullOrEmpty(NazwaKontrahenta) == false)
            {
                sb.Append(NazwaKontrahenta);
            }

            if (String.IsNullOrEmpty(rachunek) == false)
            {
                sb.Append(Environment.NewLine + rachunek);
            }

            if (String.IsNullOrEmpty(rachunek_wlasny) == false)
            {
                sb.Append(Environment.NewLine + rachunek_wlasny);
            }

            string Tytulem = sb.ToString().Trim();
            Tytulem = Regex.Replace(Tytulem, "[ ]{2,}", " ");

            // The booking date is passed before the operation date, and the operation type comes
            // from field 11.
            return new TransactionBase(
                            "",
                            DataKsiegowania,
                            DataOperacji,
                            Kwota,
                            Ksiegowanie,
                            typOperacji,
                            Tytulem,
                            NazwaKontrahenta,
                            rachunek_wlasny,
                            rachunek
                            );
        }


    }
}
