/*
 * Imports Multicash MT940 statements whose blocks are cut by "{" and "-}", then refines each
 * transaction the base class translates. A missing type is filled from the sign of the amount. The
 * raw description is then split on CRLF. If the first line starts with digits and dashes followed
 * by a space, that token becomes the partner account, the next line the partner name and the
 * remaining lines the payment details. Otherwise the first line is taken as the name. When no
 * details come out, the second line of the transaction's raw value takes their place.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940BGK : ImportMT940BankBase
	{
		public ImportMT940BGK()
		{
			DateTimeFormat = "dd/MM/yyyy";
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			Encoding = Encoding.UTF8;
		}

		public override string ImporterName
		{
			get
			{
				return "BGK - ogólny";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "MT940 (Multicash)";
			}
		}

		public override GenericFormat GenericFormat
		{
			set
			{
				base.GenericFormat = value;
			}
			get
			{
				return new GenericFormat(new Separator(new string[] {"{"}), new Separator(new string[] {"-}"}), new Separator(new string[] {""}));
			}
		}

		public override MT940Params MT940Params
		{
			set
			{
				base.MT940Params = value;
			}
			get
			{
				return new MT940Params();
			}
		}

		protected override TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
		{
			TransactionBase result = base.TranslateTransaction(csm, t);
			
			{
				// An amount of exactly 0 gets the outflow label, because only strictly positive
				// amounts count as inflows.
				if (string.IsNullOrEmpty(result.TransactionType))
					result.TransactionType = result.TransactionAmount > 0 ? "Wpłata" : "Wypłata";

				var s = t.Description;
				string shortTransakcja = "";
				// Only the second CRLF line of the raw value is kept; for example, a value
				// "A\r\nB\r\nC" gives "B".
				if (t.Value.Contains("\r\n"))
					shortTransakcja = t.Value.Split(new string[] { "\r\n" }, StringSplitOptions.None)[1];


				var opisySplit = s.Split(new string[] { "\r\n" }, StringSplitOptions.None);
				bool zrobione = false;
				if (opisySplit.Length > 0)
				{
					// The account token must be followed by a space, so a first line holding only
					// digits fails here and is later used as the partner name.
					Match mPartnerAccountNo = Regex.Match(opisySplit[0], @"^(?<PartnerAccountNo>[0-9\-]+) ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
					if (mPartnerAccountNo.Success)
					{
						zrobione = true;
						result.TransactionPartnerAccountNo = mPartnerAccountNo.Groups["PartnerAccountNo"].Value.Trim();
						if (opisySplit.Length > 1)
						{
							// The description is replaced by every line after the account line,
							// rejoined with CRLF.
							result.TransactionDescription = string.Join("\r\n", opisySplit, 1, opisySplit.Length - 1).Trim();
						}
					}
				}
				if (opisySplit.Length > 0)
				{
					if (zrobione && opisySplit.Length > 1)
					{
						result.TransactionPartnerName = opisySplit[1].Trim();
						result.TransactionPaymentDetails = string.Join(" ", opisySplit, 2, opisySplit.Length - 2).Trim();
					}
					else if (opisySplit.Length > 1)
					{
						result.TransactionPartnerName = opisySplit[0].Trim();
						result.TransactionPaymentDetails = string.Join(" ", opisySplit, 1, opisySplit.Length - 2).Trim();
					}
				}

				// Empty details fall back to the short line from the raw value, which is also put
				// in front of the description. If that short line is empty too, the trim below
				// leaves the description unchanged.
				if (string.IsNullOrEmpty(result.TransactionPaymentDetails))
				{
					result.TransactionDescription = shortTransakcja + " " + result.TransactionDescription;
					result.TransactionPaymentDetails = shortTransakcja;
				}
				result.TransactionDescription = result.TransactionDescription.Trim();


				return result;
			}
		}
	}
}
