/*
 * Parses comma-separated Wn/Ma history rows that have no balance column into TransactionBase
 * objects, one line per call. A row wrapped in an extra pair of quotes is unwrapped before
 * splitting. The flag in column 2 decides which account column and which block of text columns
 * describe the counterparty, and it negates debits. The subclasses change only the encoding, the
 * separator or the name.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import kont bankowych Banku Spółdzielczego
    /// </summary>
    public class ImportCSVBSeBankNet2BezSaldaBase : ImportCSVBankBSBase
    {
        public ImportCSVBSeBankNet2BezSaldaBase()
            : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "BS eBankNet2 Bez Salda Base";

        public override string TemplateDescription => "Historia operacji WN/MA bez salda (eBankNet)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = this.GetNextLine(false);
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }
            // A line whose first two fields are empty also returns null. This check uses literal
            // commas, not Separator.
            if (line.StartsWith(",,"))
            {
                return null;
            }

            // Detects a record wrapped in quotes with its inner quotes doubled. Index 11 is the
            // separator when the line is a quote followed by a yyyy-MM-dd date: quote at 0, date
            // at 1–10, separator at 11. The outer quotes are trimmed and the doubled quotes next
            // to commas are reduced to single ones.
            if ((line.StartsWith("\"") && line.Contains("\"\",\"\"") && (line[11] == Separator[0])))
            {
                line = line.TrimEnd('"');
                line = line.TrimStart('"');

                line = line.Replace(",\"\"", ",\"").Replace("\"\",", "\",");
            }

            var lineData = GetLineDataFromCSV(line, Separator[0], "\"");

            var dataOp = lineData[0];
            var dataKs = lineData[1];
            // Only "M" counts as a credit. Credits take the account from column 3; every other row
            // takes it from column 4 and gets a minus sign.
            var mozeMa = (lineData[2] == "M" ? true : false);
            var nrKontaW = mozeMa ? lineData[3] : lineData[4];

            // The amount is the second-to-last field, so its position follows the row length: with
            // 18 fields it is at index 16.
            var kwota = lineData[lineData.Length - 1 - 1];
            if (!mozeMa)
            {
                // The sign is prefixed to the text before DecimalParse, so "100,00" becomes
                // "-100,00".
                kwota = "-" + kwota;
            }

            // The fee is fixed at "0,00", which is zero under the comma decimal separator.
            var oplaty = "0,00";

            var opis = new StringBuilder();
            var kontra = "";
            if (mozeMa)
            {
                // Credits read text columns 5–8 and debits read columns 9–11. When the first
                // column of the block is non-empty, it is also kept as kontra. Empty columns are
                // skipped, and each kept column is followed by a space.
                for (int i = 5; i < 9; i++)
                {
                    if (!String.IsNullOrEmpty(lineData[i]))
                    {
                        if (i == 5)
                        {
                            kontra = lineData[i];
                        }

                        opis.Append(lineData[i] + " ");
                    }
                }
            }
            else
            {
                for (int i = 9; i < 12; i++)
                {
                    if (!String.IsNullOrEmpty(lineData[i]))
                    {
                        if (i == 9)
                        {
                            kontra = lineData[i];
                        }

                        opis.Append(lineData[i] + " ");
                    }
                }
            }

            if (!String.IsNullOrEmpty(nrKontaW))
            {
                opis.Append(Environment.NewLine + nrKontaW);
            }
            var nrKonK = "";
            // Columns 13–16 are concatenated without a separator into one account string, so each
            // row needs at least 17 fields.
            for (int i = 13; i < 17; i++)
            {
                if (!String.IsNullOrEmpty(lineData[i]))
                {
                    nrKonK += lineData[i];
                }
            }
            if (!String.IsNullOrEmpty(nrKonK))
            {
                opis.Append(Environment.NewLine + nrKonK);
            }

            var opiString = opis.ToString().Trim();
            opiString = Regex.Replace(opiString, @"[ ]{2,}", " ");

            // The operation and booking dates come from columns 0 and 1. The fee is always zero.
            return new TransactionBase("", DateParse(dataOp), DateParse(dataKs), DecimalParse(kwota), DecimalParse(oplaty), "", opiString,
                kontra, nrKonK, nrKontaW);
        }
    }

    public class ImportCSVBSPBSwWyszkowie : ImportCSVBSeBankNet2BezSaldaBase
    {
        public ImportCSVBSPBSwWyszkowie()
            : base()
        {
            // Semicolon separator and UTF-8 encoding; both the split and the wrap test use
            // Separator[0].
            Encoding = System.Text.Encoding.UTF8;
            Separator = ";";
        }

        public override string ImporterName => "PBS w Wyszkowie";
    }

    public class ImportCSVBSSwierklaniec : ImportCSVBSeBankNet2BezSaldaBase
    {
        public ImportCSVBSSwierklaniec()
            : base()
        {
            // Changes only the encoding, to UTF-8, and keeps the base comma separator.
            Encoding = System.Text.Encoding.UTF8;
        }

        public override string ImporterName => "BS w Świerklańcu";
    }

    public class ImportCSVBSSlomniki : ImportCSVBSeBankNet2BezSaldaBase
    {
        public ImportCSVBSSlomniki()
            : base()
        {
            Encoding = System.Text.Encoding.UTF8;
        }

        public override string ImporterName => "BS w Słomnikach";
    }

    public class ImportCSVNadwislanskiBankSpoldzielczy : ImportCSVBSeBankNet2BezSaldaBase
    {
        public override string ImporterName => "Nadwiślański Bank Społdzielczy";

        public ImportCSVNadwislanskiBankSpoldzielczy()
            : base()
        {
        }
    }
}
