/*
 * Imports a semicolon-separated operation list whose header line is found by scanning for the
 * description caption. The header is accepted with or without a balance column. Both Prepare
 * overloads delegate to PrepareCheck, which leaves the shared _sr reader just after the header.
 * Each data row then yields one transaction that uses the same date for both dates and strips a
 * trailing suffix from the amount and balance. A recipient account is taken from the end of the
 * description when one is present.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVmBankListaOperacji : ImportCSVBankBase
    {
        private const string HEADER_BEZ_SALDA = "#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;";
        private const string HEADER = "#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;#Saldo po operacji;";

        public ImportCSVmBankListaOperacji()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "mBank - Lista operacji"; } }

        public override string TemplateDescription { get { return "Lista operacji"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// Every line before the header is discarded, and reaching the end of input first throws.
        /// </summary>
        private void PrepareCheck()
        {
            // przescho do naglowka
            string l1 = null;
            do
            {
                l1 = _sr.ReadLine();
                if (l1 == null) throw new Exception("Błędny format pliku importu.");
            } while (!l1.Contains("#Opis operacji;"));

            ValidateHeaders(new[] { HEADER.TrimEnd(';') , HEADER_BEZ_SALDA.TrimEnd(';') }, l1.TrimEnd(';')
            );
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = "";
            do
            {
                line = GetNextLine(false);
                if (line == null) return null;
                // Rows made only of separators are turned into empty lines so the loop skips them;
                // only null ends the import.
                if (line.StartsWith(";;;;;;")) line = "";
            } while (string.IsNullOrEmpty(line));//pomijamy rekordy bez daty księgowania

            // Closes an unterminated quoted date. In "2024-01-02;... the separator sits at index
            // 11, right after the ten-character date, so inserting a quote there gives
            // "2024-01-02";.
            if (line.StartsWith("\"") && line.Substring(11, 1) == ";")
                line = line.Insert(11, "\"");

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");

            string date = r[0];
            string account = "";
            string amount = "";
            amount = r[4].Replace("\"", "");
            // Drops the last three characters and trims, so "-12,50 PLN" gives "-12,50"; a value
            // shorter than three characters would throw.
            amount = amount.Remove(amount.Length - 3).Trim(); ;

            string balance = "0,00";
            // The balance stays "0,00" when the column is missing, empty or "-".
            if (r.Length > 5 && (!string.IsNullOrEmpty(r[5]) && r[5] != "-"))
            {
                balance = r[5].Replace("\"", "");
                balance = balance.Remove(balance.Length - 3).Trim(); ;
            }
            string from = "";
            string recipient = "";

            string title = "";
            string name = r[1].Trim();
            name = System.Text.RegularExpressions.Regex.Replace(name, "[ ]{2,}", " ");
            name = name.Trim().Trim('"');

            //szukam konta odbiorcy
            var m = System.Text.RegularExpressions.Regex.Match(r[1].Trim(), " \\d{26}$", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success)
            {
                recipient = m.Value.Trim();
            }

            return new TransactionBase("", DateParse(date), DateParse(date), DecimalParse(amount), DecimalParse(balance), account, name, from, title, recipient);
        }
    }
}
