/*
 * Reads tab-separated rows after Prepare drops one header line, and maps each row to a
 * TransactionBase through fixed positions. GetNextTransactionImplementation strips the surrounding
 * quotes, splits the row on the tab and takes dates from fields 0 and 1 and amounts from fields 5
 * and 6. It searches fields 4 and 3 for a counterparty account number and adds every other field
 * to the title. It returns null for a null or empty line.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import pliku CSV z separatorem tabulacja z banku Santander Bank
    /// </summary>
    public class ImportCSVSantanderBankTab : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSantanderBankTab()
        {
            Separator = "\t";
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
            get { return "Erste Bank - tab"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // The header is discarded after base.Prepare in both overloads, so the first parsed
            // row is data.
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

            // Only double quotes at the row's ends are stripped before splitting; unlike the comma
            // variant, doubled quotes inside the row get no special handling.
            var lineData = GetLineDataFromCSV(line.Trim(new char[] { '"' }), this.Separator[0], "\"");
            // Because count equals Length minus 9, Length-(3+count) is always 6 and
            // Length-(4+count) always 5; for example, 10 fields give count 1 and 10-(3+1)=6.
            int count = lineData.Length - 9;
            // The balance stays zero when its column is empty.
            decimal inflow = 0;
            string amount1 = lineData[lineData.Length - (3 + count)];
            if (amount1.Length > 0)
                inflow = DecimalParse(amount1);
            string amount2 = lineData[lineData.Length - (4 + count)];

            string contorantAccount = lineData[3].Trim();
            string contorantAccountNo = "";
            string contorantName = lineData[2].Trim();

            // a works out to 4, so the loop reads field 4 and then field 3.
            int a = lineData.Length - (4 + count) - 1;
            StringBuilder sbTitle = new StringBuilder();
            for (int i = a; i > 2; i--)
            {
                // A field without spaces is the account number when GetPartnerAccountNoVirtual
                // leaves it unchanged, when it is an IBAN, or, only in field 4, when it has 12 or
                // more digits. The last match wins, and the rest become title lines in
                // right-to-left order.
                string tmp = lineData[i].RemoveSpaces();
                if (lineData[i].GetPartnerAccountNoVirtual() == tmp)
                    contorantAccountNo = tmp;
                else if (tmp.IsIBANAccountNumber())
                    contorantAccountNo = tmp;
                else if (i == a && System.Text.RegularExpressions.Regex.IsMatch(tmp, @"^[\d]{12,}$"))
                    contorantAccountNo = tmp;
                else
                    sbTitle.Append(lineData[i] + Environment.NewLine);
            }
            string title = sbTitle.ToString();

            // The account number and then the name follow the text lines. Runs of spaces are then
            // collapsed, so "a    b" becomes "a b".
            if (!string.IsNullOrEmpty(contorantAccountNo))
                title = title + contorantAccountNo.Trim() + Environment.NewLine;
            if (!string.IsNullOrEmpty(contorantName))
                title += contorantName;

            title = System.Text.RegularExpressions.Regex.Replace(title, "[ ]{2,}", " ");
            string dateIndex = lineData[1];
            string setleDate = lineData[0];

            // Dates are passed as field 1 and then field 0, followed by the parsed field 5 and the
            // field 6 value worked out above.
            return new TransactionBase(string.Empty,
                DateParse(dateIndex), DateParse(setleDate), DecimalParse(amount2),
                inflow, string.Empty, title, contorantAccount, contorantName, contorantAccountNo);
        }
    }
}
