/*
 * Imports a comma-separated statement whose amounts and some texts contain commas inside quotes.
 * Prepare drops two header lines. GetNextTransactionImplementation removes one quote at each end
 * of the row, rewrites quoted amounts as unquoted dot-decimal numbers and replaces the commas
 * inside doubled-quoted texts with spaces. Splitting on commas then yields fixed positions, from
 * which fields 1 to 12 give the dates, counterparty data, a signed amount and the balance, plus a
 * multi-line title.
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
    /// Import rozszerzonego pliku CSV z separatorem przecinek z banku Santander Bank
    /// </summary>
    public class ImportCSVSantanderBankeWyciagComa : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSantanderBankeWyciagComa()
        {
            Separator = ",";
            // A dot is the decimal mark because the rewrite below turns each quoted comma amount,
            // such as "12,50", into 12.50 before parsing.
            DecimalSeparator = ".";
            DateTimeFormat = "dd-MM-yyyy";
            base.Encoding = System.Text.Encoding.UTF8;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Erste Bank - eWyciąg - przecinek"; }
        }

        /// <summary>
        /// Opis szablonu
        /// </summary>
        public override string TemplateDescription
        {
            get { return "eWyciąg / Moja Firma Plus"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // Two lines are discarded in both overloads, so data starts on the third line.
            base.Prepare(content, enc);

            // nagłówki
            _sr.ReadLine();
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
            // Only one quote is taken from each end, unlike Trim, so a doubled quote at the edge
            // of the row keeps its inner quote.
            if (line.StartsWith("\""))
                line = line.Substring(1);
            if (line.EndsWith("\""))
                line = line.Remove(line.Length - 1);



            Match match;

            // amounts with comma inside - kwoty ze zl i gr
            do
            {
                // Doubled-quoted amounts are handled first, because the single-quote pattern would
                // otherwise match the inner "12,50" of ""12,50"" and leave the outer quotes
                // behind. Each pass replaces every copy of the match in the row and searches again
                // until nothing matches.
                match = Regex.Match(line, "(?<kwota>\"\"(\\-|)\\d+,\\d+\"\")");
                if (match.Success)
                {
                    string amount = match.Groups["kwota"].Value;
                    line = line.Replace(amount, amount.Replace(",", ".").RemoveQuotes());
                }
            }
            while (match.Success);

            // amounts with comma inside - kwoty ze zl i gr
            do
            {
                // Amounts in single quotes are rewritten next, the same way: the comma becomes a
                // dot and the quotes are removed, so "-7,30" turns into -7.30.
                match = Regex.Match(line, "(?<kwota>\"(\\-|)\\d+,\\d+\")");
                if (match.Success)
                {
                    string amount = match.Groups["kwota"].Value;
                    line = line.Replace(amount, amount.Replace(",", ".").RemoveQuotes());
                }
            }
            while (match.Success);

            do
            {
                // Text is handled last because its pattern would also match a doubled-quoted
                // amount and turn its decimal comma into a space. Every comma inside such text
                // becomes a space, so the split below does not cut the text.
                match = Regex.Match(line, "(?<text>\"\"[^\"]*,[^\"]*\"\")");
                if (match.Success)
                {
                    string text = match.Groups["text"].Value;
                    line = line.Replace(text, text.Replace(",", " ").RemoveQuotes());
                }
            }
            while (match.Success);
            
            var lineData = GetLineDataFromCSV(line, Separator[0], "\"");
            
            
            // Field 1 gives contoranDate and field 2 gives bookingDate, and the constructor
            // receives them in reverse order.
            string contoranDate = lineData[1];
            string bookingDate = lineData[2];
            string contorantAccountNo = lineData[3].RemoveQuotes().Trim();
            string contorantName = lineData[4].RemoveQuotes().Trim();

            string partner = lineData[5].Trim();

            string inflow = lineData[8].RemoveQuotes().Trim();
            string outflow = lineData[9].RemoveQuotes().Trim();
            string amount1 = lineData[10];
            string amount2 = lineData[11];


            // The title holds the name, then the partner, the account number and field 9 on
            // separate lines, each only when non-empty, and space runs are collapsed afterwards.
            string title = contorantName;
            if (!string.IsNullOrEmpty(partner))
                title = title + Environment.NewLine +  partner;
            
            if (!string.IsNullOrEmpty(contorantAccountNo))
                title = title + Environment.NewLine +  contorantAccountNo;
            
            if (!string.IsNullOrEmpty(outflow))
                title = title + Environment.NewLine + outflow;

            title = System.Text.RegularExpressions.Regex.Replace(title, "[ ]{2,}", " ");

            // A value in field 10 takes priority and is negated, so 150.00 becomes -150.00.
            // Otherwise field 11 is used as it is, and -1 remains when both fields are empty.
            decimal transactionAmount = -1;
            if (!string.IsNullOrEmpty(amount1))
                transactionAmount = -1 * DecimalParse(amount1);
            else if (!string.IsNullOrEmpty(amount2))
                transactionAmount = DecimalParse(amount2);
            // Field 12 is always parsed as the balance, so every row needs at least 13 fields.
            decimal saldo = DecimalParse(lineData[12]);

            return new TransactionBase("",
                DateParse(bookingDate), DateParse(contoranDate), transactionAmount,
                saldo, inflow, title, contorantName, contorantAccountNo, partner);
        }
    }
}
