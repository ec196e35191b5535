/*
 * Imports UTF-8 MT940 statements for one bank and pulls fields out of tag-marked description text.
 * After the base translation, newlines become spaces and tags are matched. A leading "/digits/"
 * prefix gives the type. BEN, FROM or TO up to "ACT:" gives the partner name, with ORD or FAV up
 * to "RE:" as the fallback. The account comes from a 26-digit number after FROM or TO, or else
 * from the token after "ACT:". The details come from "INFO:" to the end, or else from "RE:" up to
 * FROM or TO. Each fallback runs only when the field is still empty.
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
	public class ImportMT940SocieteGeneralePolska : ImportMT940BankBase
	{
		public ImportMT940SocieteGeneralePolska()
		{
			DateTimeFormat = "dd/MM/yyyy";
			Encoding = Encoding.UTF8;
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
		}

		public override string ImporterName
		{
			get
			{
				return "Societe Generale Polska";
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
				return new GenericFormat(new Separator(new string[] { "" }), new Separator(new string[] { "-" }), new Separator(new string[] { "" }), "\n");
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


			var s = t.Description;
			s = s.Replace("\n", " ");

			// For example, "/123/TRANSFER/..." gives the type "TRANSFER"; without the slash-number
			// prefix, the base type stays.
			var m2 = Regex.Match(s, @"^/\d+/(?<TransactionType>[^/]+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m2.Success)
			{
				result.TransactionType = m2.Groups["TransactionType"].Value.Trim();
			}

			// The greedy .+ stretches the name to the last "ACT:" in the text.
			m2 = Regex.Match(s, @"(BEN|FROM|TO):(?<PartnerName>.+) ACT:", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m2.Success)
			{
				result.TransactionPartnerName = m2.Groups["PartnerName"].Value.Trim();
			}
			if (string.IsNullOrEmpty(result.TransactionPartnerName))
			{
				m2 = Regex.Match(s, @"(ORD|FAV):(?<PartnerName>.+) RE:", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m2.Success)
				{
					result.TransactionPartnerName = m2.Groups["PartnerName"].Value.Trim();
				}
			}

			// The "PL" prefix is optional and, when present, kept; "TO:PL" followed by 26 digits
			// gives a 28-character account.
			m2 = Regex.Match(s, @"(FROM|TO):(?<PartnerAccountNo>(PL|)\d{26})", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m2.Success)
			{
				result.TransactionPartnerAccountNo = m2.Groups["PartnerAccountNo"].Value.Trim();
			}
			if (string.IsNullOrEmpty(result.TransactionPartnerAccountNo))
			{
				// The account here runs to the next space, so it takes any characters, not only
				// digits.
				m2 = Regex.Match(s, @"ACT:(?<PartnerAccountNo>[^ ]+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m2.Success)
				{
					result.TransactionPartnerAccountNo = m2.Groups["PartnerAccountNo"].Value.Trim();
				}
			}

			// This takes everything after the first "INFO:" up to the end of the text.
			m2 = Regex.Match(s, @"INFO:(?<PaymentDetails>.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m2.Success)
			{
				result.TransactionPaymentDetails = m2.Groups["PaymentDetails"].Value.Trim();
			}
			if (string.IsNullOrEmpty(result.TransactionPaymentDetails))
			{
				// The greedy .+ ends the details at the last FROM: or TO: tag.
				m2 = Regex.Match(s, @"RE:(?<PaymentDetails>.+)(FROM|TO):", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m2.Success)
				{
					result.TransactionPaymentDetails = m2.Groups["PaymentDetails"].Value.Trim();
				}
			}

			return result;
		}
	}
}
