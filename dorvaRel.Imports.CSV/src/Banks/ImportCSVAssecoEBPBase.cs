/*
 * Turns semicolon-separated bank history rows into TransactionBase objects and supports two column
 * layouts that differ by one column before the amount. Prepare runs base.Prepare and then
 * PrepareCheck, which inspects the first line and records in _amountIndex whether the credit/debit
 * flag sits at index 7 or 6. GetNextTransactionImplementation reads that field on every call to
 * pick the 17-column or the 16-column parser, so Prepare must run before any row is read. The
 * derived classes change only the separator, decimal separator, encoding, row order flag and name,
 * and inherit both the detection and the parsers.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVAssecoEBPBase : ImportCSVBankBSBase
    {
        /// <summary>
        /// Number of fields PrepareCheck found in the first line.
        /// </summary>
        protected int _colLength;
        /// <summary>
        /// Index of the amount column: 6 selects the 17-column parser and 5 the 16-column one. It
        /// stays 6 when PrepareCheck finds no flag.
        /// </summary>
        protected int _amountIndex = 6;

        /// <summary>
        /// Base settings. Each derived constructor calls this first and then overwrites some of
        /// them, so the derived values win.
        /// </summary>
        public ImportCSVAssecoEBPBase()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Asseco EBP";

        public override string TemplateDescription => "Historia operacji (Asseco EBP)";

        /// <summary>
        /// PrepareCheck follows base.Prepare because it reads from the content that base.Prepare
        /// has just loaded.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        /// <summary>
        /// Same order as the content overload: base preparation first, then layout detection.
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        /// <summary>
        /// Splits the first line with a plain Split on the first separator character, ignoring
        /// quotes, and needs at least eight fields. Index 7 is tested first, so a line with C or D
        /// at both 6 and 7 picks the 17-column layout. For example,
        /// "1;2021-03-01;2021-03-02;x;y;150,00;D;..." has D at index 6 and none at 7, which gives
        /// _amountIndex 5. If neither index holds a flag, the current value is kept.
        /// </summary>
        private void PrepareCheck()
        {
            var peek = base.PeekNextLine(false);
            var cols = peek.Split(this.Separator[0]);
            this._colLength = cols.Length;

            // detect number of columns
            if ((cols[7] == "C") || (cols[7] == "D"))
            {
                _amountIndex = 6;
            } else
                if ((cols[6] == "C") || (cols[6] == "D"))
            {
                _amountIndex = 5;
            }
        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Only 5, set when the flag was found at index 6, selects the 16-column parser. Any
            // other value uses the 17-column layout.
            if (_amountIndex == 5)
            {
                return GetNextTransactionImplementationCOL16();
            } else
            {
                return GetNextTransactionImplementationCOL17();
            }
        }

        /// <summary>
        /// 17-column layout: [1] operation date, [2] value date kept as text, [4] and [5] extra
        /// text, [6] amount, [7] C/D flag, [9]–[12] title, and [13] onward the counterparty name.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationCOL17()
        {
            var line = this.GetNextLine(false);
            // A whitespace-only line returns null, just as the end of input does.
            if (line == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(line.Trim()))
            {
                return null;
            }

            // Splits with the double quote as the quote character, unlike the plain Split in
            // PrepareCheck.
            string[] lineData = GetLineDataFromCSV(line, Separator[0], "\"");

            var dataOp = lineData[1];
            var dataWa = lineData[2];
            var kwota = DecimalParse(lineData[6]);
            // Only "D" negates the amount; "C" or anything else keeps the parsed sign. For
            // example, "150,00" with D becomes -150.00 under the comma decimal separator.
            if (lineData[7] == "D")
            {
                kwota *= -1;
            }
            var koszt = 0.0M;

            var tytul = "";
            // Joins columns 9–12 with single spaces. Empty columns leave runs of spaces, and Trim
            // removes them only at the ends, so tytul is passed on with any inner runs.
            for (int i = 9; i < 13; i++)
            {
                tytul = tytul + " " + lineData[i];
            }
            tytul = tytul.Trim();

            var nazwaKon = "";
            // Takes every field from 13 to the end, so extra trailing columns also end up in the
            // name.
            for (int i = 13; i < lineData.Length; i++)
            {
                nazwaKon = nazwaKon + " " + lineData[i];
            }
            nazwaKon = nazwaKon.Trim();

            // Column 4 is passed through RemoveSpaces, RemoveApostrophe and RemoveQuotes before it
            // is used.
            var opis1 = lineData[4].RemoveSpaces().RemoveApostrophe().RemoveQuotes();
            var opis2 = lineData[5].RemoveSpaces().RemoveApostrophe().RemoveQuotes();

            // The description holds the title, the column 4 text and the name, each on its own
            // line in that order and only when non-empty. Trim then drops the leading newline.
            var opis = new StringBuilder();
            if (!String.IsNullOrEmpty(tytul))
            {
                opis.Append(Environment.NewLine + tytul);
            }
            if (!String.IsNullOrEmpty(opis1))
            {
                opis.Append(Environment.NewLine + opis1);
            }
            if (!String.IsNullOrEmpty(nazwaKon))
            {
                opis.Append(Environment.NewLine + nazwaKon);
            }

            var opiString = opis.ToString().Trim();
            // Collapses runs of two or more spaces into one; the newlines between parts stay.
            opiString = Regex.Replace(opiString, @"[ ]{2,}", " ");

            // The operation date goes into both date arguments, the value-date column is passed as
            // raw text, and the cost is always zero.
            return new TransactionBase("", DateParse(dataOp), DateParse(dataOp), kwota, koszt, dataWa, opiString, tytul, nazwaKon, opis1);
        }

        /// <summary>
        /// 16-column layout: the same as the 17-column one shifted left by one from the amount
        /// onward. The amount is [5], the flag [6], the title [8]–[11] and the name [12] onward,
        /// and only column 4 supplies extra text.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationCOL16()
        {
            var line = this.GetNextLine(false);
            if (line == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(line.Trim()))
            {
                return null;
            }

            string[] lineData = GetLineDataFromCSV(line, Separator[0], "\"");

            var dataOp = lineData[1];
            var dataWa = lineData[2];
            var kwota = DecimalParse(lineData[5]);
            if (lineData[6] == "D")
            {
                kwota *= -1;
            }
            var koszt = 0.0M;

            var tytul = "";
            for (int i = 8; i < 12; i++)
            {
                tytul = tytul + " " + lineData[i];
            }
            tytul = tytul.Trim();

            var nazwaKon = "";
            for (int i = 12; i < lineData.Length; i++)
            {
                nazwaKon = nazwaKon + " " + lineData[i];
            }
            nazwaKon = nazwaKon.Trim();

            var opis1 = lineData[4].RemoveSpaces().RemoveApostrophe().RemoveQuotes();

            var opis = new StringBuilder();
            if (!String.IsNullOrEmpty(tytul))
            {
                opis.Append(Environment.NewLine + tytul);
            }
            if (!String.IsNullOrEmpty(opis1))
            {
                opis.Append(Environment.NewLine + opis1);
            }
            if (!String.IsNullOrEmpty(nazwaKon))
            {
                opis.Append(Environment.NewLine + nazwaKon);
            }

            var opiString = opis.ToString().Trim();
            opiString = Regex.Replace(opiString, @"[ ]{2,}", " ");

            return new TransactionBase("", DateParse(dataOp), DateParse(dataOp), kwota, koszt, dataWa, opiString, tytul, nazwaKon, opis1);
        }
    }

    /// <summary>
    /// Sets the row order flag to true and uses windows-1250; the other values repeat the base
    /// settings.
    /// </summary>
    public class ImportCSVBSBaltycki : ImportCSVAssecoEBPBase
    {
        public ImportCSVBSBaltycki()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Bałtycki Bank Spółdzielczy";
    }

    public class ImportCSVBSJarocin : ImportCSVAssecoEBPBase
    {
        public ImportCSVBSJarocin()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "BS w Jarocinie";
    }

    public class ImportCSVBSSkierniewice : ImportCSVAssecoEBPBase
    {
        public ImportCSVBSSkierniewice()
            : base()
        {
            // Comma separator and dot decimals. PrepareCheck and the parsers both split on
            // Separator[0], so layout detection uses the comma too.
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "BS w Skierniewicach - przecinek";
    }

    public class ImportCSVBSDuszniki : ImportCSVAssecoEBPBase
    {
        public ImportCSVBSDuszniki()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "BS Duszniki - średnik";
    }

    public class ImportCSVZjednoczonyBS : ImportCSVAssecoEBPBase
    {
        public ImportCSVZjednoczonyBS()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Zjednoczony BS w Rumii - średnik";
    }
}
