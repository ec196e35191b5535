/*
 * Imports comma-separated UTF-8 rows after checking the header against a fixed column list,
 * turning each row into a TransactionBase with a zero fee until the first empty line.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV {
	/// <summary>
	/// https://docs.payu.pl/docs/export-transakcji
	/// </summary>
	public class ImportCSVPePOnline : ImportCSVPlatnosciInternetoweBase {
		/// <summary>
		/// The file header must match this list, and the column indexes read below follow its
		/// order.
		/// </summary>
		const string HEADER = "id,processor_transaction_id,transaction_date,type,amount,currency,customer_name,customer_email,country_code,parent_sale_id,description,first_card_number,additional_info";

		public ImportCSVPePOnline() : base() {
			Separator = ",";
			DecimalSeparator = ".";
			Encoding = Encoding.UTF8;
			DateTimeFormat = "yyyy-MM-dd";
		}

		public override string ImporterName => "PeP Online";

		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			var headerStr = _sr.ReadLine();
			ValidateHeader(HEADER, headerStr);
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			var headerStr = _sr.ReadLine();
			ValidateHeader(HEADER, headerStr);
		}

		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			string nextLine = GetNextLine();
			if (string.IsNullOrEmpty(nextLine)) return null;
			var cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");

			var txref = cols[0];
			// Keeps the date part of transaction_date, the first ten characters in yyyy-MM-dd
			// form.
			var data = cols[2].Substring(0, 10);
			// The type column becomes the description argument.
			var opis = cols[3];
			var kwota = cols[4];
			var prow = "0.00";
			var nadawca = cols[6];
			var nadawcaEmail = cols[7];
			var numerTransakcji = cols[10];
			var nadawcaWiadomosc = "";
			// Name, email and description are joined with newlines and empty ones are skipped;
			// with no name the message starts with a newline, which Trim removes so it begins with
			// the email.
			if (!string.IsNullOrEmpty(nadawca)) nadawcaWiadomosc += nadawca;
			if (!string.IsNullOrEmpty(nadawcaEmail)) nadawcaWiadomosc += Environment.NewLine + nadawcaEmail;
			if (!string.IsNullOrEmpty(numerTransakcji)) nadawcaWiadomosc += Environment.NewLine + numerTransakcji;
			nadawcaWiadomosc = nadawcaWiadomosc.Trim();
			return new TransactionBase(txref, DateParse(data), DateParse(data), DecimalParse(kwota), DecimalParse(prow), opis, nadawcaWiadomosc, nadawca, numerTransakcji, "");
		}
	}
}
