/*
 * Parses a comma-separated bank export whose first line must match a fixed 17-column header.
 * Prepare reads and validates that header through the shared _sr reader, so data reading starts on
 * the next line. Each row may first be rewritten to repair doubled quoting. It is then split,
 * stripped of quote characters field by field and mapped by position, with the descriptive columns
 * joined into one multi-line text.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public  class ImportCSVInteligo : ImportCSVBankBase
    {
        /// <summary>
        /// Compared after quotes and surrounding semicolons are removed from both this value and
        /// the file's first line.
        /// </summary>
        private const string HEADER = "\"Id\",\"Data księgowania\",\"Data zlecona\",\"Typ transakcji\",\"Kwota\",\"Waluta\",\"Saldo po transakcji\",\"Rachunek nadawcy/odbiorcy\",\"Nazwa nadawcy/odbiorcy\",\"Opis transakcji\",\"Dane dodatkowe\",\"Kwota w walucie oryginalnej\",\"Waluta oryginalna\",\"Kurs przewalutowania\",\"Instrukcja kosztowa\",\"Referencje własne zleceniodawcy\",\"Referencje polecenia wypłaty\"";

        public ImportCSVInteligo()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            // NewestTransactionsOnTop is left at its inherited value here.
            Encoding = Encoding.GetEncoding("ISO-8859-2");
        }

        public override string ImporterName
        {
            get { return "Inteligo"; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string first = _sr.ReadLine();
            if (first == null) throw new Exception("Błędny format pliku importu.");
            ValidateHeader(HEADER.RemoveQuotes().Trim(';'), first.RemoveQuotes().Trim(';'));
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string first = _sr.ReadLine();
            if (first == null) throw new Exception("Błędny format pliku importu.");
            ValidateHeader(HEADER.RemoveQuotes().Trim(';'), first.RemoveQuotes().Trim(';'));
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            // Repairs rows whose fields are wrapped in doubled quotes. For example,
            // "1,""2024-01-02"",""x""" loses its outer quotes and is rewrapped as
            // ""1,""2024-01-02"",""x"". Because '1' is not a quote, "" is inserted before the
            // first comma. The final replace then turns each "","" into ",", which gives
            // ""1","2024-01-02","x"". Leftover quotes are removed field by field below.
            if (line.Contains("\"\",\"\""))
            {
                line = line.TrimEnd(';');
                line = line.TrimStart('"');
                line = line.TrimEnd('"');
                line = "\"\"" + line + "\"\"";
                int p = line.IndexOf(",");

                if (line[p - 1] != '\"')
                    line = line.Insert(p, "\"\"");

                line = line.Replace("\"\",\"\"", "\",\"");
            }

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");
            string index = r[0].Replace("\"", string.Empty);
            DateTime dateData = DateParse(r[1].Replace("\"", string.Empty));
            DateTime dateTran = DateParse(r[2].Replace("\"", string.Empty));
            string data = r[3].Replace("\"", string.Empty);
            string data5 = string.Empty;
            string data2 = r[8].Replace("\"", string.Empty);
            string account = r[7].Replace("\"", string.Empty);
            StringBuilder stringBuilder = new StringBuilder();
            if (!string.IsNullOrEmpty(data2))
                stringBuilder.Append(data2);
            if (!string.IsNullOrEmpty(account))
                stringBuilder.Append(Environment.NewLine + account);

            // Columns from 9 up to the second-to-last are appended, each on its own line when
            // non-empty; the last column is left out.
            for (int i = 9; i < r.Length - 1; i++)
            {
                string rR = r[i].ToString().Replace("\"", string.Empty);
                if (!string.IsNullOrEmpty(rR))
                    stringBuilder.Append(Environment.NewLine + rR);
            }

            data5 = stringBuilder.ToString().Trim();
            data5 = System.Text.RegularExpressions.Regex.Replace(data5, "[ ]{2,}", " ");

            string name2 = r[9].Trim();
            // Column 9 also becomes the title, with a leading "Tytuł: " prefix removed.
            if (name2.StartsWith("Tytuł: "))
                name2 = name2.Substring("Tytuł: ".Length);

            name2 = System.Text.RegularExpressions.Regex.Replace(name2, "[ ]{2,}", " ");

            // Dots become commas to match DecimalSeparator, so "-12.50" becomes "-12,50"; quotes
            // are stripped as well.
            string amount = r[4].Replace(".", ",").Replace("\"", string.Empty);
            string balance = r[6].Replace(".", ",").Replace("\"", string.Empty);

            return new TransactionBase(index, dateData, dateTran, DecimalParse(amount), DecimalParse(balance), data, data5, data2, name2, account);
        }
    }
}
