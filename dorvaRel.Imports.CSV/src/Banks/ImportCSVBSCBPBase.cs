/*
 * Parses semicolon-separated rows with dot decimals and dd.MM.yyyy dates into TransactionBase
 * objects, consuming one line per call. The Prepare overrides only delegate to the base.
 */
using System;
using System.Linq;
using System.Text;
using ITransaction;
using System.Text.RegularExpressions;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import kont bankowych Banku Spółdzielczego
    /// </summary>
    public class ImportCSVBSCBPBase : ImportCSVBankBSBase
    {
        public ImportCSVBSCBPBase()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ".";
            DateTimeFormat = "dd.MM.yyyy";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "BS CBP Base";

        public override string TemplateDescription => "Historia operacji (CBP)";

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
            // A null or empty line returns null. A whitespace-only line is not caught here and
            // goes on to be split.
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            var lineData = GetLineDataFromCSV(line, Separator[0], "\"");

            var nrOper = lineData[0];
            var dataOp = lineData[2];
            // Column 8 equal to "C" marks a credit; any other value is treated as a debit.
            var kreDeb = lineData[8] == "C";
            var kwota = lineData[5];
            if (!kreDeb)
            {
                // The minus sign is added to the text before parsing, so "25.00" becomes "-25.00"
                // and parses to -25.00 with the dot separator.
                kwota = "-" + kwota;
            }
            var prowiz = "0.00";
            var tytul = lineData[7];
            // The account comes from column 11 for credits and from column 9 for debits.
            var nrkont = (kreDeb ? lineData[11] : lineData[9]).RemoveSpaces().RemoveQuotes();
            var kontrahent = lineData[4];

            var opis = new StringBuilder();
            if (!String.IsNullOrEmpty(tytul))
            {
                opis.Append(Environment.NewLine + tytul);
            }
            if (!String.IsNullOrEmpty(nrkont))
            {
                opis.Append(Environment.NewLine + nrkont);
            }
            if (!String.IsNullOrEmpty(kontrahent))
            {
                opis.Append(Environment.NewLine + kontrahent);
            }

            var opiString = opis.ToString().Trim();
            opiString = Regex.Replace(opiString, @"[ ]{2,}", " ");

            // Column 2 supplies both dates, and the fee text "0.00" parses to zero.
            return new TransactionBase(nrOper, DateParse(dataOp), DateParse(dataOp), DecimalParse(kwota), DecimalParse(prowiz), "", opiString, tytul, kontrahent, nrkont);
        }
    }
}
