/*
 * Reads semicolon-separated UTF-8 exports that use comma decimals. After the base class opens the
 * input, Prepare requires the next line to start with the "Dotyczy placówki" title and throws
 * otherwise. Each GetNextTransactionImplementation call then turns one row into a TransactionBase
 * until an empty or all-empty row.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPolskiePlatnosci : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVPolskiePlatnosci()
        {
            Separator = ";";
            Encoding = Encoding.UTF8;
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Polskie Płatności";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // Drugi wiersz to tytuł, wyrzucamy go
            string l2 = _sr.ReadLine();

            // Leading quotes are stripped before the check. A null line means the input ended, and
            // it throws like a wrong title.
            if ((l2 == null) || !(l2.TrimStart('"').StartsWith("Dotyczy placówki")))
            {
                throw new Exception("Błędny nagłówek pliku CSV:\r\n" + l2);
            }
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // Drugi wiersz to tytuł, wyrzucamy go
            string l2 = _sr.ReadLine();

            if ((l2 == null) || !(l2.TrimStart('"').StartsWith("Dotyczy placówki")))
            {
                throw new Exception("Błędny nagłówek pliku CSV:\r\n" + l2);
            }
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);

            if (string.IsNullOrEmpty(line)) return null;

            // A row starting with nine separators carries no data and ends the import.
            if (line.StartsWith(";;;;;;;;;")) return null;

            string[] s = GetLineDataFromCSV(line, Separator[0], "\"");

            // The first 10 characters fit dd.MM.yyyy. Column 6 is the amount and column 4 the
            // operation type. Columns 1 and 2, joined by a line break and trimmed, form the
            // comment.
            DateTime rowDate = DateParse(s[3].Substring(0, 10));
            string operationType = s[4];
            decimal operationAmount = DecimalParse(s[6]);
            string comment = "";
            comment = s[1] + Environment.NewLine + s[2] + Environment.NewLine;
            comment = comment.Trim();
            return new TransactionBase("", rowDate, rowDate, operationAmount, 0.0M, operationType, comment);
        }
    }
}
