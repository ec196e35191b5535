/*
 * Imports a semicolon-separated operation statement that comes in three header layouts.
 * PrepareCheck finds the header by its description caption, validates it and stores it in _header.
 * Every later call to GetNextTransactionImplementation dispatches on that stored line to the
 * reader for the matching layout. The three readers share the same row loop, which ends at the end
 * of input or at the closing-balance line and skips rows made only of separators. They differ in
 * which columns hold the dates, account, counterparty and extra text, and each joins the text
 * columns into one multi-line description.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVmBankZestawienieOperacji : ImportCSVBankBase
    {
        /// <summary>
        /// These are the column lists of the accepted layouts; the first and third differ only in
        /// the order of the two dates.
        /// </summary>
        private const string HEADER_DATAOPERACJI_DATAKSIEGOWANIA = "#Data operacji;#Data księgowania;#Opis operacji;#Tytuł;#Nadawca/Odbiorca;#Numer konta;#Kwota;#Saldo po operacji;";
        private const string HEADER_DATAOPERACJI_DATAKSIEGOWANIA_WYCIAG = "#Data operacji;#Data księgowania;#Opis operacji;#Nazwa;#Rachunek;#Nazwa Banku;#Opis dodatkowy;#Kwota;#Saldo po operacji;";
        private const string HEADER_DATAKSIEGOWANIA_DATAOPERACJI = "#Data księgowania;#Data operacji;#Opis operacji;#Tytuł;#Nadawca/Odbiorca;#Numer konta;#Kwota;#Saldo po operacji;";
        /// <summary>
        /// The header line captured by PrepareCheck. It stays empty until Prepare runs, so a
        /// dispatch before then falls through to the last layout.
        /// </summary>
        private string _header = "";

        public ImportCSVmBankZestawienieOperacji()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
        }

        public override string ImporterName { get { return "mBank - Zestawienie operacji"; }
        }

        public override string TemplateDescription { get { return "Wyciąg i zestawienie operacji"; } }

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

        private void PrepareCheck()
        {
            // przescho do naglowka
            string l1 = null;
            do
            {
                l1 = _sr.ReadLine();
                if (l1 == null) throw new Exception("Błędny format pliku importu.");
            } while (!l1.Contains("#Opis operacji;"));

            // The raw header line is kept; dispatch compares it with the constants, trailing
            // semicolons ignored.
            _header = l1;

            ValidateHeaders(new[] { HEADER_DATAOPERACJI_DATAKSIEGOWANIA.TrimEnd(';') ,
                HEADER_DATAOPERACJI_DATAKSIEGOWANIA_WYCIAG.TrimEnd(';'),
                HEADER_DATAKSIEGOWANIA_DATAOPERACJI.TrimEnd(';') 
            }, _header.TrimEnd(';')
            );
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Headers are compared without trailing semicolons; any header that is not one of the
            // first two is read with the booking-date-first layout.
            if (_header.TrimEnd(';') == HEADER_DATAOPERACJI_DATAKSIEGOWANIA.TrimEnd(';'))
                return GetNextTransactionImplementation_HEADER_DATAOPERACJI_DATAKSIEGOWANIA();
            else if (_header.TrimEnd(';') == HEADER_DATAOPERACJI_DATAKSIEGOWANIA_WYCIAG.TrimEnd(';'))
                return GetNextTransactionImplementation_HEADER_DATAOPERACJI_DATAKSIEGOWANIA_WYCIAG();
            else
                return GetNextTransactionImplementation_HEADER_DATAKSIEGOWANIA_DATAOPERACJI();


        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_DATAOPERACJI_DATAKSIEGOWANIA()
        {
            string line = "";
            do
            {
                line = GetNextLine(false);
                if (line == null)
                    return null;

                // A row containing the closing-balance caption ends the list, so later lines in
                // the file are not read.
                if (line.Contains(";#Saldo końcowe;"))
                    return null;

                // Separator-only rows are blanked so the loop moves on; an empty line is skipped
                // rather than ending the import.
                if (line.StartsWith(";;;;;;"))
                    line = "";
            } while (string.IsNullOrEmpty(line));//pomijamy rekordy bez daty księgowania

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");
            // With fields at 7, the balance is read from column 7 and the amount from column 6,
            // which matches the positions of Kwota and Saldo in the header.
            var fields = 7;

            // gdyby brakowalo pola na koncu (to pole blokowane bylo ";")
            if (r.Length == 9)
            {
                fields = 7;
            }
            else if (r.Length == 8)
            {
                fields = 7;
            }

            string date = r[0];
            string datet = r[1];
            string balance = r[fields];
            string amount = r[fields - 1];
            string from = Regex.Replace(r[4].Trim(), "[ ]{2,}", " ");
            string account = "";
            string data5 = Regex.Replace(r[3].Trim(), "[ ]{2,}", " ");
            StringBuilder stringBuilder = new StringBuilder();

            // Visits column 5 and then column 4. A value that matches the pattern (an optional
            // apostrophe, uppercase letters or digits and a closing apostrophe, such as
            // '12345678901234567890123456') becomes the account without apostrophes. Any other
            // non-empty value is added as a description line.
            for (int i = fields - 2; i > 3; i--)
            {
                if (Regex.Match(r[i], "^('|)[A-Z]{0,2}[A-Z0-9]+'$").Success)
                    account = r[i].Trim('\'');
                else
                {
                    string rR = r[i].Trim('\'').Trim('"').Trim();
                    if (!string.IsNullOrEmpty(rR))
                        stringBuilder.AppendLine(rR);
                }
            }

            if (!string.IsNullOrEmpty(account)) stringBuilder.AppendLine(account);
            if (!string.IsNullOrEmpty(data5)) stringBuilder.AppendLine(data5);

            // The description holds the free-text columns, then the account, then the title, one
            // per line; only runs of spaces are collapsed, so the line breaks survive.
            string name = stringBuilder.ToString().Trim();
            name = Regex.Replace(name, "[ ]{2,}", " ");
            name = name.Trim();

            // When there is no counterparty, the operation description from column 2 is prefixed
            // to both the title and the description.
            if (string.IsNullOrEmpty(from))
            {
                data5 = (r[2] + " " + data5).Trim();
                name = (r[2] + " " + name).Trim();
            }

            return new TransactionBase("", DateParse(date), DateParse(datet),DecimalParse(amount), DecimalParse(balance), r[2], name, from, data5, account);
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_DATAOPERACJI_DATAKSIEGOWANIA_WYCIAG()
        {
            string line = "";
            do
            {
                line = GetNextLine(false);
                if (line == null)
                    return null;

                if (line.Contains(";#Saldo końcowe;"))
                    return null;

                if (line.StartsWith(";;;;;;"))
                    line = "";
            } while (string.IsNullOrEmpty(line));//pomijamy rekordy bez daty księgowania

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");
            // In this layout the amount is column 7 and the balance column 8, one column to the
            // right of the other layouts because of the extra bank-name column.
            var fields = 8;

            if (r.Length == 9)
            {
                fields = 8;
            }

            string date = r[0];
            string datet = r[1];
            string note = r[2];
            string balance = r[fields];
            string amount = r[fields - 1];
            string from = Regex.Replace(r[3].Trim(), "[ ]{2,}", " ");
            // The account number comes from column 4 with all spaces and surrounding apostrophes
            // removed; column 5, the bank name, is not read.
            string account = r[4].Replace(" ","").Trim('\'');
            string data5 = Regex.Replace(r[6].Trim(), "[ ]{2,}", " ");

            StringBuilder stringBuilder = new StringBuilder();
            // The counterparty, account and additional description are added in that order, each
            // on its own line when non-empty.
            if (!string.IsNullOrEmpty(from)) stringBuilder.AppendLine(from);
            if (!string.IsNullOrEmpty(account)) stringBuilder.AppendLine(account);
            if (!string.IsNullOrEmpty(data5)) stringBuilder.AppendLine(data5);

            string name = stringBuilder.ToString().Trim();
            name = Regex.Replace(name, "[ ]{2,}", " ");
            name = name.Trim();

            // This is the same fallback as in the other layouts, using the operation description
            // held in note.
            if (string.IsNullOrEmpty(from))
            {
                data5 = (note + " " + data5).Trim();
                name = (note + " " + name).Trim();
            }

            return new TransactionBase("", DateParse(date), DateParse(datet), DecimalParse(amount), DecimalParse(balance), note, name, from, data5, account);
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_DATAKSIEGOWANIA_DATAOPERACJI()
        {
            string line = "";
            do
            {
                line = GetNextLine(false);
                if (line == null)
                    return null;

                if (line.Contains(";#Saldo końcowe;"))
                    return null;

                if (line.StartsWith(";;;;;;"))
                    line = "";
            } while (string.IsNullOrEmpty(line));//pomijamy rekordy bez daty księgowania

            string[] r = GetLineDataFromCSV(line, Separator[0], "\"");
            var fields = 7;

            // gdyby brakowalo pola na koncu (to pole blokowane bylo ";")
            if (r.Length == 9)
            {
                fields = 7;
            }
            else if (r.Length == 8)
            {
                fields = 7;
            }

            // In this layout column 0 is the booking date and column 1 the operation date, as the
            // header shows.
            string date = r[0];
            string datet = r[1];
            string balance = r[fields];
            string amount = r[fields - 1];
            string from = Regex.Replace(r[4].Trim(), "[ ]{2,}", " ");
            string account = "";
            string data5 = Regex.Replace(r[3].Trim(), "[ ]{2,}", " ");
            StringBuilder stringBuilder = new StringBuilder();

            // This is the same account and description scan over columns 5 and 4 as in the first
            // layout.
            for (int i = fields - 2; i > 3; i--)
            {
                if (Regex.Match(r[i], "^('|)[A-Z]{0,2}[A-Z0-9]+'$").Success)
                    account = r[i].Trim('\'');
                else
                {
                    string rR = r[i].Trim('\'').Trim('"').Trim();
                    if (!string.IsNullOrEmpty(rR))
                        stringBuilder.AppendLine(rR);
                }
            }

            if (!string.IsNullOrEmpty(account)) stringBuilder.AppendLine(account);
            if (!string.IsNullOrEmpty(data5)) stringBuilder.AppendLine(data5);

            string name = stringBuilder.ToString().Trim();
            name = Regex.Replace(name, "[ ]{2,}", " ");
            name = name.Trim();

            if (string.IsNullOrEmpty(from))
            {
                data5 = (r[2] + " " + data5).Trim();
                name = (r[2] + " " + name).Trim();
            }

            // The dates are passed as (column 1, column 0), so the operation date lands in the
            // same constructor slot as in the other two layouts, where column 0 holds it.
            return new TransactionBase("", DateParse(datet), DateParse(date), DecimalParse(amount), DecimalParse(balance), r[2], name, from, data5, account);
        }
    }
}
