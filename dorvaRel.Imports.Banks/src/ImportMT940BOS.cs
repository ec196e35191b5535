/*
 * Imports Multicash MT940 statements whose blocks are cut by "{" and "-}", then refines each
 * transaction the base class translates. A missing type is filled from the sign of the amount. A
 * first description line made of digits, spaces and dashes becomes the partner account and is cut
 * from the start of the description. The second CRLF line becomes the partner name and the last
 * line the payment details.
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
	public class ImportMT940BOS : ImportMT940BankBase
	{
		public ImportMT940BOS()
		{
			DateTimeFormat = "dd/MM/yyyy";
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			Encoding = Encoding.GetEncoding("windows-1250");
		}

		public override string ImporterName
		{
			get
			{
				return "BOŚ Bank";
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
				// Zero counts as an outflow; only strictly positive amounts are labelled as
				// inflows.
				if (string.IsNullOrEmpty(result.TransactionType))
					result.TransactionType = result.TransactionAmount > 0 ? "Wpłata" : "Wypłata";

				var s = t.Description;
				// The account line must end in CRLF, so a description that is only an account
				// number does not match.
				var m = Regex.Match(s, @"^(?<PartnerAccountNo>[0-9 \-]+)\r\n", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					result.TransactionPartnerAccountNo = m.Groups["PartnerAccountNo"].Value.Trim();
					// This removes as many characters as the trimmed account has from the front of
					// the description the base produced.
					result.TransactionDescription = result.TransactionDescription.Substring(result.TransactionPartnerAccountNo.Length).Trim();
				}

				var opisySplit = s.Split(new string[] { "\r\n" }, StringSplitOptions.None);

				if (opisySplit.Length > 1)
				{
					result.TransactionPartnerName = opisySplit[1].Trim();
					result.TransactionPaymentDetails = opisySplit[opisySplit.Length - 1].Trim();
				}


				result.TransactionDescription = result.TransactionDescription.Trim();
				return result;
			}
		}
	}
}
