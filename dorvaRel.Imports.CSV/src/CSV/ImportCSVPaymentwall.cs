/*
 * Imports comma-separated UTF-8 rows whose newest entries come first. Prepare skips the header
 * line, and each call turns one row into a TransactionBase with a zero fee, stopping at the first
 * empty line.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV {
	public class ImportCSVPaymentwall : ImportCSVPlatnosciInternetoweBase {

		public ImportCSVPaymentwall() : base() {
			Separator = ",";
			DecimalSeparator = ".";
			DateTimeFormat = "MM/dd/yyyy";
			Encoding = Encoding.UTF8;
			NewestTransactionsOnTop = true;
		}

		public override string ImporterName => "Paymentwall";

		//"id","date","type","order_id","description","currency","amount","stream","merchant_country","customer_country","affiliate_fee","has_errors","processed_by","issuer_name","first_6cc","last_4cc","merchant_commission","paymentwall_commission","tax_amount","tax_currency","tax_rate","third_party_id"
		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			var headerStr = _sr.ReadLine();
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			var headerStr = _sr.ReadLine();
		}

		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			string nextLine = GetNextLine();
			if (string.IsNullOrEmpty(nextLine)) return null;
			var cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");

			var txref = cols[0];
			// Keeps the first ten characters, the length of an MM/dd/yyyy date; a shorter field
			// throws ArgumentOutOfRangeException.
			var data = cols[1].Substring(0, 10);
			var kwota = cols[6];
			// The fee is always zero; the text uses "." to match DecimalSeparator.
			var prow = "0.00";
			// Columns 4 and 5, joined with " - ", form the counterparty.
			var nadawca = cols[4] + " - " + cols[5];
			var nadawcaEmail = cols[13];
			var numerTransakcji = cols[9].Trim();
			var nadawcaWiadomosc = cols[3];
			// Column 9, when non-empty after trimming, is appended on its own line and is also
			// passed to TransactionBase as a separate argument.
			if (!string.IsNullOrEmpty(numerTransakcji)) nadawcaWiadomosc += Environment.NewLine + numerTransakcji;
			nadawcaWiadomosc = nadawcaWiadomosc.Trim();
			return new TransactionBase(txref, DateParse(data), DateParse(data), DecimalParse(kwota), DecimalParse(prow), nadawca, nadawcaWiadomosc, "", numerTransakcji, "");
		}
	}
}
