/*
 * Parses eBankNet history rows that have no balance column. The files are comma-separated, in
 * ISO-8859-2 and newest first, and the Prepare overloads only delegate to the base class. The
 * amount is the second-from-last cell, and every transaction gets a balance of "0,00". Column 2
 * equal to "W" marks a debit. The description is built from columns 9–12, column 4 and columns
 * 13–16, in that order.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV z eBankNet.
    /// </summary>
    public class ImportCSVeBankNetCommaBezSaldaBase : ImportCSVBankBSBase
    {
        public ImportCSVeBankNetCommaBezSaldaBase() : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        #region implemented abstract members of TCSVImporter
        public override string ImporterName { get { return "BS eBankNet Base"; } }
        public override String TemplateDescription { get { return "Historia operacji bez salda (eBankNet)"; } }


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
            // Second-from-last cell, so a 19-cell row reads its amount from index 17.
            var kwota = subString[subString.Length - 1 - 1];

            // A debit marked "W" gets a minus only when the amount is not already negative. Other
            // markers keep the sign from the file.
            if (ma_wn == "W" && !kwota.StartsWith("-"))
                kwota = "-" + kwota;

            // A constant "0,00" is parsed as the balance for every row.
            const string balance = "0,00"; // nie ma salda
            StringBuilder description = new StringBuilder();			
			// Non-empty columns 9–12 are added with trailing spaces. The Regex below shrinks the
			// runs of spaces this can leave.
			for (int i = 9; i < 13; i++)
				if (!String.IsNullOrEmpty(subString[i]))
					description.Append(subString[i] + " ");

			if (!String.IsNullOrEmpty(opisoperacji))
                description.Append(Environment.NewLine + opisoperacji);
			
			// Columns 13–16 are joined with no separator into one value.
			var partner_name = "";
			for (int i = 13; i < 17; i++)
				if (!String.IsNullOrEmpty(subString[i]))
					partner_name += subString[i];

			if (!String.IsNullOrEmpty(partner_name))
				description.Append(Environment.NewLine + partner_name);

			var descriptionValue = description.ToString().Trim();

			descriptionValue = Regex.Replace(descriptionValue, "[ ]{2,}", " ");

            // The booking date comes before the operation date. The contractor-name position is
            // empty, and partner_name and opisoperacji fill the last two positions.
            return new TransactionBase("", DateParse(ksiegowania), DateParse(operacji), DecimalParse(kwota), DecimalParse(balance),
                "", descriptionValue, "", partner_name, opisoperacji);
        }

        #endregion
    }
}
