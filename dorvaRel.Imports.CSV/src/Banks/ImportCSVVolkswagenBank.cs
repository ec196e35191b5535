/*
 * Parses semicolon-separated windows-1250 files whose first line must match the header constant,
 * and whose records may span several physical lines. GetNextLine is overridden to read characters
 * until a CR LF pair, so line breaks inside fields stay in the record, and then rewrites those
 * breaks. GetNextTransactionImplementation splits the record and takes the amounts from the end.
 * It builds the title from the description fields through DecodePartnerData, the account field and
 * a partner prefix.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import standardowego pliku CSV z separatorem średnik z banku Volkswagen Bank
    /// </summary>
    public class ImportCSVVolkswagenBank : ImportCSVBankBase
    {
        /// <summary>
        /// The eight quoted column names that ValidateHeader compares with the first line in both
        /// Prepare overloads.
        /// </summary>
        private const string HEADER = "\"Data operacji\";\"Data księgowania\";\"Rodzaj operacji\";\"Rachunek\";\"Opis\";\"Kwota\";\"Waluta\";\"Saldo po operacji\"";

        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVVolkswagenBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy.MM.dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Volkswagen Bank direct"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // nagłówki
            string line = _sr.ReadLine();
            // The first line is read and checked right after base.Prepare, so records start on the
            // next line.
            ValidateHeader(HEADER, line);

        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // nagłówki
            string line = _sr.ReadLine();
            ValidateHeader(HEADER, line);
        }

        /// <summary>
        /// Splits on CR and LF, drops empty pieces and keeps only the first two lines, trimmed and
        /// each ended by AppendLine. So "A\r\nB\r\nC" gives lines "A" and "B", and empty input
        /// gives "".
        /// </summary>
        private string DecodePartnerData(string s)
        {
            StringBuilder sb = new StringBuilder();
            string[] arr = s.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length > 0)
                sb.AppendLine(arr[0].Trim());
            if (arr.Length > 1)
                sb.AppendLine(arr[1].Trim());
            return sb.ToString();
        }

        /// <summary>
        /// Reads one record character by character. Only a CR directly followed by LF ends it, so a
        /// lone LF or CR inside a field stays in the record.
        /// </summary>
        protected override string GetNextLine(bool nonEmpty = false)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            do
            {
                i = _sr.Read();
                // A NUL character ends the record at once.
                if (i == 0)
                    break;
                // End of stream returns null only when no record text was read; a partial record is kept.
                if (i == -1)
                {
                    if (sb.Length == 0)
                        return null;
                    break;
                }
                // The CR that closes the record is appended before the loop test stops the loop.
                sb.Append((Char)i);
            }
            while (i != 13 || _sr.Peek() != 10);
            // This extra Read takes the LF of the CR LF pair. After a NUL or the end of the stream
            // it takes the next character, or returns -1.
            _sr.Read();
            _line = sb.ToString();
            // Pairs of LF become Environment.NewLine and any remaining LF becomes a space, so
            // "a\n\nb\nc" becomes "a", a newline and then "b c".
            _line = _line.Replace("\n\n", Environment.NewLine);
            _line = _line.Replace("\n", " ");
            _lineNo += 1;
            return _line;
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

            // With the eight header columns, Length-3 is index 5, the amount column, and Length-1
            // is index 7, the balance column. Counting from the end keeps these right if the
            // description splits into extra fields.
            string feeAmount = lineData[lineData.Length - 3];
            string amount = lineData[lineData.Length - 1];
            string partner = "";
            StringBuilder sbTitle = new StringBuilder();
            // The fields from 4 up to the one before the amount column are description text; with
            // eight fields this is only field 4.
            for (int i = 4; i < lineData.Length - 3; i++)
            {
                if (i == 4)
                {
                    // In field 4, the text before the first '|' becomes partner and the rest stays
                    // in the field, so "P|desc" gives partner "P" and "desc".
                    int ind = lineData[i].IndexOf("|");
                    if (ind != -1)
                    {
                        partner = lineData[i].Substring(0, ind);
                        lineData[i] = lineData[i].Substring(ind + 1);
                    }
                }
                string x = DecodePartnerData(lineData[i].Trim());
                if (!string.IsNullOrEmpty(x))
                    sbTitle.Append(x.Trim() + Environment.NewLine);
            }

            string contorantAccountNo = "";

            // Field 3 counts as the account number only when GetPartnerAccountNoVirtual(true)
            // returns it unchanged, and its spaces are then removed. Otherwise the trimmed raw
            // text joins the title.
            if (lineData[3].GetPartnerAccountNoVirtual(true) == lineData[3])
                contorantAccountNo = lineData[3].RemoveSpaces();
            if (string.IsNullOrEmpty(contorantAccountNo))
                sbTitle.Append(lineData[3].Trim() + Environment.NewLine);
            else
                sbTitle.Append(contorantAccountNo + Environment.NewLine);

            if (!string.IsNullOrEmpty(partner))
                sbTitle.Append(partner);

            string title = sbTitle.ToString().Trim();

            // Field 2, in upper case, is passed in the sixth position, while fields 0 and 1 give
            // the two dates.
            string type = lineData[2].ToUpper();
            string dateIndex = lineData[0];
            string dateSetle = lineData[1];


            return new TransactionBase(string.Empty,
                DateParse(dateIndex), DateParse(dateSetle), DecimalParse(feeAmount),
                DecimalParse(amount), type, title, string.Empty, partner, contorantAccountNo);
        }
    }
}
