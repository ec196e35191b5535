/*
 * Imports a comma-separated UTF-8 monthly statement whose header must equal either the English or
 * the Polish column list. Prepare validates that header. Each read then skips rows whose currency
 * differs from AccountCurrency or whose selected amount is zero, and builds a TransactionBase
 * keyed by the transaction ID. The email, invoice and description lines are kept both in the
 * multi-line message and flattened into one line.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV {
	/// <summary>
	/// https://www.paypal.com/us/cgi-bin/?cmd=_report-overview&content_ID=reports/report_overview
	/// </summary>
	public class ImportCSVPaypalBusinessWyciag : ImportCSVPlatnosciInternetoweBase {
		/// <summary>
		/// Exact header texts compared in PrepareValidate. In the Polish one, two names end with a
		/// space ("Brutto ", "Opłata "), so a file header must contain those spaces too.
		/// </summary>
		private const string HEADER_EN = "\"Date\",\"Time\",\"Time Zone\",\"Description\",\"Currency\",\"Gross\",\"Fee\",\"Net\",\"Balance\",\"Transaction ID\",\"From Email Address\",\"Name\",\"Bank Name\",\"Bank Account\",\"Shipping and Handling Amount\",\"Sales Tax\",\"Invoice ID\",\"Reference Txn ID\"";
		private const string HEADER_PL = "\"Data\",\"Godzina\",\"Strefa czasowa\",\"Opis\",\"Waluta\",\"Brutto \",\"Opłata \",\"Netto\",\"Saldo\",\"Numer transakcji\",\"Z adresu e-mail\",\"Nazwa\",\"Nazwa banku\",\"Rachunek bankowy\",\"Koszt wysyłki oraz koszty manipulacyjne\",\"Kwota podatku\",\"Numer faktury\",\"Pomocniczy numer transakcji\"";

		private int _LineNo;

		public ImportCSVPaypalBusinessWyciag() : base() {
			Separator = ",";
			DecimalSeparator = ",";
			Encoding = Encoding.UTF8;
			NewestTransactionsOnTop = false;
			// M/d/yyyy accepts single-digit months and days as well as two-digit ones.
			DateTimeFormat = "M/d/yyyy";
			Info = "Parametry importu:\r\n" +
				   "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
				   "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
				   "-Prowizje - import prowizji\r\n" + Environment.NewLine + Info;
		}

		public override string ImporterName => "PayPal Business - wyciąg - CSV";

		public override string TemplateDescription => "Raporty->Zestawienia->Wyciąg miesięczny (CSV)";

		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			PrepareValidate();
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			PrepareValidate();
		}

		/// <summary>
		/// Shared by both Prepare overloads, so the header line is consumed and checked once, after
		/// base.Prepare has opened _sr.
		/// </summary>
		private void PrepareValidate() {
			var headerStr = _sr.ReadLine();
			ValidateHeaders(new[] { HEADER_EN, HEADER_PL }, headerStr);
		}

		//Data	Godzina	Strefa czasowa	Opis	Waluta	Brutto 	Opłata 	Netto	Saldo	Numer transakcji	Z adresu e-mail	Nazwa	Nazwa banku	Rachunek bankowy	Koszt wysyłki oraz koszty manipulacyjne	Kwota podatku	Numer faktury	Pomocniczy numer transakcji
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
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				// The columns sit at different positions than in the tab-separated imports:
				// currency is 4, gross 5, fee 6 and net 7.
				waluta = cols[4].ToUpper();
				brutto = cols[5];
				prow = cols[6];
				netto = cols[7];
				// Same flag order as the other imports: fee, then gross, then net, defaulting to
				// gross.
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var data = cols[0];
			var opis = "";
			// Column 8 is parsed and passed as the fee argument.
			var prowizja = cols[8];
			var nadawca = cols[11];
			var nadawcaEmail = cols[10];
			// Column 16 carries the invoice number.
			var numerFaktury = cols[16];
			var wiadomosc = cols[3];
			var prow2 = DecimalParse(prowizja);
			var numerTransakcji = cols[9];
			// Each non-empty part adds one line; for example, no email, invoice "F1" and
			// description "Zakup" give "F1", a newline, "Zakup" and a newline.
			var wiadomosc2 = (string.IsNullOrEmpty(nadawcaEmail) ? "" : nadawcaEmail + Environment.NewLine) +
									(string.IsNullOrEmpty(numerFaktury) ? "" : numerFaktury + Environment.NewLine) +
									(string.IsNullOrEmpty(wiadomosc) ? "" : wiadomosc + Environment.NewLine);
			var nadawcaWiadomosc = nadawca + Environment.NewLine +
						 wiadomosc2 +
						 netto + "|" + brutto + "|" + prow + Environment.NewLine;
			nadawcaWiadomosc = nadawcaWiadomosc.Trim();
			// The transaction ID is the first argument. The name appears at the top of the message
			// and also as its own argument. The extra lines are flattened with their newlines
			// turned into spaces, e.g. "F1 Zakup ".
			return new TransactionBase(numerTransakcji, DateParse(data), DateParse(data), kwota, prow2, opis, nadawcaWiadomosc, nadawca, wiadomosc2.Replace(Environment.NewLine, " "), "");
		}
	}
}
