//css_reference IFileImports.dll;

using System;
using System.Text;
using System.Linq;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje eCommerce - payment transactions data
	/// </summary>
	public class ImportCSVAmazon: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// Reads Amazon payment and settlement CSV exports in English or German and turns each data
		/// row into one transaction. The rows come in a 9- or 10-column transaction layout or a
		/// 27-column settlement layout. Prepare finds and validates the header row and stores it in
		/// _header, so it must run before any row is read. That stored header later picks the row
		/// reader. Both readers choose the amount by the -Prowizje, -Brutto+Inne, -Brutto or -Netto
		/// import parameter.
		/// </summary>
		private const string HEADER_COL_09 = "Date,Transaction type,Order ID,Product Details,Total product charges,Total promotional rebates,Amazon fees,Other,Total (EUR)";
		private const string HEADER_COL_10 = "Date,Transaction status,Transaction type,Order ID,Product Details,Total product charges,Total promotional rebates,Amazon fees,Other,Total (EUR)";
		/// <summary>
		/// The German 10-column export is semicolon-separated and ends with a semicolon.
		/// PrepareCheck switches Separator when the header contains one.
		/// </summary>
		private const string HEADER_COL_10_DE = "Datum;Transaktionsstatus;Transaktionstyp;Transaktionsnummer;Produktdetails;Artikelpreise gesamt;Gesamtsumme der Aktionsrabatte;Amazon-Gebühren;Andere;Summe (EUR);";
		private const string HEADER_COL_27_DE  = "Datum/Uhrzeit,Abrechnungsnummer,Typ,Bestellnummer,SKU,Beschreibung,Menge,Marketplace,Versand,Ort der Bestellung,Bundesland,Postleitzahl,Steuererhebungsmodell,Umsätze,Produktumsatzsteuer,Gutschrift für Versandkosten,Steuer auf Versandgutschrift,Gutschrift für Geschenkverpackung,Steuer auf Geschenkverpackungsgutschriften,Rabatte aus Werbeaktionen,Steuer auf Aktionsrabatte,Einbehaltene Steuer auf Marketplace,Verkaufsgebühren,Gebühren zu Versand durch Amazon,Andere Transaktionsgebühren,Andere,Gesamt";
		private const string HEADER_COL_27_EN = "date/time,settlement id,type,order id,sku,description,quantity,marketplace,fulfilment,order city,order state,order postal,tax collection model,product sales,product sales tax,postage credits,shipping credits tax,gift wrap credits,giftwrap credits tax,promotional rebates,promotional rebates tax,marketplace withheld tax,selling fees,fba fees,other transaction fees,other,total";
		#endregion
		#region Variables
		/// <summary>
		/// The header line found by PrepareCheck, with its quotes removed. It is compared by exact
		/// equality to choose the row layout.
		/// </summary>
		string _header = "";
		#endregion
		#region Constructor
		public ImportCSVAmazon()
		{
			Separator = ",";
			Encoding = Encoding.UTF8;
			DateTimeFormat = "dd/MM/yyyy";
			NewestTransactionsOnTop = false;
			Info = 
				"Parametry importu:\r\n" +
				"-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
				"-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
				"-Prowizje - import prowizji\r\n" +
				"-Brutto+Inne - import operacji w kwocie brutto (bez potrąceń) + kwota inne" + Environment.NewLine +
				Info;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "Amazon - Transactions";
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

		/// <summary>
		/// Reads lines until one, with double quotes removed, starts with "Date", "Datum" or
		/// "date/time". Reaching end of input first throws. The reader is left just past the
		/// header.
		/// </summary>
		private void PrepareCheck()
		{
			//Dane na początku są puste
			string str = null;
			int i = 0;
			do
			{
				str = _sr.ReadLine();
				if (str == null) throw new Exception("Błędny format pliku importu.");
				i++;
				str = str.Replace("\"", "");
			} while (!(str.StartsWith("Date") || str.StartsWith("Datum") || str.StartsWith("date/time")));
			_header = str;

			// Of the five headers, only the German 10-column one holds semicolons. The switch must
			// happen before any row is split on Separator[0].
			if(_header.Contains(";"))
			{
				Separator = ";";
			}
			
			ValidateHeaders(
				new string[] { HEADER_COL_09, HEADER_COL_10, HEADER_COL_10_DE, HEADER_COL_27_DE, HEADER_COL_27_EN },
				_header
			);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			if(_header == HEADER_COL_09 || _header == HEADER_COL_10 || _header == HEADER_COL_10_DE)
			{
				return GetNextTransactionImplementationOld();
			}
			else
			{
				return GetNextTransactionImplementation_COL_27();
			}
		}

		private TransactionNS.ITransaction GetNextTransactionImplementation_COL_27()
		{
			string str = GetNextLine(true);
			if (string.IsNullOrEmpty(str)) return null;

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");

			DateTime data_operacji = DateTime.Today;
			// English settlement dates carry a time after the date. The last 12 characters are
			// cut, "Sept" becomes "Sep", and the rest is parsed as US "d MMM yyyy". For example,
			// "5 Sept 2017 03:50:37 PST" becomes "5 Sep 2017". German dates parse the first 10
			// characters with DateTimeFormat.
			if(_header.Contains("date/time"))
			{
				//Jan 5, 2017 3:50:37 PM PST
				data_operacji = ImportBase.DateParse(rec[0].Substring(0, rec[0].Length - 12).Replace("Sept", "Sep").Trim(), ImportBase.US, "d MMM yyyy");
			}
			else
			{
				data_operacji = DateParse(rec[0].Substring(0, 10));
			}
			string type = rec[2];
			string orderID = rec[3];
			decimal prodSprzedaz = DecimalParse(rec[13]);
			decimal prodSprzedazPodatek = DecimalParse(rec[14]);
			// The gross product amount is product sales plus product sales tax, columns 13 and 14.
			decimal prod = prodSprzedaz + prodSprzedazPodatek;

			// Columns 22 to 25 are selling fees, fulfilment fees, other transaction fees and
			// other.
			decimal zezwrotzamowienia = DecimalParse(rec[22]);
			decimal prowizjeAmazona = DecimalParse(rec[23]);
			decimal oplataAmazona = DecimalParse(rec[24]);
			decimal amazonSeller = DecimalParse(rec[25]);
			decimal total = DecimalParse(rec[26]);

			decimal kwota = prod;
			// "-brutto+inne" must be tested before "-brutto", which it contains. Example: sales
			// 10.00, tax 2.30, fees -1.80, -2.00, 0 and other 0.50. This gives -Prowizje -3.30,
			// -Brutto+Inne 12.80, -Brutto 12.30 and -Netto 9.00. With no parameter, the total
			// column is used.
			if(ImportParams.ToLower().Contains("-prowizje"))
			{
				kwota = zezwrotzamowienia + prowizjeAmazona + oplataAmazona + amazonSeller;
			}
			else if(ImportParams.ToLower().Contains("-brutto+inne"))
			{
				kwota = prod + amazonSeller;
			}
			else if(ImportParams.ToLower().Contains("-brutto"))
			{
				kwota = prod;
			}
			else if(ImportParams.ToLower().Contains("-netto"))
			{
				kwota = prod + (zezwrotzamowienia + prowizjeAmazona + oplataAmazona + amazonSeller);
			}
			else
			{
				kwota = total;
			}

			// The same trimmed type and order text becomes the counterparty name. Once its leading
			// newline is trimmed, it is also the details.
			string nazwa_odbiorcy = (type + "  " + orderID).Trim();

			string szczegoly = "";
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += Environment.NewLine + nazwa_odbiorcy;
			szczegoly = szczegoly.Trim();
			
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				kwota,
				0.0m,
				type,
				szczegoly,
				"",
				nazwa_odbiorcy,
				""
				);
		}

		private TransactionNS.ITransaction GetNextTransactionImplementationOld()
		{
			string str = GetNextLine(true);
			if (string.IsNullOrEmpty(str)) return null;

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");

			// 10-column rows have Transaction status at index 1, which shifts every later field by
			// one. For example, the type is rec[1] in 9-column rows and rec[2] in 10-column rows.
			int i = rec.Length > 9 ? 1 : 0;

			DateTime data_operacji = DateParse(rec[0]);
			string type = rec[1 + i];
			string orderID = rec[2 + i];
			string skuID = rec[3 + i];
			decimal siTotalInc_ProductCharges = DecimalParse(rec[4 + i]);
			decimal siAmazonFees = DecimalParse(rec[6 + i]);
			decimal siOther = DecimalParse(rec[7 + i]);
			decimal siTotal = DecimalParse(rec[8 + i]);

			decimal kwota = siTotalInc_ProductCharges;
			// The parameter order matches the 27-column reader. Here, however, -Prowizje takes
			// only the Amazon fees column and -Netto adds those fees to product charges. The
			// default is product charges, not the total.
			if(ImportParams.ToLower().Contains("-prowizje"))
			{
				kwota = siAmazonFees;
			}
			else if(ImportParams.ToLower().Contains("-brutto+inne"))
			{
				kwota = siTotalInc_ProductCharges + siOther;
			}
			else if(ImportParams.ToLower().Contains("-brutto"))
			{
				kwota = siTotalInc_ProductCharges;
			}
			else if(ImportParams.ToLower().Contains("-netto"))
			{
				kwota = siTotalInc_ProductCharges + siAmazonFees;
			}
			else
			{
				kwota = siTotalInc_ProductCharges;
			}

			string nazwa_odbiorcy = (type + " " + skuID + " " + orderID).Trim();

			string szczegoly = "";
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += Environment.NewLine + nazwa_odbiorcy;
			szczegoly = szczegoly.Trim();
			
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_operacji,
				kwota,
				0.0m,
				type,
				szczegoly,
				"",
				nazwa_odbiorcy,
				""
				);
		}
		#endregion
	}
}
