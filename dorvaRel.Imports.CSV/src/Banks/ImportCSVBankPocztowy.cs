/*
 * Parses Bank Pocztowy system transaction-history CSVs into TransactionBase objects; the files are
 * comma separated with dot decimals and space-separated dates. Prepare only opens the source, so
 * no header is read or checked and the first line is parsed as data. Rows have a variable number
 * of fields: the balance is the last field, the counterparty account the second-to-last, and the
 * amount is found next to the currency code.
 */
using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text.RegularExpressions;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: BANK POCZTOWY
    /// </summary>
    public class ImportCSVBankPocztowy : ImportCSVBankBase
    {
        public ImportCSVBankPocztowy()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy MM dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Bank Pocztowy"; } }
        public override string TemplateDescription { get { return "Historia transakcji (systemowy)"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }
        /// <summary>
        /// Counts calls to GetNextTransactionImplementation, including the one that reaches the
        /// end.
        /// </summary>
        private int _LineNo = 0;
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();

            _LineNo++;

            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            //Usuwanie wielokrotnego | bo problem z CSV ","
            line = Regex.Replace(line, @"\|{2,}", "|");

            string[] lines = GetLineDataFromCSV(line, Separator[0], "\"");

            var docNo = "";
            var date = lines[0];
            var date2 = lines[1];
            var bankAccount = "";
            var desc2 = lines[4];
            var desc = lines[4];

            // In this field pipes become spaces and runs of spaces collapse to one below.
            var bankAccount2 = lines[lines.Length - 2];
            if (!string.IsNullOrEmpty(lines[5]))
            {
                desc = desc + lines[5] + Environment.NewLine;
            }
            // Appends columns 8 through the second-to-last, comma-separated, so the account field
            // also becomes part of the text.
            for (int i = 8; i <= (lines.Length - 2); i++)
            {
                if (!string.IsNullOrEmpty(lines[i]))
                {
                    desc = desc + (i == 8 ? "" : ",") + lines[i];
                }

            }
            var docNo2 = lines[3] ?? "";
            if (!string.IsNullOrEmpty(docNo2))
            {
                desc += docNo2;
            }
            // The remaining pipes become line breaks.
            desc = desc.Replace("|", Environment.NewLine).Trim();
            bankAccount2 = bankAccount2.Replace("|", " ");
            bankAccount2 = Regex.Replace(bankAccount2, @"[ ]{2,}", " ");
            bankAccount2 = bankAccount2.Trim();
            string amount = lines[6];

            // The first field of exactly three capital letters is taken as the currency, and the
            // field before it as the amount, overriding column 6. For example [..., "-120.00",
            // "PLN", ...] gives "-120.00".
            for (int i = 0; i < lines.Length; i++)
            {
                string item = lines[i];
                if (Regex.Match(item, @"^[A-Z]{3}$", RegexOptions.Singleline).Success)
                {
                    amount = lines[i - 1];
                    break;
                }
            }

            var balanceText = lines[lines.Length - 1];

            var amount2 = DecimalParse(amount);
            var balance = DecimalParse(balanceText);

            return new TransactionBase(
                    docNo, DateParse(date), DateParse(date2),
                    amount2, balance, bankAccount, desc, desc2, bankAccount2, docNo2
                );
        }
    }
}
