//css_reference IFileImports.dll;

using System;
using System.Text;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje Morele
	/// </summary>
	public class ImportCSVMorele: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// Imports the Morele order report, a semicolon-separated file read one order row at a
		/// time. Prepare reads the first line and requires it to equal HEADER exactly, quotes and
		/// spacing included. Each GetNextTransactionImplementation call builds one transaction with
		/// the gross total as amount and the payment column as type. The invoicing name, address
		/// and order and payment numbers become its details.
		/// </summary>
		private const string HEADER = "\"order date + time\";" +
			"\"order no.\";" +
			"\"sale order split\";" +
			"\"external product id\";" +
			"\"barcode\";" +
			"\"brand_code\";" +
			"\"product name\";" +
			"\"quantity\";" +
			"\"unit price gross\";" +
			"\"shipping price gross\";" +
			"\"total price gross\";" +
			"\"max shipping date\";" +
			"\"payment\";" +
			"\"name (shipping)\";" +
			"\"company (shipping)\";" +
			"\"address1 (shipping)\";" +
			"\"address2 (shipping)\";" +
			"\"zip code (shipping)\";" +
			"\"city (shipping)\";" +
			"\"country (shipping)\";" +
			"\"e-mail (shipping)\";" +
			"\"phone (shipping)\";" +
			"\"name (invoicing)\";" +
			"\"company (invoicing)\";" +
			"\"nip (invoicing)\";" +
			"\"address1 (invoicing)\";" +
			"\"address2 (invoicing)\";" +
			"\"zip code (invoicing)\";" +
			"\"city (invoicing)\";" +
			"\"country (invoicing)\";" +
			"\"comment\";\"group id\";" +
			"\" order delivery cost refund amount\";" +
			"\"payment transaction id\"";
		#endregion
		#region Constructor
		public ImportCSVMorele()
		{
			Separator = ";";
			DecimalSeparator = ".";
			Encoding = Encoding.UTF8;
			DateTimeFormat = "yyyy-MM-dd";
			NewestTransactionsOnTop = false;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "Morele";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Report Booking";
			}
		}
		#endregion
		#region Interface functions

		public override void Prepare(string content, Encoding enc)
		{
			base.Prepare(content, enc);
			string hdr = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER }, hdr);
		}

		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);
			string hdr = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER }, hdr);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			string str = GetNextLine(false);
			if (string.IsNullOrEmpty(str)) return null;

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");

			// Only the leading yyyy-MM-dd of the order date + time column is parsed.
			DateTime data_operacji = DateParse(rec[0].Substring(0, 10));
			string order_no = rec[1].Trim();
			// Column 10 is total price gross; the unit and shipping price columns are not read.
			decimal total_price_gross = DecimalParse(rec[10]);
			string typ = rec[12];
			string name_invoicing = rec[22].Trim();
			string company_invoicing = rec[23].Trim();
			string address1_invoicing = rec[25].Trim();
			string address2_invoicing = rec[26].Trim();
			string zip_invoicing = rec[27].Trim();
			string city_invoicing = rec[28].Trim();
			string payment_transaction_id = rec[33].Trim();
			
			//Nazwa odbiorcy/nadawcy
			string nazwa_odbiorcy = "";
			nazwa_odbiorcy = name_invoicing.Trim();
			// The invoicing company is used when the invoicing name is empty.
			if (string.IsNullOrEmpty(nazwa_odbiorcy))
			{
				nazwa_odbiorcy = company_invoicing;
			}

			string adres = (address1_invoicing + " " + address2_invoicing).Trim();
			string miasto = (zip_invoicing + " " + city_invoicing).Trim();

			//Numery zamowienia i platnosci
			string numery = "";
			// The ORDER NO part is always added, so numery is never empty. For example, order 123
			// with payment id abc gives "ORDER NO: 123 PAYMENT ID: abc".
			numery += ("ORDER NO: " + order_no).Trim();
			if (!string.IsNullOrEmpty(payment_transaction_id)) numery += " " + ("PAYMENT ID: " + payment_transaction_id).Trim();

			//Szczegoly
			string szczegoly = "";
			// The lines are name, street address, zip and city, then the numbers. Empty parts are
			// skipped, and the final Trim removes the newline left when the name is empty.
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += nazwa_odbiorcy;
			if (!string.IsNullOrEmpty(adres)) szczegoly += Environment.NewLine + adres;
			if (!string.IsNullOrEmpty(miasto)) szczegoly += Environment.NewLine + miasto;
			if (!string.IsNullOrEmpty(numery)) szczegoly += Environment.NewLine + numery;
			szczegoly = szczegoly.Trim();
			
			// The recipient name and the numbers string go into separate constructor positions
			// here. The other importers pass an empty string in the first of these.
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				total_price_gross,
				0.0m,
				typ,
				szczegoly,
				nazwa_odbiorcy,
				numery,
				""
				);
		}
		#endregion
	}
}
