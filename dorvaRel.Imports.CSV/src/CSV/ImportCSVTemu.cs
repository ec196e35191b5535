//css_reference IFileImports.dll;

using System;
using System.Text;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje Temu
	/// </summary>
	public class ImportCSVTemu: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// 23 columns, indexes 0 to 22; the row reader takes the date from 0, the type from 1, the
		/// related id from 2, the order from 3, the "Suma:" total from 21 and the currency from 22.
		/// </summary>
		private const string HEADER = "Data/czas,Typ transakcji,Powiązany identyfikator,Numer zamówienia,Identyfikator zamówionego przedmiotu,SKU,Identyfikator SKU,Ilość,Miasto portowe,Stan statku,Cena detaliczna,Rabat platformowy,Rabat sprzedawcy,Opłata za usługę (z podatkiem),Zachęta platformy,Suma częściowa,Dostawa,Zachęta platformy - Wysyłka,Podatek od produktu,Podatek od wysyłki,Inne,Suma:,Waluta";
		#endregion
		#region Variables
		string _header = "";
		#endregion
		#region Constructor
		public ImportCSVTemu()
		{
			Separator = ",";
			// The field and decimal separators are both commas, so an amount with a decimal comma
			// stays in one field only when it is quoted; GetLineDataFromCSV is given the double
			// quote for this.
			DecimalSeparator = ",";
			Encoding = System.Text.Encoding.UTF8;
			// Four-digit year, then month and day, matching the ten-character prefix cut from the
			// date/time column.
			DateTimeFormat = "yyyy-MM-dd";
			NewestTransactionsOnTop = false;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "Temu";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Raport";
			}
		}
		#endregion
		#region Interface functions

		public override void Prepare(string content, Encoding enc)
		{
			base.Prepare(content, enc);
			PrepareCheck();
		}

		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);
			PrepareCheck();
		}

		private void PrepareCheck()
		{
			// Quotes are stripped so the header matches regardless of quoting; a missing first
			// line throws here.
			_header = _sr.ReadLine().Replace("\"", "");
			ValidateHeaders(
				new string[] { HEADER },
				_header
			);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			// There is only one layout, so this just delegates to the row reader.
			return GetNextTransactionImplementationImp();
		}
		
		private TransactionNS.ITransaction GetNextTransactionImplementationImp()
		{
			string[] rec = null;
			
			// Currency is read from the last column; rows in other currencies are skipped.
			do
			{
				string str = GetNextLine(false);
				// An empty line ends the import, even before the end of the file.
				if (string.IsNullOrEmpty(str)) return null;
				rec = GetLineDataFromCSV(str, Separator[0], "\"");
			} while (rec[22].ToUpper() != AccountCurrency);

			// Only the date part of the date/time column is parsed.
			DateTime data_operacji = DateParse(rec[0].Substring(0, 10));
			string typ_tranzakcji = rec[1].Trim();
			string powiazany_identyfikator = rec[2].Trim();
			string numer_zamowienia = rec[3].Trim();
			// Column 21 is the "Suma:" total, used as the amount.
			decimal Suma = DecimalParse(rec[21]);

			string szczegoly = "";
			// Each non-empty identifier goes on its own line, with the order number prefixed by
			// "ZAM:"; Trim removes the leading newline, so a row with only an order number gives
			// "ZAM:" plus that number.
			if (!string.IsNullOrEmpty(powiazany_identyfikator)) szczegoly += Environment.NewLine + powiazany_identyfikator;
			if (!string.IsNullOrEmpty(numer_zamowienia)) szczegoly += Environment.NewLine + "ZAM:" + numer_zamowienia;
			szczegoly = szczegoly.Trim();
			
			// The "Suma:" total is the amount with a zero balance, and the order number without
			// its "ZAM:" prefix is the ninth argument.
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				Suma,
				0.0m,
				typ_tranzakcji,
				szczegoly,
				"",
				numer_zamowienia,
				""
				);
		}
		#endregion
	}
}
