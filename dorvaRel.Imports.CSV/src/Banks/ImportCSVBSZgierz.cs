/*
 * Imports Bank Spółdzielczy Zgierz CSV statements in both the older format and a newer one whose
 * fields are wrapped in doubled quotes. Prepare reads the header line, and AnalizeHeader sets
 * _doubleQuote when it detects the newer layout. GetNextTransactionImplementation then rewrites
 * each row into a uniform doubled-quote form before splitting it. Only one date is read and no
 * balance, so balance is always 0.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: Bank Spółdzielczy w Zgierzu
    /// Obsługuje stary i nowy format, w nowym występuje podwójne cudzysłowie
    /// </summary>
    public class ImportCSVBSZgierz : ImportCSVBankBSBase
    {
        /// <summary>
        /// Set from the header and not cleared in this class. It selects both the row rewrite and
        /// the quote token given to GetLineDataFromCSV.
        /// </summary>
        protected bool _doubleQuote;
        public ImportCSVBSZgierz()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }
        public override string ImporterName { get { return "BS w Zgierzu"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            var line = _sr.ReadLine();
            AnalizeHeader(line);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var line = _sr.ReadLine();
            AnalizeHeader(line);
        }
        private void AnalizeHeader(string header)
        {
            if (header.Contains(",\"\"Kwota"))
            {
                _doubleQuote = true;
            }
        }

        /// <summary>
        /// Funkcja parsuje dane z linii pliku.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (line == null) return null; // koniec pliku
            // A whitespace-only line also ends the import, not only the end of input.
            if (string.IsNullOrEmpty(line.Trim())) return null;

            if(_doubleQuote)
            {
                line = line.TrimEnd(';').TrimEnd('"').TrimStart('"');
                // Index 10 follows a 10-character yyyy-MM-dd date. When a comma sits there, the
                // date has lost its closing quotes, so they are restored. Example: 2024-01-05,""x
                // becomes ""2024-01-05"",""x"" after the wrapping below.
                if(line.Substring(10, 1) == ",")
                {
                    line = line.Insert(10, "\"\"");
                }
                line = "\"\"" + line + "\"\"";
            }

            var lines = GetLineDataFromCSV(line, Separator[0], _doubleQuote?"\"\"":"\"");

            var date = DateParse(lines[0]);

            // Pipes inside fields become spaces. Runs of spaces are collapsed later in the notes.
            var more = lines[1].Replace("|", " ").Trim();

            var number = lines[2].RemoveSpaces();
            var description = lines[3].Replace("|", " ").Trim();

            var operant = lines[4].RemoveSpaces();
            var amount = DecimalParse(operant) ;

            StringBuilder sb = new StringBuilder();
            if(!string.IsNullOrEmpty(description))
            {
                sb.Append(description);
            }
            if(!string.IsNullOrEmpty(number))
            {
                sb.Append(Environment.NewLine + number);
            }
            if (!string.IsNullOrEmpty(more))
            {
                sb.Append(Environment.NewLine + more);
            }
            string notes = sb.ToString().Trim();
            // Collapses the repeated spaces left by the pipe replacement into one.
            notes = Regex.Replace(notes, "[ ]{2,}", " ");
            return new TransactionBase("",
                date, date,
                amount, 0.00M, "",
                notes,description, more, number);
        }      
    }
}
