/*
 * Imports a tab-separated windows-1250 export with at least 69 columns, listed oldest first.
 * Prepare rejects shorter headers. GetNextTransactionImplementation then skips rows in another
 * currency or with a zero selected amount, picks gross, net or fee by ImportParams, and keeps the
 * raw amounts in the message. Unlike the simpler tab-separated importer, it passes a fee parsed
 * from column 35.
 */
using dorvaRel.Base.Helpers;
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV {
	public class ImportCSVPaypalBusiness : ImportCSVPlatnosciInternetoweBase {
		/// <summary>
		/// Counts rows read, skipped rows included.
		/// </summary>
		private int _LineNo;

		public ImportCSVPaypalBusiness() : base() {
			Separator = "\t";
			Encoding = Encoding.GetEncoding("windows-1250");
			NewestTransactionsOnTop = false;
			DateTimeFormat = "dd-MM-yyyy";
			Info = "Parametry importu:\r\n" +
				   "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
				   "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
				   "-Prowizje - import prowizji\r\n" + Environment.NewLine + Info;
		}

		public override string ImporterName => "PayPal Business";

		public override string TemplateDescription => "Przedmiotowe saldo (wszystkie pola)";

		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			var headerStr = _sr.ReadLine();
			// Splits on the whole Separator string and keeps empty fields, so trailing empty
			// columns still count toward the 69.
			var cols = headerStr.Split(new string[] { Separator }, StringSplitOptions.None);
			// A header with fewer than 69 fields stops the import; the message reports the field
			// count and the header text.
			if (cols.Length < 69) throw new Exception($"Wykryto niepoprawny format pliku - ({cols.Length} kolumn):\r\n" + headerStr);
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			var headerStr = _sr.ReadLine();
			var cols = headerStr.Split(new string[] { Separator }, StringSplitOptions.None);
			if (cols.Length < 69) throw new Exception($"Wykryto niepoprawny format pliku - ({cols.Length} kolumn):\r\n" + headerStr);
		}

		//Data	Czas	Strefa czasowa	"Opis	Waluta	Brutto	Prowizja	Netto	Saldo...
		//"19-09-2005	20:37:56	PDT	"Opłata miesięczna za korzystanie z konta	USD	
		//-15.00	0.00	-15.00	-35.48
		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				_LineNo++;
				if (string.IsNullOrEmpty(nextLine)) return null;
				// The line goes through RemoveQuotes before it is split on the first Separator
				// character.
				cols = GetLineDataFromCSV(nextLine.RemoveQuotes(), Separator[0], "\"");
				waluta = cols[6].ToUpper();
				brutto = cols[7];
				prow = cols[8];
				netto = cols[9];
				// Flags are checked in the order fee, gross, net; with no flag the gross column is
				// used.
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var data = cols[0];
			var opis = cols[4];
			// Column 35 is parsed into the fee value passed to TransactionBase, separate from the
			// column 8 text kept in the message.
			var prowizja = cols[35];
			var nadawca = cols[12];
			var nadawcaEmail = cols[16];
			// Column 11 is used for negative amounts, column 10 otherwise.
			var wiadomosc = kwota < 0 ? cols[11] : cols[10]; // informacja o nazwach towarów itp
			var prow2 = DecimalParse(prowizja);
			var numerTransakcji = cols[3];
			var nadawcaWiadomosc = numerTransakcji + Environment.NewLine +
					   (string.IsNullOrEmpty(wiadomosc) ? "" : wiadomosc + Environment.NewLine) +
					   (string.IsNullOrEmpty(nadawcaEmail) ? "" : nadawcaEmail + Environment.NewLine) +
					   netto + "|" + brutto + "|" + prow + Environment.NewLine;
			nadawcaWiadomosc = nadawcaWiadomosc.Trim();
			// The single date field serves both dates.
			return new TransactionBase(nadawca, DateParse(data), DateParse(data), kwota, prow2, opis, nadawcaWiadomosc, string.Empty, "", "");
		}
	}
}
