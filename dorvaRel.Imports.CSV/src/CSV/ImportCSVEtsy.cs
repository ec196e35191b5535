//css_reference IFileImports.dll;

using System;
using System.Text;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje eCommerce - Etsy
	/// </summary>
	public class ImportCSVEtsy: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// Nine columns once quotes are removed; the row reader uses index 4 for currency, 5 for
		/// Amount and 7 for Net, so a changed layout breaks that indexing as well as header
		/// validation.
		/// </summary>
		private const string HEADER = "Date,Type,Title,Info,Currency,Amount,Fees & Taxes,Net,Tax Details";
		#endregion
		#region Variables
		string _header = "";
		#endregion
		#region Constructor
		public ImportCSVEtsy()
		{
			Separator = ",";
			DecimalSeparator = ".";
			Encoding = Encoding.UTF8;
			// Full month name, then an unpadded day and a comma; because of that comma, the date
			// field must be quoted in the file to stay whole when rows are split on commas.
			DateTimeFormat = "MMMM d, yyyy";
			NewestTransactionsOnTop = true;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "Etsy";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Statement";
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
			// Quotes are removed before the comparison with HEADER; if the file has no first line,
			// ReadLine returns null and this call throws.
			_header = _sr.ReadLine().Replace("\"", "");
			ValidateHeaders(
				new string[] { HEADER },
				_header
			);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			return GetNextTransactionImplementationImp();
		}
		
		private TransactionNS.ITransaction GetNextTransactionImplementationImp()
		{
			string[] rec = null;
			
			// Rows in a currency other than the account currency are skipped.
			do
			{
				// An empty line ends the import here, even if more rows follow it.
				string str = GetNextLine(false);
				if (string.IsNullOrEmpty(str)) return null;
				rec = GetLineDataFromCSV(str, Separator[0], "\"");
			} while (rec[4].ToUpper() != AccountCurrency);

			// Dates like "March 5, 2024" are parsed with US culture to match the full month name
			// format.
			DateTime data_operacji = DateParse(rec[0], ImportBase.US);
			string typ_tranzakcji = rec[1].Trim();
			string powiazany_identyfikator = rec[2].Trim();
			string numer_zamowienia = rec[3].Trim();
			// "--" marks a missing amount and becomes zero; dollar and euro signs are removed
			// before parsing.
			decimal Suma = DecimalParse(rec[5] == "--" ? "0.00" : rec[5].Replace("$", "").Replace("€", ""));
			decimal Netto = DecimalParse(rec[7] == "--" ? "0.00" : rec[7].Replace("$", "").Replace("€", ""));

			string nazwa_odbiorcy = (powiazany_identyfikator + " ").Trim();

			string szczegoly = "";
			// Title and Info each go on their own line only when non-empty; the final Trim drops
			// the leading newline, so a row with just a Title gives that Title alone.
			if (!string.IsNullOrEmpty(powiazany_identyfikator)) szczegoly += Environment.NewLine + powiazany_identyfikator;
			if (!string.IsNullOrEmpty(numer_zamowienia)) szczegoly += Environment.NewLine + numer_zamowienia;
			szczegoly = szczegoly.Trim();
			
			// The Net column, after fees and taxes, becomes the amount; the Info column goes in
			// the ninth argument, where the other importers put order or reference numbers.
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				Netto,
				(decimal)0.1,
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
