/*
 * Turns a courier's cash-on-delivery CSV export into transactions, one row per call. Prepare opens
 * the source through the base class, reads the first line straight from the reader, checks it
 * against the known header layouts and keeps it in _header. GetNextTransactionImplementation then
 * picks a row parser by exact comparison with that header. Every parser skips blank rows, stops at
 * its end-marker row, and takes the payer, shipment number and amount from layout-specific
 * columns. Both dates of every transaction are set to _transferDate, which only Prepare(fileName)
 * can change from its initial value.
 */
using ITransaction;
using System;
using System.Globalization;
using System.Text;

namespace dorvaRel.Imports.CSV
{
	public class ImportDHLCSV : ImportCSVPobraniaKurierskieBase
	{
		/// <summary>
		/// Exact text of the header line read by Prepare; it selects the row parser, so it must be
		/// set before any row is read.
		/// </summary>
		private string _header = "";

		private const string HEADER_COL05_OLD = "Depot nadania;Nr przesylki;Depot doreczenia;Kwota pobrania;Odbiorca";
		private const string HEADER_COL07_OLD = "Depot nadania;Nr przesylki;Depot doreczenia;Kwota pobrania;Odbiorca;Referencja;Nr etykiety";
		private const string HEADER_COL07 = "LP;Terminal nadania;Nr LP;Terminal doreczenia;Kwota;Odbiorca - nazwa;Miejsce przelewu";
		private const string HEADER_COL14 = "LP;Data doreczenia;Terminal nadania;Nr LP;Terminal doreczenia;Kwota;Miejsce przelewu;Odbiorca - nazwa;Odbiorca - ulica;Odbiorca - nr domu;Odbiorca - kod;Odbiorca - miasto;Pole uwagi/zleceniodawca;Pole MPK";
		private const string HEADER_COL15 = "LP;Data doreczenia;Terminal nadania;Nr LP;Nr JJD;Terminal doreczenia;Kwota;Waluta;Odbiorca - nazwa;Odbiorca - ulica;Odbiorca - nr domu;Odbiorca - kod;Odbiorca - miasto;Pole uwagi/zleceniodawca;Pole MPK";

		/// <summary>
		/// Both dates of every transaction are set from this field. It starts as the date the
		/// importer was constructed, and only Prepare(fileName) may replace it from the file name.
		/// </summary>
		private DateTime _transferDate = DateTime.Today;

		public ImportDHLCSV()
		{
			// Row parsers split with Separator[0], so only the first character of this value
			// matters.
			Separator = ";";
			DecimalSeparator = ",";
			DateTimeFormat = "yyyy-MM-dd";
			Encoding = Encoding.UTF8;
		}

		public override string ImporterName => "DHL Express (CSV)";

		public override string TemplateDescription => "Pobrania DHL - CSV";

