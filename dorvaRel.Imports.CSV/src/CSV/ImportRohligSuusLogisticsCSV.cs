/*
 * Reads a comma-separated cash-on-delivery report from a string or a file. Each Prepare overload
 * opens the reader through the base class, then requires the first line to equal the single known
 * header. GetNextTransactionImplementation reads the next non-empty line and splits it on the
 * first character of Separator. It maps fixed column indexes to one transaction and returns null
 * once the stream runs out.
 */
using ITransaction;
using System;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Rohlig Suus COD report, comma separated. Quoted fields may contain the comma.
	/// </summary>
	public class ImportRohligSuusLogisticsCSV : ImportCSVPobraniaKurierskieBase
	{
		private const string HEADER = "Textbox2,NumerPrzesyłki,NrZewn,DataZlecenia,DataDostawy,DataPrzelewu,KwotaCOD,KwotaPrzelewu,NazwaOdbiorcy,Adres,Kod_m_rozład,MiastoRozładunku,DATA_ZAPLATY";

		public ImportRohligSuusLogisticsCSV()
		{
			// Only the first character of Separator is passed to the splitter, so this must stay a
			// single character.
			Separator = ",";
			DateTimeFormat = "dd.MM.yyyy";
			DecimalSeparator = ",";
			Encoding = System.Text.Encoding.UTF8;
		}

		public override string ImporterName => "Rohlig Suus Logistics";

		public override string TemplateDescription => "Rohlig Suus Logistics - CSV";

		public override void Prepare(string content, System.Text.Encoding enc)
		{
			base.Prepare(content, enc);

			string header = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER }, header);
		}

		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);

			string header = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER }, header);
		}

		public override ITransaction.ITransaction GetNextTransactionImplementation()
		{
			var line = "";

			line = GetNextLine(true);

			if (line == null)
				return null;

			var data = GetLineDataFromCSV(line, Separator[0]);

			/*
            Index Kolumna
            0	Textbox2
			1	NumerPrzesyłki
			2	NrZewn
			3	DataZlecenia
			4   DataDostawy
			5   DataPrzelewu
			6   KwotaCOD
			7   KwotaPrzelewu
			8   NazwaOdbiorcy
			9   Adres
			10  Kod_m_rozład
			11  MiastoRozładunku
			12  DATA_ZAPLATY
			*/

			string number = data[1].Trim();
			string externalNumber = data[2].Trim();
			string orderDate = data[3];
			// A bad order date throws here, and GetNextTransaction rethrows it with the line
			// number and line text.
			DateParse(orderDate);
			string transferDateText = data[5];
			// Column 5 (DataPrzelewu) supplies both dates.
			DateTime transferDate = DateParse(transferDateText);
			DecimalParse(data[6]);
			// KwotaPrzelewu (column 7) is the amount imported; KwotaCOD is parsed only as a check.
			decimal amount = DecimalParse(data[7]);
			string payer = data[8].Trim();
			string payerAddress = data[9].Trim();
			string payerPostalCode = data[10].Trim();
			string payerCity = data[11].Trim();
			// Example: external number "E1" and shipment "123" give "E1 123"; if either is blank,
			// Trim leaves only the other.
			string payerInfo = (externalNumber + " " + number).Trim();

			string description = "";
			if (!string.IsNullOrEmpty(payer)) description += Environment.NewLine + payer;
			if (!string.IsNullOrEmpty(payerAddress)) description += Environment.NewLine + payerAddress;
			// The postcode is shown only together with a city; a postcode without a city is
			// dropped.
			if (!string.IsNullOrEmpty(payerCity)) description += Environment.NewLine + (payerPostalCode + " " + payerCity).Trim();
			if (!string.IsNullOrEmpty(payerInfo)) description += Environment.NewLine + payerInfo;
			// Trim removes the leading line break that the first present part added.
			description = description.Trim();

			return new TransactionBase(
				"", transferDate, transferDate, amount, 0.0m, string.Empty,
				description, payer, payerInfo, "");
		}
	}
}
