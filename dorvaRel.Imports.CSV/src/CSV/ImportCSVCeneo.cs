//css_reference IFileImports.dll;

using System;
using System.Text;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje Ceneo
	/// </summary>
	public class ImportCSVCeneo: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// Imports Ceneo payment statements, semicolon-separated with comma decimals, in a 7- or
		/// 8-column layout. Prepare reads the first line and validates it against both headers.
		/// Each GetNextTransactionImplementation call then turns one row into a transaction,
		/// picking the amount and balance columns by the row's field count.
		/// </summary>
		private const string HEADER_07 = "Numer wypłaty;" +
										"Data operacji;" +
										"Payments;" +
										"Typ operacji;" +
										"Nr zamówienia w Ceneo;" +
										"Kwota (brutto);" +
										"Saldo po operacji (brutto)";
		/// <summary>
		/// This layout inserts "Wypłata środków" before the amount, which moves the amount and
		/// balance one column right.
		/// </summary>
		private const string HEADER_08 = "Numer wypłaty;" +
										"Data operacji;" +
										"Payments;" +
										"Typ operacji;" +
										"Nr zamówienia w Ceneo;" +
										"Wypłata środków;" +
										"Kwota (brutto);" +
										"Saldo po operacji (brutto)";
		#endregion
		#region Constructor
		public ImportCSVCeneo()
		{
			Separator = ";";
			DecimalSeparator = ",";
			Encoding = Encoding.UTF8;
			DateTimeFormat = "yyyy-MM-dd";
			NewestTransactionsOnTop = true;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "Ceneo";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Zestawienie transakcji";
			}
		}
		#endregion
		#region Interface functions

		public override void Prepare(string content, Encoding enc)
		{
			base.Prepare(content, enc);
			string hdr = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER_07, HEADER_08 }, hdr);
		}

		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);
			string hdr = _sr.ReadLine();
			ValidateHeaders(new string[] { HEADER_07, HEADER_08 }, hdr);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			string str = GetNextLine(false);
			if (string.IsNullOrEmpty(str)) return null;

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");
						
			string numer_wyplaty = rec[0].Trim();
			// Only the first 10 characters, the yyyy-MM-dd date, are parsed, so any trailing time
			// is ignored.
			DateTime data_operacji = DateParse(rec[1].Substring(0, 10));
			string Payments = rec[2].Trim();
			string typ_operacji = rec[3].Trim();
			string nr_zamowienia = rec[4].Trim();
			// With 8 fields the amount is rec[6] and the balance rec[7]. With 7 fields they are
			// rec[5] and rec[6]. Any other count keeps the amount at rec[5] and the balance at 0.
			decimal wartosc = DecimalParse(rec.Length == 8 ? rec[6] : rec[5]);
			decimal saldo = 0.0m;
			if(rec.Length == 7)
			{
				saldo = DecimalParse(rec[6]);
			}
			else if(rec.Length == 8)
			{
				saldo = DecimalParse(rec[7]);
			}
						
			// An empty order or payout number drops its tag, and Trim removes the spare space. For
			// example, an empty order with payout 45 gives "NrWyp:45".
			string nazwa_odbiorcy = ((string.IsNullOrEmpty(nr_zamowienia) ? "" : "NrZam:" + nr_zamowienia) + " " + (string.IsNullOrEmpty(numer_wyplaty) ? "" : "NrWyp:" + numer_wyplaty)).Trim();
			string szczegoly = "";
			szczegoly += Payments + " - " + typ_operacji;
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += Environment.NewLine + nazwa_odbiorcy;
			szczegoly = szczegoly.Trim();
			
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				wartosc,
				saldo,
				typ_operacji,
				szczegoly,
				"",
				nazwa_odbiorcy,
				""
				);
		}
		#endregion
	}
}