		/// <summary>
		/// The text is already in memory and there is no file name, so _transferDate keeps its
		/// initial value here.
		/// </summary>
		public override void Prepare(string content, Encoding enc)
		{
			base.Prepare(content, enc);

			// The header is read directly from _sr, so it is not counted in _lineNo and the first
			// GetNextLine call returns the first data line.
			string header = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER_COL05_OLD, HEADER_COL07_OLD, HEADER_COL07 }, header);
			_header = header;
		}

		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);

			// The whole path is split on dashes, so the date must be the third dash-separated
			// piece of the full string, and dashes in directory names shift it. For a name shaped
			// like A-B-yyyyMMdd the third piece is the 8 digits, while A-B-yyyyMMdd.csv gives a
			// 12-character piece and leaves the date unchanged.
			var splitted = fileName.Split(new string[] { "-" }, StringSplitOptions.None);
			if(splitted.Length > 2 && splitted[2].Trim().Length == 8)
			{
				var datePart = splitted[2].Trim().Substring(0, 8);
				// The return value is ignored. When the 8 characters are not a valid yyyyMMdd
				// date, TryParseExact still writes its out argument, so _transferDate becomes
				// DateTime.MinValue rather than staying at today.
				DateTime.TryParseExact(datePart, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _transferDate);
			}

			string header = _sr.ReadLine();

			ValidateHeaders(new string[] { HEADER_COL05_OLD, HEADER_COL07_OLD, HEADER_COL07, HEADER_COL14, HEADER_COL15 }, header);
			_header = header;
		}

		public override ITransaction.ITransaction GetNextTransactionImplementation()
		{
			// The comparison is exact and case-sensitive, so a header with extra spaces or a
			// trailing separator matches none of the named branches.
			if(_header == HEADER_COL05_OLD || _header == HEADER_COL07_OLD)
			{
				return GetNextTransactionImplementation_COL05_COL07_OLD();
			}
			else if (_header == HEADER_COL07)
			{
				return GetNextTransactionImplementation_COL07();
			}
			else if (_header == HEADER_COL14)
			{
				return GetNextTransactionImplementation_COL14();
			}
			else if (_header == HEADER_COL15)
			{
				return GetNextTransactionImplementation_COL15();
			}
			else
			{
				// Any header not matched above is parsed with the seven-column layout.
				return GetNextTransactionImplementation_COL07();
			}
		}

		private ITransaction.ITransaction GetNextTransactionImplementation_COL05_COL07_OLD()
        {
			/*
				Index Kolumna
				0	Depot nadania
				1	Nr przesylki
				2	Depot doreczenia
				3	Kwota pobrania
				4	Odbiorca
			 */

			string line = "";
			// Reads until it has a non-blank row. Null at end of stream or the end-marker row
			// returns null, and GetNextTransaction then closes the reader.
			while (true)
			{
				line = GetNextLine();

				if (line == null)
					return null;

				// Both markers are needed, because a row starting with three separators does not
				// start with ';Razem;'.
				if (line.StartsWith(";Razem;") || line.StartsWith(";;;Razem")) // koniec
					return null;

				if (line == "") // pusty wiersz
					continue;

				break;
			}

			// A row with fewer than five fields throws IndexOutOfRangeException below, which
			// GetNextTransaction wraps with the line number and row text.
			var data = GetLineDataFromCSV(line, Separator[0]);

			string payerRef = data[1].Trim();
			string amountString = data[3].Trim();
			// Math.Abs makes every amount positive whatever sign the file uses; a parsed -12.50
			// becomes 12.50.
			decimal amount = Math.Abs(DecimalParse(amountString));
			string payer = data[4].Trim();
			string description = "";
			string transactionType = "";
			DateTime dateOrder = _transferDate;
			DateTime dateTransaction = _transferDate;


			// Payer and shipment number are passed to TransactionBase on their own and are also
			// joined into description.
			string replaceDescription = payer;
			string replaceRef = payerRef;

			description = "";
			// The description is the payer, a newline and the reference. Trim drops the leading
			// newline when the payer is empty, so payer '' and reference '123' give just '123'.
			if (replaceDescription != "") description += replaceDescription;
			if (!string.IsNullOrEmpty(replaceRef)) description += Environment.NewLine + replaceRef;
			description = description.Trim();

			return new TransactionBase(
				transactionType, dateOrder, dateTransaction, amount, 0.0m, string.Empty,
				description, replaceDescription, replaceRef, "");
		}

		private ITransaction.ITransaction GetNextTransactionImplementation_COL07()
		{
			/*
				Index Kolumna
				0	LP
				1	Terminal nadania
				2	Nr LP
				3	Terminal doreczenia
				4	Kwota
				5	Odbiorca - nazwa
				6	Miejsce przelewu
		    */

			string line = "";
			while (true)
			{
				line = GetNextLine();

				if (line == null)
					return null;

				// In this layout the end markers start with two or three separators. ';;;Razem'
				// needs its own check because its third character is a separator, not 'R'.
				if (line.StartsWith(";;Razem") || line.StartsWith(";;;Razem")) // koniec
					return null;

				if (line == "") // pusty wiersz
					continue;

				break;
			}

			// Columns used are 2 for the shipment number, 4 for the amount and 5 for the payer. A
			// shorter row throws, and GetNextTransaction reports it.
			var data = GetLineDataFromCSV(line, Separator[0]);

			string payerRef = data[2].Trim();
			string amountString = data[4].Trim();
			decimal amount = Math.Abs(DecimalParse(amountString));
			string payer = data[5].Trim();
			string description = "";
			string transactionType = "";
			DateTime dateOrder = _transferDate;
			DateTime dateTransaction = _transferDate;


			string replaceDescription = payer;
			string replaceRef = payerRef;

			description = "";
			if (replaceDescription != "") description += replaceDescription;
			if (!string.IsNullOrEmpty(replaceRef)) description += Environment.NewLine + replaceRef;
			description = description.Trim();

			return new TransactionBase(
				transactionType, dateOrder, dateTransaction, amount, 0.0m, string.Empty,
				description, replaceDescription, replaceRef, "");
		}

		private ITransaction.ITransaction GetNextTransactionImplementation_COL14()
		{
			/*
				Index Kolumna
				0	LP
				1	Data doreczenia
				2	Terminal nadania
				3	Nr LP
				4	Terminal doreczenia
				5	Kwota
				6	Miejsce przelewu
				7	Odbiorca - nazwa
				8	Odbiorca - ulica
				9	Odbiorca - nr domu
				10	Odbiorca - kod
				11	Odbiorca - miasto
				12	Pole uwagi/zleceniodawca
				13	Pole MPK
		 */

			string line = "";
			while (true)
			{
				line = GetNextLine();

				if (line == null)
					return null;

				if (line.StartsWith(";;Razem") || line.StartsWith(";;;Razem")) // koniec
					return null;

				if (line == "") // pusty wiersz
					continue;

				break;
			}

			var data = GetLineDataFromCSV(line, Separator[0]);

			DateParse(data[1]);
			// The reference and amount sit one column to the right of the seven-column layout
			// because of the delivery-date column at index 1. The payer moves two places, to 7,
			// because Miejsce przelewu now comes before it.
			string number = data[3].Trim();
			string amountText = data[5].Trim();
			decimal amount = Math.Abs(DecimalParse(amountText));
			string payer = data[7].Trim();

			string description = "";
			string transactionType = "";
			// Both dates still come from _transferDate, not from any column of the row.
			DateTime dateOrder = _transferDate;
			DateTime dateTransaction = _transferDate;


			string replaceDescription = payer;
			string replaceRef = number;

			description = "";
			if (replaceDescription != "") description += replaceDescription;
			if (!string.IsNullOrEmpty(replaceRef)) description += Environment.NewLine + replaceRef;
			description = description.Trim();

			return new TransactionBase(
				transactionType, dateOrder, dateTransaction, amount, 0.0m, string.Empty,
				description, replaceDescription, replaceRef, "");
		}

		private ITransaction.ITransaction GetNextTransactionImplementation_COL15()
		{
			/* 
				Index Kolumna
				0	LP
				1	Data doreczenia
				2	Terminal nadania
				3	Nr LP
				4	Nr JJD
				5	Terminal doreczenia
				6	Kwota
				7	Waluta
				8   Odbiorca - nazwa
				9   Odbiorca - ulica
				10  Odbiorca - nr domu
				11  Odbiorca - kod
				12  Odbiorca - miasto
				13  Pole uwagi/zleceniodawca
				14  Pole MPK
			 */

			string line = "";
			while (true)
			{
				line = GetNextLine();

				if (line == null)
					return null;

				if (line.StartsWith(";;Razem") || line.StartsWith(";;;Razem")) // koniec
					return null;

				if (line == "") // pusty wiersz
					continue;

				break;
			}

			var data = GetLineDataFromCSV(line, Separator[0]);

			DateParse(data[1]);
			// Nr JJD at index 4 pushes the amount to column 6, and Waluta at 7 pushes the payer
			// name to column 8.
			string number = data[3].Trim();
			string amountText = data[6].Trim();
			decimal amount = Math.Abs(DecimalParse(amountText));
			string payer = data[8].Trim();

			string description = "";
			string transactionType = "";
			DateTime dateOrder = _transferDate;
			DateTime dateTransaction = _transferDate;


			string replaceDescription = payer;
			string replaceRef = number;

			description = "";
			if (replaceDescription != "") description += replaceDescription;
			if (!string.IsNullOrEmpty(replaceRef)) description += Environment.NewLine + replaceRef;
			description = description.Trim();

			return new TransactionBase(
				transactionType, dateOrder, dateTransaction, amount, 0.0m, string.Empty,
				description, replaceDescription, replaceRef, "");
		}
	}
}
