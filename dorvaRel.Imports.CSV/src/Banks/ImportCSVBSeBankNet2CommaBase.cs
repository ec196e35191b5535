/*
 * Parses eBankNet WN/MA history rows into transactions. The files are comma-separated, in
 * ISO-8859-2 and oldest first. Both Prepare overloads only delegate to the base class, so no
 * header is skipped here. Column 2 holding "M" marks a credit; any other value is treated as a
 * debit and gets a minus sign on its amount. The counterparty name comes from columns 5–8 for
 * credits and 9–11 for debits. The account comes from column 3 or 4, and the title is the joined
 * columns 13–16.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV z eBankNet z przecinkami jako oddzielnikiem
    /// </summary>
    public class ImportCSVBSeBankNet2CommaBase : ImportCSVBankBSBase
    {
        public ImportCSVBSeBankNet2CommaBase() : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = false;
        }

        #region implemented abstract members of TCSVImporter
        public override string ImporterName { get { return "BS eBankNet2 Base"; } }
        public override String TemplateDescription { get { return "Historia operacji WN/MA (eBankNet)"; } }

        public override void Prepare(String content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            // Niektóre banki wygenerowały pliki z wpisami,
            // gdzie występują pola w cudzysłowach, które porozdzielane są cudzysłowem pomiędzy przecinkami i nie ma przecinka jako rozdzielnika.
            // Należy temu zapobiec.

            if (line.StartsWith("\"") && line.Contains("\"\",\"\"") && line[11] == Separator[0])
            {
                line = line.TrimEnd(new char[] { '\"' }).TrimStart(new char[] { '\"' });
                line = line.Replace(",\"\"", ",\"").Replace("\"\",", "\",");
            }

            var subString = GetLineDataFromCSV(line, Separator[0], "\"");

            var ksiegowania = subString[0];
            var operacji = subString[1];
            var ma_wn = subString[2];
            var partner_nr = ma_wn == "M" ? subString[3] : subString[4];
            // The index always simplifies to 17 (Length − 3 + 20 − Length), whatever the row
            // length. A row therefore needs at least 18 cells.
            var kwota = subString[subString.Length - 3 + (20 - subString.Length)];

            // The sign is added without checking, so a debit amount that is already negative would
            // get a second minus.
            if (ma_wn != "M")
                kwota = "-" + kwota;
            var balance = "0,00"; // nie ma salda
            // A balance is read only when the row has exactly 20 cells, and then from index 19.
            // Otherwise it stays "0,00".
            if (subString.Length == 20)
                balance = subString[subString.Length - 1 + (20 - subString.Length)].Trim();

            if (balance == "")
                balance = "0,00";

            StringBuilder description = new StringBuilder();
            String buffer = "";

            // Non-empty cells of the chosen group are added with a trailing space. The first cell
            // of the group (5 or 9), trimmed, is kept in buffer as the counterparty name.
            if (ma_wn == "M")
            {
                for (int i = 5; i < 9; i++)
                {
                    if (!String.IsNullOrEmpty(subString[i]))
                    {
                        if (i == 5)
                            buffer = subString[i].Trim();

                        description.Append(subString[i] + " ");
                    }
                }
            }
            else
            {
                for (int i = 9; i < 12; i++)
                {
                    if (!String.IsNullOrEmpty(subString[i]))
                    {
                        if (i == 9)
                            buffer = subString[i].Trim();

                        description.Append(subString[i] + " ");
                    }
                }
            }

            // The account and then the title each go on a new line when not empty.
            if (!String.IsNullOrEmpty(partner_nr))
                description.Append(Environment.NewLine + partner_nr);

            var operation_description = "";
            for (int i = 13; i < 17; i++)
                if (!String.IsNullOrEmpty(subString[i]))
                    operation_description += subString[i];

            operation_description = operation_description.Trim();

            if (!String.IsNullOrEmpty(operation_description))
                description.Append(Environment.NewLine + operation_description);

            var descriptionValue = description.ToString().Trim();

            // Runs of two or more spaces, such as those left by the trailing spaces above, shrink
            // to one.
            descriptionValue = Regex.Replace(descriptionValue, "[ ]{2,}", " ");

            // The booking date comes before the operation date. buffer, the title and partner_nr
            // fill the last three positions.
            return new TransactionBase("", DateParse(ksiegowania), DateParse(operacji), DecimalParse(kwota), DecimalParse(balance),
                "", descriptionValue, buffer, operation_description, partner_nr);
        }

        #endregion
    }
}
