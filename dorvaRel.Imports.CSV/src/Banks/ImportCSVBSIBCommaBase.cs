/*
 * Reads Internet Banking operation-history CSV files and turns each data row into one transaction.
 * The files are comma-separated, use a comma as the decimal mark, are in windows-1250, and are
 * read oldest first. Both Prepare overloads open the source through the base class and then throw
 * away one line as the header, so GetNextTransactionImplementation must only run after one of
 * them. The sign of the amount in column 16 decides which group of cells becomes the counterparty
 * text and which column becomes the counterparty account.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV. CSV napisany na bazie wzorca projektowego Metoda szablonowa.
    /// </summary>
    public class ImportCSVBSIBCommaBase : ImportCSVBankBSBase
    {
        #region Constructor
        public ImportCSVBSIBCommaBase() : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }
        #endregion

        #region Members
        public override string ImporterName { get { return "BS IB Base"; } }
        public override String TemplateDescription { get { return "Historia operacji (Internet Banking)"; } }

        public override void Prepare(String content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine(); //pomiń nagłówek
		}
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine(); //pomiń nagłówek
		}

        /// <summary>
        /// Parser CSV do klasy dzielącej plik na transakcje.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine(false);

            if (string.IsNullOrEmpty(line))
            {
                return null;
            }

            // linia podsumowująca
            if (line.StartsWith(Separator))
            {
                return null;
            }

            var dataCells = GetLineDataFromCSV(line, Separator[0], "\"");
            var lp = dataCells[0];

            // Booking and operation dates both come from the first ten characters (yyyy-MM-dd) of
            // column 15, so any time part is dropped. Column 15 must be at least ten characters
            // long or Substring throws.
            var bookingDate = DateParse(dataCells[15].Substring(0, 10));
            var operationDate = DateParse(dataCells[15].Substring(0, 10));

            // Column 16 holds the signed amount and column 17 the balance after the operation.
            var kwota0 = DecimalParse(dataCells[16]);

            var clientBalance = DecimalParse(dataCells[17]);

            var kwota = kwota0;
            var balance = clientBalance;

			// A zero amount counts as a credit and gets the type "Uznanie".
			var isCredit = kwota >= 0.00M;

			// no i teraz to można pociąć (kolumny 1-4):
			var tytulem = "";

			// Columns 1–4 are joined with no separator between them to form the title.
			for (int i = 1; i < 5; i++)
			{
				tytulem += dataCells[i];
			}

			// kwestia wydzielenia rachunków

			// Ma
			var ma0 = dataCells[5].Replace("-", "");

			// Wn
			var wn0 = dataCells[10].Replace("-", "");

            // kwestia wydzielenia informacji o kontrahencie
            var contractorAccount = "";
            var contractorAccountTmp = "";
			var operDescription = "";

			// For a debit, columns 6–7 build contractorAccountTmp, and columns 6–9 all go into the
			// description. A line break is put before column 8 only when columns 6–7 were not
			// empty. The account is column 10 with its dashes removed.
			if (!isCredit)
			{
				for (int i = 6; i < 10; i++)
				{
					var c = dataCells[i];

					if (i < 8)
                        contractorAccountTmp += c;

					if ((i == 8) && !string.IsNullOrEmpty(contractorAccountTmp))
                            operDescription += Environment.NewLine;

					operDescription += c;
				}

                contractorAccount = wn0;
			}
			else
			{
				// The credit case mirrors the debit case one block to the right: columns 11–12
				// build contractorAccountTmp, and columns 11–14 go into the description. The
				// account is column 5 with its dashes removed.
				for (int i = 11; i < 15; i++)
				{
					var c = dataCells[i];

					if (i < 13)
                        contractorAccountTmp += c;

					if (i == 13 && !string.IsNullOrEmpty(contractorAccountTmp))
                            operDescription += Environment.NewLine;

					operDescription += c;
				}

                contractorAccount = ma0;
			}
            // The account and then the title are added on their own lines. The Trim that follows
            // removes the leading line break when the earlier parts were empty.
            if (!string.IsNullOrEmpty(contractorAccount))
                operDescription += Environment.NewLine + contractorAccount;

            if (!string.IsNullOrEmpty(tytulem))
                operDescription += Environment.NewLine + tytulem;

            operDescription = operDescription.Trim();

            // contractorAccountTmp, the text built from the first two cells of the chosen group,
            // is passed in the position after the description.
            return new ITransaction.TransactionBase("", bookingDate, operationDate, kwota, balance,
                isCredit ? "Uznanie" : "Obciążenie", operDescription, contractorAccountTmp, tytulem, contractorAccount);
        }
        #endregion
    }
}
