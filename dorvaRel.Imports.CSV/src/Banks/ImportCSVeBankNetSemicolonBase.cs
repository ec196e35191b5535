/*
 * Parses eBankNet history rows into transactions. The files are semicolon-separated, in UTF-8, use
 * a comma as the decimal mark and are read oldest first. The steps match the comma eBankNet
 * parser: the amount is the third-from-last cell and the balance is the last cell. Column 2 equal
 * to "W" makes the amount negative unless it already is. The description is built from columns
 * 9–12, column 4 and columns 13–16. The Prepare overloads only delegate, so this class skips no
 * header line.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa do importu z plików CSV z eBankNet
    /// </summary>
    public class ImportCSVeBankNetSemicolonBase : ImportCSVBankBSBase
    {
        public ImportCSVeBankNetSemicolonBase() : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        #region implemented abstract members of TCSVImporter
        public override string ImporterName { get { return "BS eBankNet Base"; } }
        public override String TemplateDescription { get { return "Historia operacji (eBankNet)"; } }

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

            var subString = GetLineDataFromCSV(line, Separator[0], "\"");

            var ksiegowania = subString[0];
            var operacji = subString[1];
            var ma_wn = subString[2];
            var opisoperacji = subString[4];
            // For a 20-cell row, the amount is index 17 and the balance below is index 19. Rows
            // need at least 17 cells for the loops that follow.
            var kwota = subString[subString.Length - 3];

            // A "W" row with amount "12,00" becomes "-12,00", while "-12,00" stays unchanged.
            if (ma_wn == "W" && !kwota.StartsWith("-"))
                kwota = "-" + kwota;

            var balance = subString[subString.Length - 1];


            StringBuilder description = new StringBuilder();

            // Non-empty columns 9–12 are joined with trailing spaces to form the first description
            // line.
            for (int i = 9; i < 13; i++)
                if (!String.IsNullOrEmpty(subString[i]))
                    description.Append(subString[i] + " ");

            if (!String.IsNullOrEmpty(opisoperacji))
                description.Append(Environment.NewLine + opisoperacji);

            // Columns 13–16 are joined with no separator and added as the last description line.
            var partner_name = "";
            for (int i = 13; i < 17; i++)
                if (!String.IsNullOrEmpty(subString[i]))
                    partner_name += subString[i];

            if (!String.IsNullOrEmpty(partner_name))
                description.Append(Environment.NewLine + partner_name);

            var descriptionValue = description.ToString().Trim();

            // Runs of two or more spaces shrink to one, so "A  B" becomes "A B".
            descriptionValue = Regex.Replace(descriptionValue, "[ ]{2,}", " ");

            // The booking date comes before the operation date, and the contractor-name position
            // is left empty.
            return new TransactionBase("", DateParse(ksiegowania), DateParse(operacji), DecimalParse(kwota), DecimalParse(balance),
                "", descriptionValue, "", partner_name, opisoperacji);
        }

        #endregion
    }
}
