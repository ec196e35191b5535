/*
 * Reads five-column Nadsański Bank Spółdzielczy CSV exports: date, title, counterparty account,
 * counterparty name and amount. The files are comma-separated, in UTF-8 and newest first. Both
 * public Prepare overloads open the source through the base class and then call the private
 * Prepare, which reads one line and checks it against the two accepted headers. That line must
 * therefore be the header. Each later row becomes one transaction, with the same date used as both
 * dates and a balance of zero.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV. CSV napisany na bazie wzorca projektowego Metoda szablonowa.
    /// </summary>
    public class ImportCSVBSNadsanski : ImportCSVBankBSBase
    {
		#region Fields
        /// <summary>
        /// Consts for probing.
        /// </summary>
        const string HEADER_COL_5 = "\"Data\",\"Tytułem\",\"Rachunek kontrahenta\",\"Nazwa kontrahenta\",\"Kwota\"";
		/// <summary>
		/// Differs from HEADER_COL_5 only in that it ends without the closing quote after Kwota.
		/// </summary>
		const string HEADER_COL_5_WALUTA = "\"Data\",\"Tytułem\",\"Rachunek kontrahenta\",\"Nazwa kontrahenta\",\"Kwota";
        #endregion

        #region Constructor
        public ImportCSVBSNadsanski() : base()
        {
			Separator = ",";
			DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }
        #endregion

		#region Members
        public override string ImporterName { get { return "Nadsański Bank Spółdzielczy"; } }

        public override void Prepare(String content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            Prepare();

		}
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            Prepare();
        }

        /// <summary>
        /// Reads exactly one line, the header, and hands it to ValidateHeaders together with both
        /// accepted forms.
        /// </summary>
        private void Prepare()
        {
            var line3 = _sr.ReadLine();
            ValidateHeaders(new string[] {
                HEADER_COL_5,
				HEADER_COL_5_WALUTA
            }, line3);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine(false);

            if (line == null)
            {
                return null;
            }

            // The null check above must come first, because Trim on a null line would throw. This
            // check also stops at a final line that holds only whitespace.
            if (string.IsNullOrEmpty(line.Trim())) // dla przypadku pustej ostatniej linii
            {
                return null;
            }

            var dataWyciag = GetLineDataFromCSV(line, Separator[0], "\"");
            var dataOperacji0 = DateParse(dataWyciag[0]);

            var kwota = DecimalParse(dataWyciag[4]);

            // W tym pliku saldo nie jest podawane.
            var clientBalance = 0.0M;

            var contractor0Name = dataWyciag[3].Trim();
            var description = dataWyciag[1].Trim();
            // The account cell is trimmed and passed through FormatExt.RemoveSpaces before it is
            // used.
            var contractor0Account = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(dataWyciag[2].Trim());

            StringBuilder operDescription = new StringBuilder();
            // The name, account and title each go on their own line when not empty. The Trim below
            // then drops the leading line break.
            if (!string.IsNullOrEmpty(contractor0Name))
                operDescription.Append(Environment.NewLine + contractor0Name);

            if (!string.IsNullOrEmpty(contractor0Account))
                operDescription.Append(Environment.NewLine + contractor0Account);
            if (!string.IsNullOrEmpty(description))
                operDescription.Append(Environment.NewLine + description);

            var trimmedDescription = operDescription.ToString().Trim();

            // Runs of two or more spaces shrink to one, so "ABC   XYZ" becomes "ABC XYZ".
            trimmedDescription = Regex.Replace(trimmedDescription, "[ ]{2,}", " ");
            var operationDescription = trimmedDescription;

            // The operation type is left empty, because this format has no column for it.
            return new TransactionBase("", dataOperacji0, dataOperacji0, kwota, clientBalance,
                "", operationDescription, contractor0Name, description, contractor0Account);
        }
        #endregion
    }
}
