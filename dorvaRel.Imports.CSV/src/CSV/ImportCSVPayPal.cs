/*
 * Imports transactions from a tab-separated windows-1250 export whose newest rows come first.
 * Prepare skips the header row. Each GetNextTransactionImplementation call then reads rows until
 * one is in the account currency with a non-zero amount, and turns it into a TransactionBase. The
 * amount column is chosen by the ImportParams flags, and the raw net, gross and fee texts are kept
 * in the message.
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV {
	public class ImportCSVPayPal : ImportCSVPlatnosciInternetoweBase {
		/// <summary>
		/// Incremented for every row read, including rows the loop skips.
		/// </summary>
		private int _LineNo;

		public ImportCSVPayPal() : base() {
			Separator = "\t";
			Encoding = Encoding.GetEncoding("windows-1250");
			NewestTransactionsOnTop = true;
			DateTimeFormat = "dd-MM-yyyy";
			// Prepends the parameter help to the text the base constructor already set.
			Info = "Parametry importu:\r\n" +
				   "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
				   "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
				   "-Prowizje - import prowizji\r\n" + Environment.NewLine + Info;
		}

		public override string ImporterName => "PayPal";

		public override string TemplateDescription => "Płatności wpływające na saldo";

		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			// Consumes the header row so the first read starts at data; base.Prepare must have
			// opened _sr before this.
			var headerStr = _sr.ReadLine();
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			var headerStr = _sr.ReadLine();
		}

		//Data	Saldo	Znacznik czasu	Strefa czasowa	Opis	Waluta	Kwota	Prowizja	
		//Kwota  wpływająca na saldo	Nazwa	Adres Email	Typ transakcji	Status	ID transakcji
		//Odwołanie do transakcji	Właściwość 1
		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			// Rows whose currency differs from AccountCurrency, or whose selected amount parses to
			// zero, are skipped and the next row is read.
			do {
				var nextLine = GetNextLine();
				_LineNo++;
				// An empty or missing line ends the import, even while rows are being skipped.
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				waluta = cols[6].ToUpper();
				brutto = cols[7];
				prow = cols[8];
				netto = cols[9];
				// Flags are matched case-insensitively in a fixed order, so "-Netto -Prowizje"
				// imports the fee column; with no flag the gross column is used.
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var data = cols[0];
			var opis = cols[4];
			var prowizja = 0.0m;
			var nadawca = cols[12];
			var nadawcaEmail = cols[15];
			// A negative amount takes column 11, otherwise column 10.
			var wiadomosc = kwota < 0 ? cols[11] : cols[10]; // informacja o nazwach towarów itp
			var numerTransakcji = cols[3];
			// The message holds the transaction number, the optional text and email lines, then
			// "net|gross|fee", e.g. "95.00|100.00|-5.00"; Trim then drops the final newline.
			var nadawcaWiadomosc = numerTransakcji + Environment.NewLine +
					   (string.IsNullOrEmpty(wiadomosc) ? "" : wiadomosc + Environment.NewLine) +
					   (string.IsNullOrEmpty(nadawcaEmail) ? "" : nadawcaEmail + Environment.NewLine) +
					   netto + "|" + brutto + "|" + prow + Environment.NewLine;
			nadawcaWiadomosc = nadawcaWiadomosc.Trim();
			// One date field serves both dates, and the fee argument is always zero.
			return new TransactionBase(nadawca, DateParse(data), DateParse(data), kwota, prowizja, opis, nadawcaWiadomosc, string.Empty, "", "");
		}
	}
}
