/*
 * Reads Stripe balance-change CSV exports in several column layouts and turns each accepted row
 * into a TransactionBase. Prepare opens the input through the base class, then PrepareCheck reads
 * the first line, checks it against the eight known headers and keeps it in _header. Each
 * GetNextTransactionImplementation call compares _header with the constants and hands off to the
 * reader for that layout. Every reader pulls lines until one has the account currency and a
 * non-zero amount picked by the -Prowizje, -Brutto or -Netto parameter, and returns null at end of
 * input. Prepare must run before any row is read.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV {
	/// <summary>
	/// https://dashboard.stripe.com/test/reports/balance_change_from_activity
	/// </summary>
	public class ImportCSVStripe : ImportCSVPlatnosciInternetoweBase {
		/// <summary>
		/// Each accepted header layout has its own reader; the header text itself picks which one,
		/// so these strings must match the file exactly.
		/// </summary>
		private const string HEADER_9_COL_OLD = "id,Type,Source,Amount,Fee,Net,Currency,Created (UTC),Available On (UTC)";
		private const string HEADER_9_COL_OLD_QUOTE = "\"id\",\"Type\",\"Source\",\"Amount\",\"Fee\",\"Net\",\"Currency\",\"Created (UTC)\",\"Available On (UTC)\"";
		/// <summary>
		/// Lower-case quoted names; it goes to the same reader as the old 9-column layouts because
		/// its first nine columns have the same order.
		/// </summary>
		private const string HEADER_10_COL_OLD = "\"id\",\"type\",\"source\",\"amount\",\"fee\",\"net\",\"currency\",\"created\",\"available_on\",\"transactionId (metadata)\"";
		/// <summary>
		/// Lists twelve column names; its reader uses only the first nine.
		/// </summary>
		private const string HEADER_11_COL_OLD = "\"id\",\"Type\",\"Source\",\"Amount\",\"Fee\",\"Net\",\"Currency\",\"Created (UTC)\",\"Available On (UTC)\",\"Order # (metadata)\",\"Guest (metadata)\",\"Module (metadata)\"";
		/// <summary>
		/// Destination Platform Fee sits at index 5, between Fee and Net, so this layout needs its
		/// own reader.
		/// </summary>
		private const string HEADER_16_COL_OLD = "id,Type,Source,Amount,Fee,Destination Platform Fee,Net,Currency,Created (UTC),Available On (UTC),Description,Customer Facing Amount,Customer Facing Currency,Transfer,Transfer Date (UTC),Transfer Group";
		private const string HEADER_9_COL = "\"balance_transaction_id\",\"created\",\"available_on\",\"currency\",\"gross\",\"fee\",\"net\",\"reporting_category\",\"description\"";
		private const string HEADER_11_COL = "\"account_id\",\"account_name\",\"balance_transaction_id\",\"created\",\"available_on\",\"currency\",\"gross\",\"fee\",\"net\",\"reporting_category\",\"description\"";
		private const string HEADER_42_COL = "\"balance_transaction_id\",\"created_utc\",\"created\",\"available_on_utc\",\"available_on\",\"currency\",\"gross\",\"fee\",\"net\",\"reporting_category\",\"source_id\",\"description\",\"customer_facing_amount\",\"customer_facing_currency\",\"automatic_payout_id\",\"automatic_payout_effective_at_utc\",\"automatic_payout_effective_at\",\"customer_id\",\"customer_email\",\"customer_name\",\"customer_description\",\"shipping_address_line1\",\"shipping_address_line2\",\"shipping_address_city\",\"shipping_address_state\",\"shipping_address_postal_code\",\"shipping_address_country\",\"charge_id\",\"payment_intent_id\",\"charge_created_utc\",\"charge_created\",\"invoice_id\",\"subscription_id\",\"payment_method_type\",\"card_brand\",\"card_funding\",\"card_country\",\"statement_descriptor\",\"dispute_reason\",\"connected_account_id\",\"connected_account_name\",\"connected_account_country\"";

		/// <summary>
		/// Set only in PrepareCheck and compared by exact string equality on every row read.
		/// </summary>
		private string _header;

		/// <summary>
		/// Amounts use a dot decimal and dates are parsed as yyyy-MM-dd, which matches the
		/// 10-character prefix that every reader cuts from its date columns.
		/// </summary>
		public ImportCSVStripe() : base() {
			Separator = ",";
			Encoding = Encoding.UTF8;
			DecimalSeparator = ".";
			DateTimeFormat = "yyyy-MM-dd";
			// Each reader lowercases ImportParams and looks for these names as substrings. For
			// example, "-Netto" becomes "-netto" and selects the net column, unless "-prowizje" or
			// "-brutto" also appears.
			Info = "Parametry importu:\r\n" +
				   "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
				   "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
				   "-Prowizje - import prowizji\r\n" + Environment.NewLine + Info;
		}

		public override string ImporterName => "Stripe - Balance change from activity - Itemized";

		public override string TemplateDescription => "Reports->Balance->Balance change from activity (9/10/11/16/42 columns, Itemized)";

		//Reports - Balance - Balance change from activity - Itemized
		public override void Prepare(string content, Encoding enc) {
			// Content input and file input end in the same header check.
			base.Prepare(content, enc);
			PrepareCheck();
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			PrepareCheck();
		}

		private void PrepareCheck() {
			// Reading the header here moves the reader past it, so data rows start on the next
			// line.
			_header = _sr.ReadLine();
			// The header is kept in _header because every later call dispatches on it.
			ValidateHeaders(new[] { HEADER_9_COL_OLD, HEADER_9_COL_OLD_QUOTE, HEADER_10_COL_OLD, HEADER_11_COL_OLD, HEADER_16_COL_OLD, HEADER_9_COL, HEADER_11_COL, HEADER_42_COL }, _header);
		}

		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			var headerCols = GetLineDataFromCSV(_header, Separator[0], "\"");
			// Any header not matched above falls through to the 42-column reader; ValidateHeaders
			// limits the header to the listed layouts.
			if (_header == HEADER_9_COL_OLD || _header == HEADER_9_COL_OLD_QUOTE || _header == HEADER_10_COL_OLD || _header == HEADER_11_COL_OLD) return GetNextTransactionImplementation_HEADER_9_COL_OLD_HEADER_11_COL_OLD();
			else if (_header == HEADER_16_COL_OLD) return GetNextTransactionImplementation_HEADER_16_COL_OLD();
			else if (_header == HEADER_9_COL) return GetNextTransactionImplementation_HEADER_9_COL();
			else if (_header == HEADER_11_COL) return GetNextTransactionImplementation_HEADER_11_COL();
			else return GetNextTransactionImplementation_HEADER_42_COL();
		}
	

		/// <summary>
		/// Layout: balance_transaction_id, created, available_on, currency, gross, fee, net,
		/// reporting_category, description.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_9_COL() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				// An empty line also ends the import, even if more rows follow it.
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				// The currency is uppercased before the exact comparison with AccountCurrency, so
				// "pln" in the file matches an AccountCurrency of "PLN".
				waluta = cols[3].ToUpper();
				brutto = cols[4];
				prow = cols[5];
				netto = cols[6];
				// Parameter priority is fee, then gross, then net; gross is the default.
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var txref = cols[0];
			// reporting_category goes in the argument slot that the other importers fill with the
			// description.
			var category = cols[7];
			// Created and available dates are cut to their first 10 characters, so the yyyy-MM-dd
			// part is used and any time is dropped.
			var date1 = DateParse(cols[1].Substring(0, 10));
			var date2 = DateParse(cols[2].Substring(0, 10));
			var wiadomosc = cols[8].Trim();
			// For example, description "Payment" with gross 10.00, fee -0.59 and net 9.41 gives
			// "Payment", a line break, then "10.00|-0.59|9.41".
			wiadomosc = wiadomosc + Environment.NewLine + brutto + "|" + prow + "|" + netto;
			wiadomosc = wiadomosc.Trim();
			// The fee argument is always zero; gross|fee|net appear only in the message text.
			return new TransactionBase(txref, date1, date2, kwota, 0.0m, category, wiadomosc, "", "", "");
		}

		/// <summary>
		/// Same skip and amount rules as the 9-column reader, with account_id and account_name in
		/// front of the columns.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_11_COL() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				waluta = cols[5].ToUpper();
				brutto = cols[6];
				prow = cols[7];
				netto = cols[8];
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			// In this layout two account columns come first, so every index is shifted by two
			// compared with the 9-column layout.
			var txref = cols[2];
			var category = cols[9];
			var date1 = DateParse(cols[3].Substring(0, 10));
			var date2 = DateParse(cols[4].Substring(0, 10));
			var wiadomosc = cols[10].Trim();
			wiadomosc = wiadomosc + Environment.NewLine + brutto + "|" + prow + "|" + netto;
			wiadomosc = wiadomosc.Trim();
			return new TransactionBase(txref, date1, date2, kwota, 0.0m, category, wiadomosc, "", "", "");
		}

		/// <summary>
		/// Reads the most columns of any layout and builds a fuller message with customer and
		/// statement details.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_42_COL() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				// Currency, gross, fee and net sit at the same indexes as in the 11-column layout,
				// because created_utc and available_on_utc each add one column.
				waluta = cols[5].ToUpper();
				brutto = cols[6];
				prow = cols[7];
				netto = cols[8];
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var txref = cols[0];
			var category = cols[9];
			var sourceId = cols[10];
			// Uses the local "created" and "available_on" columns, not their _utc counterparts.
			var date1 = DateParse(cols[2].Substring(0, 10));
			var date2 = DateParse(cols[4].Substring(0, 10));
			var wiadomosc = cols[11].Trim();
			var customerId = cols[17].Trim();
			var customerEmail = cols[18].Trim();
			var customerName = cols[19].Trim();
			var invoice = cols[31].Trim();
			var wiadomosc2 = "";
			// Parts are added with a leading line break each, and the final Trim removes the first
			// one.
			if (!string.IsNullOrEmpty(customerName)) wiadomosc2 = wiadomosc2 + Environment.NewLine + customerName;
			if (!string.IsNullOrEmpty(customerId)) wiadomosc2 = wiadomosc2 + Environment.NewLine + customerId;
			if (!string.IsNullOrEmpty(customerEmail)) wiadomosc2 = wiadomosc2 + Environment.NewLine + customerEmail;
			if (!string.IsNullOrEmpty(wiadomosc)) wiadomosc2 = wiadomosc2 + Environment.NewLine + wiadomosc;
			// statement_descriptor is added after the description, so it comes last before the
			// amounts.
			var statementDescriptor = cols[37].Trim();
			if (!string.IsNullOrEmpty(statementDescriptor)) wiadomosc2 = wiadomosc2 + Environment.NewLine + statementDescriptor;
			// The gross|fee|net line is always appended, so the message is never empty even when
			// every customer field is blank.
			wiadomosc2 = wiadomosc2 + Environment.NewLine + brutto + "|" + prow + "|" + netto;
			wiadomosc2 = wiadomosc2.Trim();
			// Customer name is also passed as its own argument. The last text argument joins
			// description and statement descriptor with a space, and Trim keeps an empty part from
			// leaving a stray space: "" and "SHOP" give "SHOP".
			return new TransactionBase(txref, date1, date2, kwota, 0.0m, category, wiadomosc2, customerName, (wiadomosc + " " + statementDescriptor).Trim(), "");
		}

		/// <summary>
		/// Old layouts: id, Type, Source, Amount, Fee, Net, Currency, Created, Available On. The
		/// amount columns come before the currency column here.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_9_COL_OLD_HEADER_11_COL_OLD() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				// Shared by the old 9, 10 and 11 column layouts; only their first nine columns are
				// read, which have the same order.
				waluta = cols[6].ToUpper();
				brutto = cols[3];
				prow = cols[4];
				netto = cols[5];
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var txref = cols[0];
			var type = cols[1];
			var nadawca2 = cols[2];
			// Created and Available On sit at indexes 7 and 8, after the currency column.
			var date1 = DateParse(cols[7].Substring(0, 10));
			var date2 = DateParse(cols[8].Substring(0, 10));
			// The message starts empty, so after Trim it holds only gross|fee|net, for example
			// "10.00|-0.59|9.41".
			var wiadomosc = "";
			wiadomosc = wiadomosc + Environment.NewLine + brutto + "|" + prow + "|" + netto;
			wiadomosc = wiadomosc.Trim();
			// The Type column fills the description slot, and the fee argument is zero as in the
			// other readers.
			return new TransactionBase(txref, date1, date2, kwota, 0.0m, type, wiadomosc, "", "", "");
		}

		/// <summary>
		/// Used only for the 16-column header. Its amount columns are read from indexes 3, 4 and 6,
		/// so Destination Platform Fee at index 5 is not used.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_16_COL_OLD() {
			decimal kwota = 0;
			var waluta = "PLN";
			var brutto = "";
			var prow = "";
			var netto = "";
			string[] cols = null;
			do {
				var nextLine = GetNextLine();
				if (string.IsNullOrEmpty(nextLine)) return null;
				cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");
				// The extra platform fee column shifts net to index 6 and currency to 7 in this
				// layout.
				waluta = cols[7].ToUpper();
				brutto = cols[3];
				prow = cols[4];
				netto = cols[6];
				if (ImportParams.ToLower().Contains("-prowizje")) kwota = DecimalParse(prow);
				else if (ImportParams.ToLower().Contains("-brutto")) kwota = DecimalParse(brutto);
				else if (ImportParams.ToLower().Contains("-netto")) kwota = DecimalParse(netto);
				else kwota = DecimalParse(brutto);
			} while (AccountCurrency != waluta || kwota == decimal.Zero);

			var txref = cols[0];
			var type = cols[1];
			var nadawca2 = cols[2];
			//"id,Type,Source,Amount,Fee,Destination Platform Fee,Net,Currency,Created (UTC),Available On (UTC),Description
			var date1 = DateParse(cols[8].Substring(0, 10));
			var date2 = DateParse(cols[9].Substring(0, 10));
			// Description at index 10 opens the message, followed by the gross|fee|net line.
			var wiadomosc = cols[10].Trim();
			wiadomosc = wiadomosc + Environment.NewLine + brutto + "|" + prow + "|" + netto;
			wiadomosc = wiadomosc.Trim();
			return new TransactionBase(txref, date1, date2, kwota, 0.0m, type, wiadomosc, "", "", "");
		}
	}
}
