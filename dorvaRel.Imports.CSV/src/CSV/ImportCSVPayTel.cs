using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV {
	/// <summary>
	/// Semicolon-separated windows-1250 export with comma decimals and two lines before the column
	/// header.
	/// </summary>
	public class ImportCSVPayTel : ImportCSVPlatnosciInternetoweBase {

		public ImportCSVPayTel() : base() {
			Separator = ";";
			Encoding = Encoding.GetEncoding("windows-1250");
			DecimalSeparator = ",";
			DateTimeFormat = "yyyy-MM-dd";
		}

		public override string ImporterName => "PayTel";

		public override void Prepare(string content, Encoding enc) {
			base.Prepare(content, enc);
			//wyciąg proszę wygenerować wg wzoru: Data transakcji wpływy 
			var headerStr = _sr.ReadLine();
			var headerStr2 = _sr.ReadLine();
			var timestamp = _sr.ReadLine();
			// The third line must be the column header starting with "Nr Transakcji"; if the file
			// ends early, "NULL" is shown in the error.
			if (timestamp==null||!timestamp.StartsWith("Nr Transakcji")) throw new Exception("Błędny nagłówek pliku CSV:\r\n"+(timestamp??"NULL"));
		}

		public override void Prepare(string fileName) {
			base.Prepare(fileName);
			//wyciąg proszę wygenerować wg wzoru: Data transakcji wpływy 
			var headerStr = _sr.ReadLine();
			var headerStr2 = _sr.ReadLine();
			var timestamp = _sr.ReadLine();
			if (timestamp == null || !timestamp.StartsWith("Nr Transakcji")) throw new Exception("Błędny nagłówek pliku CSV:\r\n" + (timestamp ?? "NULL"));
		}

		//"Nr Transakcji";"Nazwa";"Data transakcji";"Data uznania rachunku";"Tytuł transakcji";"Waluta doładowania";"Kwota doładowania";"Waluta opłaty za transakcję";"Opłata za transakcję";"Wartości opłat szczegółowo";

		public override ITransaction.ITransaction GetNextTransactionImplementation() {
			string nextLine = GetNextLine();
			if (string.IsNullOrEmpty(nextLine)) return null;
			// A "Razem" row ends the data, so it stops import instead of being parsed as a
			// transaction.
			if (nextLine.StartsWith("Razem")) return null;
			var cols = GetLineDataFromCSV(nextLine, Separator[0], "\"");

			var txref = cols[0];
			var nadawca = cols[5];
			// The transaction date, cut to yyyy-MM-dd; the next line
			// holds the account credit date.
			var dataTransakcji = cols[2].Substring(0, 10);
			var nadawcaDataPotwierdzenia = cols[3].Substring(0, 10);
			var kwota = cols[6];
			var prowizja = cols[9];
			var numerTransakcji = cols[12];
			var wiadomosc = "";
			wiadomosc = cols[4] + Environment.NewLine + cols[1] + Environment.NewLine + kwota + "|" + prowizja + "|" + numerTransakcji;
			wiadomosc = wiadomosc.Trim();
			// The fee is always zero; the fee column appears only in the message text.
			return new TransactionBase(txref, DateParse(dataTransakcji), DateParse(nadawcaDataPotwierdzenia), DecimalParse(kwota), DecimalParse("0,00"), nadawca, wiadomosc, "", "", "");
		}
	}
}
