/*
 * Turns each data row of a comma-separated export into a TransactionBase, after Prepare discards
 * one header line from the reader left by the base class. GetNextTransactionImplementation
 * normalises the quoting, splits the row and picks two dates and two amounts by position. It then
 * scans the text fields between them for a counterparty account number and adds every other field
 * to a multi-line title. It returns null when GetNextLine gives null or an empty line.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import pliku CSV z separatorem przecinek z banku Santander Bank
    /// </summary>
    public class ImportCSVSantanderBankPrzecinek : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSantanderBankPrzecinek()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "dd-MM-yyyy";
            base.Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Erste Bank - przecinek"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // The header line is read and dropped right after base.Prepare, so transaction parsing
            // starts on the second line; the file overload does the same.
            base.Prepare(content, enc);

            // nagłówki
            _sr.ReadLine();
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // nagłówki
            _sr.ReadLine();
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
            // Trailing semicolons are removed first and then double quotes at both ends, so a row
            // that is wrapped in quotes and ends with ';' loses both.
            line = line.TrimEnd(new char[] { ';' }).Trim(new char[] { '"' });


            // The ,"" pattern marks rows whose fields are wrapped in doubled quotes. Apostrophes
            // are dropped, each doubled quote is parked as an apostrophe, every single quote left
            // over is deleted, and the apostrophes turn back into doubled quotes, so only doubled
            // quotes remain as delimiters.
            if (line.Contains(",\"\""))
            {
                line = line.Replace("'", "");
                line = line.Replace("\"\"", "'");
                line = line.Replace("\"", "");
                line = line.Replace("'", "\"\"");
            }
            // The quote string given to the splitter follows the same test: a doubled quote for
            // rows that still hold ,"" and a single quote otherwise.
            var lineData = GetLineDataFromCSV(line, Separator[0], line.Contains(",\"\"") ? "\"\"" : "\"");
            // The row length cancels out. Since count is Length minus 9, Length-(3+count) is
            // always 6 and Length-(4+count) always 5; for example, 11 fields give count 2 and
            // 11-(3+2)=6.
            int count = lineData.Length - 9;
            // An empty field 6 leaves the string "0,00", which DecimalParse later reads with the
            // comma decimal separator.
            string inflow = "0,00";
            string amount1 = lineData[lineData.Length - (3 + count)];
            if (amount1.Length > 0)
                inflow = amount1;
            string amount2 = lineData[lineData.Length - (4 + count)];
            

            string contorantAccount = lineData[3].Trim();
            string contorantAccountNo = "";
            string contorantName = lineData[2].Trim();

            StringBuilder sbTitle = new StringBuilder();
            // By the same arithmetic a is always 4, so the loop visits field 4 and then field 3,
            // from right to left.
            int a = lineData.Length - (4 + count) - 1;
            for (int i = a; i > 2; i--)
            {
                // Each field is compared with its spaces removed. It counts as the account number
                // when GetPartnerAccountNoVirtual returns it unchanged, when it is an IBAN, or,
                // for field 4 only, when it has 12 or more digits. A later match replaces an
                // earlier one, and fields that do not match become title lines.
                string tmp = lineData[i].RemoveSpaces();
                if (lineData[i].GetPartnerAccountNoVirtual() == tmp)
                    contorantAccountNo = tmp;
                else if (tmp.IsIBANAccountNumber())
                    contorantAccountNo = tmp;
                else if (i == a && Regex.IsMatch(tmp, @"^[\d]{12,}$"))
                    contorantAccountNo = tmp;
                else
                    sbTitle.Append(lineData[i] + Environment.NewLine);
            }
            string title = sbTitle.ToString();
            // The title ends with the account number line and then the counterparty name, each
            // added only when non-empty.
            if (!string.IsNullOrEmpty(contorantAccountNo))
                title = title + contorantAccountNo.Trim() + Environment.NewLine;
            if (!string.IsNullOrEmpty(contorantName))
                title += contorantName;

            // Runs of two or more spaces collapse to one, so "ab   c" becomes "ab c".
            title = System.Text.RegularExpressions.Regex.Replace(title, "[ ]{2,}", " ");
            string dateIndex = lineData[1];
            string setleDate = lineData[0];

            // Field 1 is passed before field 0, and the amount from field 5 goes before the value
            // from field 6.
            return new TransactionBase(string.Empty,
                DateParse(dateIndex), DateParse(setleDate), DecimalParse(amount2),
                DecimalParse(inflow), string.Empty, title, contorantAccount, contorantName, contorantAccountNo);
        }
    }
}
