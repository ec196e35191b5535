//css_reference IFileImports.dll;

using System;
using System.Text;
using TransactionNS = ITransaction;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Transakcje UPS - CSV - przecinek
	/// </summary>
	/// <example>
	/// PRZELEW,TRACKING_NR,ICRIS_NR,BANK_DATE,AMOUNT,DESCRIPTION,TOTAL_AMOUNT,RECEIVER,BANK_ACC_NR,
	/// </example>
	public class ImportUPSCSVComma : ImportCSVPobraniaKurierskieBase
	{
		#region Constants
		/// <summary>
		/// Imports UPS payout lists from comma-separated files in one of two column layouts.
		/// PrepareCheck stores the first line in _header and validates it with trailing commas
		/// stripped from both sides, so a header with or without the final comma is accepted.
		/// GetNextTransactionImplementation uses the first layout only when the stripped header
		/// equals HEADER, and otherwise uses V2. Both readers skip blank lines, return null at end
		/// of input, and take the per-row AMOUNT as the transaction amount.
		/// </summary>
		private const string HEADER            = "PRZELEW,TRACKING_NR,ICRIS_NR,BANK_DATE,AMOUNT,DESCRIPTION,TOTAL_AMOUNT,RECEIVER,BANK_ACC_NR,"; 
		/// <summary>
		/// V2 reorders the columns, putting identifiers first, B_DATE in column 8 and DESCRIPTION
		/// in column 9.
		/// </summary>
		private const string HEADER_V2	       = "ICRIS_NR,PAYMENT,TOTAL_AMOUNT,TRACKING_NR,AMOUNT,REFERENCE1,REFERENCE2,RECIPIENT,B_DATE,DESCRIPTION,"; 
		#endregion
		#region Variables
		string _header = "";
		#endregion
		#region Constructor
		public ImportUPSCSVComma()
		{
			Separator = ",";
			DecimalSeparator = ".";
			DateTimeFormat = "dd.MM.yyyy";
		}
		#endregion
		#region Properties

		public override string ImporterName
		{
			get
			{
				return "UPS - CSV - przecinek";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "Pobrania UPS - CSV - przecinek";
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
				new string[] { HEADER.TrimEnd(new char[] { ',' }), HEADER_V2.TrimEnd(new char[] { ',' }) },
				_header.TrimEnd(new char[] { ',' })
			);
		}

		public override TransactionNS.ITransaction GetNextTransactionImplementation()
		{
			if(_header != null && _header.TrimEnd(new char[] { ',' }) == HEADER.TrimEnd(new char[] { ',' }))
			{
				return GetNextTransactionImplementation_HEADER();
			}
			else
			{
				return GetNextTransactionImplementation_HEADER_V2();
			}
		}

		private TransactionNS.ITransaction GetNextTransactionImplementation_HEADER()
		{
			string str = "";
			// A null line means end of input; an empty line is skipped and reading continues.
			do
			{
				str = GetNextLine(true);
				if (str == null) return null;
			} while (string.IsNullOrEmpty(str));

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");
						
			string przelew = rec[0].Trim();
			string tracking_nr = rec[1].Trim();
			string icris_nr = rec[2].Trim();
			// Only the first 10 characters of BANK_DATE are parsed as dd.MM.yyyy.
			DateTime data_operacji = DateParse(rec[3].Substring(0, 10));
			decimal kwota = DecimalParse(rec[4]);
			string opis = rec[5].Trim();
			decimal kwotaTot = DecimalParse(rec[6]);
			
			// The description and tracking number, joined by two spaces and trimmed, form the
			// counterparty text.
			string nazwa_odbiorcy = (opis + "  " + tracking_nr).Trim();

			string szczegoly = "";
			if (!string.IsNullOrEmpty(opis)) szczegoly += Environment.NewLine + opis;
			if (!string.IsNullOrEmpty(przelew)) szczegoly += Environment.NewLine + "przelew: " + przelew;
			if (!string.IsNullOrEmpty(tracking_nr)) szczegoly += Environment.NewLine + "tracking_nr: " + tracking_nr;
			szczegoly = szczegoly.Trim();

			return new TransactionNS.TransactionBase("", data_operacji, data_operacji, kwota, 0.0m, "", szczegoly, "", nazwa_odbiorcy, "");
		}

		private TransactionNS.ITransaction GetNextTransactionImplementation_HEADER_V2()
		{
			string str = "";
			do
			{
				str = GetNextLine(true);
				if (str == null) return null;
			} while (string.IsNullOrEmpty(str));

			string[] rec = GetLineDataFromCSV(str, Separator[0], "\"");

			string icris_nr = rec[0].Trim();
			string przelew = rec[1].Trim();
			decimal kwotaTot = DecimalParse(rec[2]);
			string tracking_nr = rec[3].Trim();
			decimal kwota = DecimalParse(rec[4]);
			// Column 7 is RECIPIENT. It leads the details and is also passed to the transaction as
			// its own field.
			string referencja = rec[7].Trim();
			// The first 10 characters of B_DATE give the operation date.
			DateTime data_operacji = DateParse(rec[8].Substring(0, 10));
			string opis = rec[9].Trim();

			string nazwa_odbiorcy = (opis + "  " + tracking_nr).Trim();

			string szczegoly = "";
			// The details list recipient, description, transfer and tracking number on separate
			// lines, skipping empty ones.
			if (!string.IsNullOrEmpty(referencja)) szczegoly += referencja;
			if (!string.IsNullOrEmpty(opis)) szczegoly += Environment.NewLine + opis;
			if (!string.IsNullOrEmpty(przelew)) szczegoly += Environment.NewLine + "przelew: " + przelew;
			if (!string.IsNullOrEmpty(tracking_nr)) szczegoly += Environment.NewLine + "tracking_nr: " + tracking_nr;
			szczegoly = szczegoly.Trim();

			return new TransactionNS.TransactionBase("", data_operacji, data_operacji, kwota, 0.0m, "", szczegoly, referencja, nazwa_odbiorcy, "");
		}

		#endregion
	}
}
