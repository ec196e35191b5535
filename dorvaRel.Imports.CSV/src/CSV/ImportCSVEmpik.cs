//css_reference IFileImports.dll;

using System;
using System.Text;
using System.Linq;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje 3.2.1, 3.2.2 EmpikPlace - Marketplace
	/// </summary>
	public class ImportCSVEmpik: ImportCSVTransakcjeECommerceBase
	{
		#region Constants
		/// <summary>
		/// Imports EmpikPlace marketplace settlements in the account currency. Files use either the
		/// older layouts, which share their first 18 columns, or the newer 11-column layout.
		/// PrepareCheck keeps the header line in _header. GetNextTransactionImplementation uses the
		/// new-layout reader only on an exact match with HEADER_COL_NEW. With -AgregujKwoty, each
		/// reader peeks at the following row and folds it into the current transaction when it
		/// belongs to the same order or transaction and has the same sign. It then clears
		/// _peekedLine so that row is dropped as a separate transaction.
		/// </summary>
		private const string HEADER_COL_00_17 = "Data utworzenia;Data otrzymania;Data transakcji;Sklep;Nr zamówienia;Numer faktury;Numer transakcji;Ilość;Etykieta kategorii;SKU oferty;Opis;Typ;Status płatności;Kwota;Obciążenie;Kredyt;Saldo;Waluta";
		private const string HEADER_COL_00_20 = "Data utworzenia;Data otrzymania;Data transakcji;Sklep;Nr zamówienia;Numer faktury;Numer transakcji;Ilość;Etykieta kategorii;SKU oferty;Opis;Typ;Status płatności;Kwota;Obciążenie;Kredyt;Saldo;Waluta;Numer zamówienia klienta;Numer zamówienia sklep;Data cyklu rozliczeniowego";
		private const string HEADER_COL_00_23 = "Data utworzenia;Data otrzymania;Data transakcji;Sklep;Nr zamówienia;Numer faktury;Numer transakcji;Ilość;Etykieta kategorii;SKU oferty;Opis;Typ;Status płatności;Kwota;Obciążenie;Kredyt;Saldo;Waluta;Numer zamówienia klienta;Numer zamówienia sklep;Data cyklu rozliczeniowego;Identyfikator sklep;Identyfikator pozycji zamówienia;Identyfikator zwrotu";
		private const string HEADER_COL_NEW = "Data złożenia zamówienia;Data otrzymania zamówienia;Nr zamówienia;Data rozliczenia;Nr rozliczenia;Typ płatności;Typ;Kwota;Metoda dostawy;Operator;Szczegóły";
		#endregion
		#region Variables
		string _header = "";
		/// <summary>
		/// Holds the transaction or settlement number of the row most recently returned by either
		/// reader.
		/// </summary>
		protected string _lastNumerTransakcji = "";
		#endregion
		#region Constructor
		public ImportCSVEmpik()
		{
			Separator = ";";
			DecimalSeparator = ".";
			Encoding = Encoding.UTF8;
			DateTimeFormat = "dd.MM.yyyy";
			NewestTransactionsOnTop = false;
			Info = 
				"Opis:\r\n" +
				"Szablon importu dla transakcji z Empik.com, w walucie rachunku, o statusie \"zapłacono\".\r\n" +
				"\r\n" +
				"Import z kolumn:\r\n" +
				"\"Data operacji\": Data utworzenia\r\n" +
				"\"Data księgowania\": Data transakcji (lub Data utworzenia)\r\n" +
				"\r\n" +
				"Parametry importu:\r\n" +
				"-AgregujKwoty - kwota zamówienia sumowana jest z kwotą wysyłki, a kwota prowizji z kwotą podatku od prowizji\r\n" +
				"\r\n" +
				Info;
		}
		#endregion
		#region Properties
		public override string ImporterName
		{
			get
			{
				return "EmpikPlace - Marketplace";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Transakcje w walucie rachunku, status zapłacono";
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
			_header = _sr.ReadLine();
			ValidateHeaders(
				new string[] { HEADER_COL_00_17, HEADER_COL_00_20, HEADER_COL_00_23, HEADER_COL_NEW },
				_header
			);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			if(_header == HEADER_COL_NEW)
			{
				return GetNextTransactionImplementation_COL_NEW();
			}
			else
			{
				return GetNextTransactionImplementation_COL_00_20();
			}
		}
		
		private TransactionNS.ITransaction GetNextTransactionImplementation_COL_NEW()
		{
			string[] rec = null;
			string str = GetNextLine(false);
			if (string.IsNullOrEmpty(str)) return null;

			rec = GetLineDataFromCSV(str, Separator[0], "\"");

			// Dates may carry a time after a space. Only the part before the first space is parsed
			// as dd.MM.yyyy.
			DateTime data_operacji = DateParse(rec[0].Trim().Split(' ')[0]);
			string numer_zamowienia = rec[2];
			DateTime data_ksiegowania = data_operacji;
			// The booking date falls back to the order date when the settlement date column is
			// empty.
			if(!string.IsNullOrEmpty(rec[3]))
			{
				data_ksiegowania = DateParse(rec[3].Trim().Split(' ')[0]);
			}
			string numer_transakcji = rec[4];
			_lastNumerTransakcji = numer_transakcji;
			string numer_rozliczeniowy = rec[5];
			string typ = rec[6];
			decimal kwota = DecimalParse(rec[7]);
			string SKU_oferty = rec[10];

			//Agregacja kwot
			string opis_typ_extra = typ;
			if(ImportParams.ToLower().Contains("-agregujkwoty"))
			{
				string str2 = PeekNextLine(false);
				if(!string.IsNullOrEmpty(str2))
				{
					var recNext = GetLineDataFromCSV(str2, Separator[0], "\"");
					string orderID2 = recNext[2];

					if (numer_zamowienia == orderID2)
					{
						// Only sale and returned-order rows absorb a following row. Example: a
						// sale of 100.00 followed by 15.00 for the same order yields 115.00. A
						// following -12.00 has the opposite sign, so it stays a separate
						// transaction.
						if(typ == "Sprzedaż" || typ == "Zwrócone zamówienia")
						{
							decimal amount_2         = DecimalParse(recNext[7]);
							if (Math.Sign(kwota) == Math.Sign(amount_2))//sprawdzamy czy kolejna pasuje
							{
								kwota += amount_2;
								// Column 6 of the next row, its Typ value, is appended to the
								// description.
								string SKU_oferty2 = recNext[6];
								opis_typ_extra = opis_typ_extra + " + " + SKU_oferty2;
								_peekedLine = null;
							}
						}
					}
				}
			}

			// Both tags are always present, even when a number is empty.
			string nazwa_odbiorcy = ("ZAM:" + numer_zamowienia + " ROZ:" + numer_transakcji).Trim();

			string szczegoly = "";
			szczegoly += opis_typ_extra ?? "";
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += Environment.NewLine + nazwa_odbiorcy;
			szczegoly = szczegoly.Trim();
			
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_ksiegowania,
				kwota,
				0.0m,
				typ,
				szczegoly,
				"",
				nazwa_odbiorcy,
				""
				);
		}
	
		private TransactionNS.ITransaction GetNextTransactionImplementation_COL_00_20()
		{
			//kolumny 17, 20, 23 - rozwiązane zostanie na górze
			string[] rec = null;
			string statusPlatnosci = "";
			string waluta = "";
			// Rows not marked ZAPŁACONO, or not in AccountCurrency, are skipped. End of input
			// while skipping returns null.
			do
			{
				string str = GetNextLine(false);
				if (string.IsNullOrEmpty(str)) return null;
				rec = GetLineDataFromCSV(str, Separator[0], "\"");
						
				statusPlatnosci = rec[12].ToUpper();
				waluta = rec[17].ToUpper();
			} while (!(statusPlatnosci == "ZAPŁACONO" && waluta == AccountCurrency));//skip if not paid

			// All older layouts share these indices, because their extra columns come after
			// Waluta.
			DateTime data_operacji = DateParse(rec[0].Trim().Substring(0, 10));
			DateTime data_ksiegowania = data_operacji;
			if(!string.IsNullOrEmpty(rec[2]))
			{
				data_ksiegowania = DateParse(rec[2].Trim().Substring(0, 10));
			}
			
			string numer_faktury = rec[5];
			string numer_zamowienia = rec[4];
			string numer_transakcji = rec[6];
			_lastNumerTransakcji = numer_transakcji;
			string typ = rec[11];
			string oznaczenie_oferty = rec[10];
			// Column 13 (Kwota) gives the amount and column 16 (Saldo) the balance.
			decimal obciazenie = DecimalParse(rec[13]);
			decimal saldo = DecimalParse(rec[16]);

			//Agregacja kwot
			if(ImportParams.ToLower().Contains("-agregujkwoty"))
			{
				string str2 = PeekNextLine(false);
				if(!string.IsNullOrEmpty(str2))
				{
					var recNext = GetLineDataFromCSV(str2, Separator[0], "\"");
					string orderID2 = recNext[6];
					
					// The next row is merged only if it has the same transaction number and would
					// itself pass the paid-and-currency filter. Otherwise it is not merged, and
					// the filter loop handles it on the next call.
					if (numer_transakcji == orderID2 && recNext[12].ToUpper() == "ZAPŁACONO" && recNext[17].ToUpper() == AccountCurrency)
					{
						decimal amount_2          = DecimalParse(recNext[13]);
						if (Math.Sign(obciazenie) == Math.Sign(amount_2))//sprawdzamy czy kolejna pasuje
						{
							obciazenie += amount_2;
							// The absorbed amount is added to the balance as well. Example: amount
							// 50.00 and balance 500.00, followed by 20.00, gives 70.00 and 520.00.
							saldo += amount_2;
							string oznaczenie_oferty2 = recNext[10];
							oznaczenie_oferty = oznaczenie_oferty + " + " + oznaczenie_oferty2;
							_peekedLine = null;
						}
					}
				}
			}
			
			// Unlike the new-layout reader, tags are dropped for empty numbers.
			string nazwa_odbiorcy = ((string.IsNullOrEmpty(numer_zamowienia) ? "" : "ZAM:" + numer_zamowienia) + " " + (string.IsNullOrEmpty(numer_transakcji) ? "" : "TRAN:" + numer_transakcji)).Trim();

			string szczegoly = "";
			szczegoly += oznaczenie_oferty;
			if (!string.IsNullOrEmpty(nazwa_odbiorcy)) szczegoly += Environment.NewLine + nazwa_odbiorcy;
			szczegoly = szczegoly.Trim();
			
			return new TransactionNS.TransactionBase("",
				data_operacji,
				data_ksiegowania,
				obciazenie,
				saldo,
				typ,
				szczegoly,
				"",
				nazwa_odbiorcy,
				""
				);
		}
		#endregion
	}
}
