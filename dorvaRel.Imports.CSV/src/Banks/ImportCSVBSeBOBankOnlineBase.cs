/*
 * Reads eBO eBank Online CSV exports, which are comma-separated, in UTF-8 and newest first. They
 * come in two twelve-column layouts that hold the same data in a different column order. Each
 * Prepare overload opens the source through the base class, reads the first line, validates it
 * against both headers and keeps it in _header. GetNextTransactionImplementation then compares
 * _header with HEADER_12_COL to choose the row parser, so Prepare must run first. Both parsers
 * build the same kind of transaction. A credit takes the counterparty account from the sender
 * column, and a debit takes it from the receiver column.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV z eBO eBank Online.
    /// </summary>
    public class ImportCSVBSeBOBankOnlineBase : ImportCSVBankBSBase
    {
		#region Fields
        /// <summary>
        /// First layout: amount in column 4, balance in column 5, booking date in column 6, and the
        /// counterparty name and description in columns 2 and 3.
        /// </summary>
        const string HEADER_12_COL = "LP,\"Data operacji\",Nadawca/Odbiorca,Opis,Kwota,\"Saldo po operacji\",\"Data księgowania\",Nadawca,\"Rachunek nadawcy\",Odbiorca,\"Rachunek odbiorcy\",\"Rodzaj operacji\"";
        /// <summary>
        /// Second layout: booking date in column 2, name in column 3, description in column 4,
        /// balance in column 5 and amount in column 6. Columns 7–11 sit where they do in the first
        /// layout.
        /// </summary>
        const string HEADER_12_COL_2 = "Lp,\"Data operacji\",\"Data księgowania\",Nadawca/Odbiorca,Opis,\"Saldo po operacji\",Kwota,Nadawca,\"Rachunek nadawcy\",Odbiorca,\"Rachunek odbiorcy\",\"Rodzaj operacji\"";

        /// <summary>
        /// Stays empty until a Prepare overload stores the header line it read.
        /// </summary>
        string _header = "";
		#endregion


		public ImportCSVBSeBOBankOnlineBase() : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

		#region Members
        public override string ImporterName { get { return "BS eBO Bank Online Base"; } }
        public override String TemplateDescription { get { return "Historia operacji (eBO eBank Online)"; } }

        public override void Prepare(String content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            var header = _sr.ReadLine();

            base.ValidateHeaders(new string[] {
                HEADER_12_COL, HEADER_12_COL_2
            }, header);

            // Stored only after validation, so the dispatch below sees the exact header text that
            // was checked.
            _header = header;

		}

		public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var header = _sr.ReadLine();

            base.ValidateHeaders(new string[] {
                HEADER_12_COL, HEADER_12_COL_2
            }, header);

            _header = header;
        }


		public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Uses an exact string comparison. Any other value, including an empty _header, goes
            // to the second-layout parser.
            if (_header == HEADER_12_COL)
            {
                return GetNextTransactionImplementation_HEADER_12_COL();
            }
            else
            {
                return GetNextTransactionImplementation_HEADER_12_COL_2();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_12_COL()
        {
            var line = GetNextLine(false);

            if (string.IsNullOrEmpty(line))
            {
                return null;
            }

            var dataCells = GetLineDataFromCSV(line, Separator[0], "\"");
            var lp = dataCells[0];
            // Only the first ten characters (yyyy-MM-dd) of each date cell are parsed, so any time
            // part is ignored.
            var dataOperacji0 = DateParse(dataCells[1].Substring(0, 10));
            var dataKsiegowania0 = DateParse(dataCells[6].Substring(0, 10));
            // The last three characters of the amount cell are cut off before parsing, so "-12,50
            // ABC" becomes "-12,50" after Trim. A cell shorter than three characters makes
            // Substring throw.
            var kwota = DecimalParse(dataCells[4].Substring(0, dataCells[4].Length - 3).Trim());
            var clientBalance = DecimalParse(dataCells[5].Substring(0, dataCells[5].Length - 3).Trim());
            // Literal backslash-n sequences become real line breaks. The double form is replaced
            // first, so "\n\n" turns into one line break rather than two.
            var contrName0 = dataCells[2].Replace("\\n\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);

            // All spaces are removed from the sender account (column 8) and the receiver account
            // (column 10).
            var accountMa0 = dataCells[8].Replace(" ", "").Trim();
            var accountWn0 = dataCells[10].Replace(" ", "").Trim();

            var contr0 = dataCells[3].Replace("\\n\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
            var operType0 = dataCells[11];

            var contractorName0Value = contrName0;
            // A zero or positive amount takes the sender account from column 8. A negative amount
            // takes the receiver account from column 10.
            var contractor0Account = kwota >= 0.00M ? accountMa0 : accountWn0;
            var operVal = contr0;

            var descriptionValue = "";
            // The name, account and description each go on their own line when not empty. The Trim
            // below removes the leading line break.
            if (!string.IsNullOrEmpty(contractorName0Value))
                descriptionValue += Environment.NewLine + contractorName0Value;

            if (!string.IsNullOrEmpty(contractor0Account))
                descriptionValue += Environment.NewLine + contractor0Account;

            if (!string.IsNullOrEmpty(operVal))
                descriptionValue += Environment.NewLine + operVal;

            descriptionValue = descriptionValue.Trim();

            // Column 11 is passed as the operation type. The operation date is passed before the
            // booking date.
            return new TransactionBase("", dataOperacji0, dataKsiegowania0, kwota, clientBalance,
                operType0, descriptionValue, contractorName0Value, operVal, contractor0Account);
        }

        /// <summary>
        /// Same steps as the first-layout parser. Only the date, name, description, balance and
        /// amount columns move.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_12_COL_2()
        {
            var line = GetNextLine(false);

            if (string.IsNullOrEmpty(line))
            {
                return null;
            }

            var dataCells = GetLineDataFromCSV(line, Separator[0], "\"");
            var lp = dataCells[0];
            var dataOperacji0 = DateParse(dataCells[1].Substring(0, 10));
            var dataKsiegowania0 = DateParse(dataCells[2].Substring(0, 10));
            // Here the amount is column 6 and the balance is column 5, each with the last three
            // characters cut off.
            var kwota = DecimalParse(dataCells[6].Substring(0, dataCells[6].Length - 3).Trim());
            var clientBalance = DecimalParse(dataCells[5].Substring(0, dataCells[5].Length - 3).Trim());
            var contrName0 = dataCells[3].Replace("\\n\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);

            var accountMa0 = dataCells[8].Replace(" ", "").Trim();
            var accountWn0 = dataCells[10].Replace(" ", "").Trim();

            var contr0 = dataCells[4].Replace("\\n\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
            var operType0 = dataCells[11];

            var contractorName0Value = contrName0;
            var contractor0Account = kwota >= 0.00M ? accountMa0 : accountWn0;
            var operVal = contr0;

            var descriptionValue = "";
            if (!string.IsNullOrEmpty(contractorName0Value))
                descriptionValue += Environment.NewLine + contractorName0Value;

            if (!string.IsNullOrEmpty(contractor0Account))
                descriptionValue += Environment.NewLine + contractor0Account;

            if (!string.IsNullOrEmpty(operVal))
                descriptionValue += Environment.NewLine + operVal;

            descriptionValue = descriptionValue.Trim();

            return new TransactionBase("", dataOperacji0, dataKsiegowania0, kwota, clientBalance,
                operType0, descriptionValue, contractorName0Value, operVal, contractor0Account);
        }
		#endregion
	}
}
