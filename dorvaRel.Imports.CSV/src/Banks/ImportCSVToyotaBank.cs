/*
 * Parses semicolon-separated windows-1250 rows from the first line onward, since Prepare only
 * calls the base class. Each row gives two dates, two amounts and text from fields 2 and 3. A
 * counterparty account number at the start of field 3 is split off, and the last parenthesised
 * part of field 2 becomes a separate value.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import standardowego pliku CSV z separatorem średnik z banku Toyota Bank
    /// </summary>
    public class ImportCSVToyotaBank : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVToyotaBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            base.NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Toyota Bank"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // Nothing is read after base.Prepare in either overload, so no header line is skipped.
            base.Prepare(content, enc);
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        /// <summary>
        /// Pobieranie kolejnej transakcji
        /// </summary>
        /// <returns>Transakcja</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;


            var lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");

            string dateSetle = lineData[0];
            string dateIndex = lineData[1];
            string inflow = lineData[4].RemoveSpaces().RemoveQuotes();
            string outflow = lineData[6].RemoveSpaces().RemoveQuotes();
            string contorant = lineData[3].RemoveQuotes(); //nadawca

            StringBuilder tit = new StringBuilder();
            string ca = "";
            // When GetPartnerAccountNoVirtual(true) returns a non-empty value that field 3 begins
            // with, that prefix is cut off. The value, stripped of spaces and white characters, is
            // kept as ca.
            ca = contorant.GetPartnerAccountNoVirtual(true);
            if (!string.IsNullOrEmpty(ca) && contorant.StartsWith(ca))
                contorant = contorant.Substring(ca.Length);
            ca = ca.RemoveSpaces().RemoveWhitechars();
            // The rest of field 3 is split on '|', and each non-empty trimmed piece becomes its
            // own title line.
            foreach (string s in contorant.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pr = s.Trim();

                if (!string.IsNullOrEmpty(pr))
                    tit.Append(pr + Environment.NewLine);
            }
            string title = lineData[2].RemoveQuotes().Replace("|", "");

            string partner2 = "";
            // When field 2 ends with ')', the text after its last '(' goes to partner2 and is cut
            // from the title. So "Abc (X1)" gives partner2 "X1" and title "Abc ", with a trailing
            // space.
            int ind = title.LastIndexOf("(");
            if (ind != -1 && title.EndsWith(")"))
            {
                partner2 = title.Substring(ind + 1, title.Length - ind - 1 - 1);
                title = title.Remove(ind);
            }
            // ca and then the title follow the field 3 lines, and the whole text is trimmed.
            if (!string.IsNullOrEmpty(ca))
                tit.Append(ca + Environment.NewLine);
            if (!string.IsNullOrEmpty(title))
                tit.Append(title);
            string t = tit.ToString().Trim();


            // partner2 goes in the sixth position, and the title and ca are also passed separately
            // after the full text.
            return new TransactionBase(string.Empty,
                DateParse(dateSetle), DateParse(dateIndex), DecimalParse(inflow),
                DecimalParse(outflow), partner2, t, string.Empty, title, ca);
        }
    }
}
