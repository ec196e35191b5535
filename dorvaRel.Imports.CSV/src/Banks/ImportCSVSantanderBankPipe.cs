/*
 * Parses pipe-separated rows with dd-MM-yyyy dates into TransactionBase objects. Each Prepare
 * overload runs the base preparation and then reads and discards one header line, so the first
 * call to GetNextTransactionImplementation starts at data. Each row is split after its outer
 * quotes are trimmed. The amount, cost and account candidates are located by offsets from the end
 * that cancel out to fixed positions.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVSantanderBankPipe : ImportCSVBankBase
    {
        public ImportCSVSantanderBankPipe()
            : base()
        {
            Separator = "|";
            DecimalSeparator = ",";
            DateTimeFormat = "dd-MM-yyyy";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Erste Bank - kreska";

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="content"></param>
        /// <param name="enc"></param>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // pierwsza linia zawiera nagłówek
            var line = this._sr.ReadLine();
        }

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="fileName"></param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // pierwsza linia zawiera nagłówek
            var line = this._sr.ReadLine();
        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            // Rozdzielenie poszczególnych danych z linii pliku CSV
            var lineData = GetLineDataFromCSV(line.Trim('"'), this.Separator[0], "\"");

            // Counts the fields beyond nine. The offsets below subtract this count again, so the
            // cost lands at Length-(3+Length-9) = 6 and the amount at 5 for any row length. For
            // example, with 11 fields colPlus is 2 and the cost index is 11-5 = 6.
            var colPlus = lineData.Length - 9;

            // koszt operacji
            var koszt = 0.0M;
            var kosztStr = lineData[lineData.Length - (3 + colPlus)];
            // An empty cost column leaves the cost at zero instead of parsing an empty string.
            if (kosztStr.Length > 0)
            {
                koszt = DecimalParse(kosztStr);
            }

            // kwota operacji
            var kwota = lineData[lineData.Length - (4 + colPlus)];
            // Column 3 is passed as its own argument and is also a candidate in the account loop
            // below.
            var opis = lineData[3].Trim();
            var nrKonta = "";
            var tytul = lineData[2].Trim();

            // nr listy - wyodrebnij numer konta, pozostałe pola dołącz do opisu
            int colCount = lineData.Length - (4 + colPlus) - 1;
            var nrListet = new StringBuilder();
            // colCount is always 4, so the loop walks column 4 and then column 3. A column counts
            // as the account when GetPartnerAccountNoVirtual(false) returns its space-free form or
            // IsIBANAccountNumber accepts it; column 4 also counts when it is 12 or more digits. A
            // later match overwrites an earlier one, and every other column goes into the
            // description, each followed by a newline.
            for (int i = colCount; i > 2; i--)
            {
                var colValue = lineData[i].RemoveSpaces();
                if (lineData[i].GetPartnerAccountNoVirtual(false) == colValue)
                {
                    nrKonta = colValue;
                }
                else if (colValue.IsIBANAccountNumber())
                {
                    nrKonta = colValue;
                }
                else if ((i == colCount) && Regex.IsMatch(colValue, @"^[\d]{12,}$"))
                {
                    nrKonta = colValue;
                }
                else
                {
                    nrListet.Append(lineData[i] + Environment.NewLine);
                }
            }

            var nrListy = nrListet.ToString();
            // Description order is the non-account columns, then the account, then the title from
            // column 2.
            if (!String.IsNullOrEmpty(nrKonta))
            {
                nrListy = nrListy + nrKonta.Trim() + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(tytul))
            {
                nrListy = nrListy + tytul;
            }
            // Collapses runs of spaces into one; newlines are kept.
            nrListy = Regex.Replace(nrListy, @"[ ]{2,}", " ");

            var dataOp = lineData[1];
            var dataWa = lineData[0];
            // Column 1 is passed as the operation date and column 0 as the value date.
            return new TransactionBase(string.Empty, DateParse(dataOp), DateParse(dataWa), DecimalParse(kwota), koszt, string.Empty, nrListy, opis, tytul, nrKonta);
        }
    }
}
