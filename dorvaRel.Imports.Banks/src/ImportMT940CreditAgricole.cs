/*
 * Imports windows-1250 MT940 statements for one bank and pulls out fields the base translation
 * leaves unfilled. The description is flattened to one line with single spaces, then Polish labels
 * are searched. A leading ">00" line gives the transaction type. The sign of the amount picks
 * sender or recipient labels for the partner name and account. A chain of detail patterns sets the
 * payment details, and each later match overwrites an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940CreditAgricole : ImportMT940BankBase
	{
		public ImportMT940CreditAgricole()
		{
			DateTimeFormat = "dd/MM/yyyy";
			Encoding = Encoding.GetEncoding("windows-1250");
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			Separator = "";
		}

		public override string ImporterName
		{
			get
			{
				return "Credit Agricole";
			}
		}

		public override Raptorious.SharpMt940Lib.Mt940Format.GenericFormat GenericFormat
		{
			set
			{
				base.GenericFormat = value;
			}
			get
			{
				return new Raptorious.SharpMt940Lib.Mt940Format.GenericFormat(new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] {""}), new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] {"-"}), new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] {""}));
			}
		}

		public override Raptorious.SharpMt940Lib.MT940Params MT940Params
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
			// Turning CRLF into spaces and collapsing repeated spaces lets each label pattern
			// match across line wraps; for example, "Nadawca  X\r\nRachunek" becomes "Nadawca X
			// Rachunek".
			s = s.Replace("\r\n", " ");
			s = Regex.Replace(s, @"[ ]{2,}", " ");

			
			{
				// This matches the raw description, not the flattened one, so the type stops at
				// the first line break.
				var m = Regex.Match(t.Description, @"^>00(?<TransactionType>[^\r\n]+)(\r\n|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m.Success)
				{
					result.TransactionType = m.Groups["TransactionType"].Value.Trim();
					// The three-character ">00" marker is removed only when the description starts
					// with it.
					if (result.TransactionDescription.StartsWith(">00"))
						result.TransactionDescription = result.TransactionDescription.Remove(0, 3).Trim();

				}
			}

			// Positive amounts read the sender labels; zero and negative amounts read the
			// recipient labels.
			if (result.TransactionAmount > 0)
			{
				// The \s* between letters lets a label match even when spaces appear inside it.
				// The greedy .+ runs to the last "Rachunek nadawcy" label in the text.
				var m = Regex.Match(s, @"N\s*a\s*d\s*a\s*w\s*c\s*a (?<PartnerName>.+) R\s*a\s*c\s*h\s*u\s*n\s*e\s*k\s*n\s*a\s*d\s*a\s*w\s*c\s*y", RegexOptions.IgnoreCase | RegexOptions.Singleline);

				if (m.Success)
				{
					result.TransactionPartnerName = m.Groups["PartnerName"].Value.Trim();
				}

				// At least 26 digits, spaces or dashes must follow the label. Spaces are then
				// stripped, but dashes are kept.
				m = Regex.Match(s, @"R\s*a\s*c\s*h\s*u\s*n\s*e\s*k\s*n\s*a\s*d\s*a\s*w\s*c\s*y (?<TransactionPartnerAccountNo>[0-9 \-]{26,})", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m.Success)
				{
					result.TransactionPartnerAccountNo = m.Groups["TransactionPartnerAccountNo"].Value.Replace(" ", "").Trim();
				}
			}
			else
			{
				// The recipient name ends at the "Tytuł" label, again at its last occurrence
				// because .+ is greedy.
				var m = Regex.Match(s, @"O\s*d\s*b\s*i\s*o\s*r\s*c\s*a (?<PartnerName>.+) T\s*y\s*t\s*u\s*ł", RegexOptions.IgnoreCase | RegexOptions.Singleline);

				if (m.Success)
				{
					result.TransactionPartnerName = m.Groups["PartnerName"].Value.Trim();
				}

				m = Regex.Match(s, @"R\s*a\s*c\s*h\s*u\s*n\s*e\s*k\s*o\s*d\s*b\s*i\s*o\s*r\s*c\s*y (?<TransactionPartnerAccountNo>[0-9 \-]{26,})", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (m.Success)
				{
					result.TransactionPartnerAccountNo = m.Groups["TransactionPartnerAccountNo"].Value.Replace(" ", "").Trim();
				}
			}
			
			// Order matters here: m1 to m4 and the acceptor check each overwrite the details on
			// success, so the last rule that matches wins.
			var m1 = Regex.Match(s, @"T\s*y\s*t\s*u\s*ł\s*p\s*r\s*z\s*e\s*l\s*e\s*w\s*u (?<PaymentDetails>.+) R\s*a\s*c\s*h\s*u\s*n\s*e\s*k\s*o\s*d\s*b\s*i\s*o\s*r\s*c\s*y", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m1.Success)
			{
				result.TransactionPaymentDetails = m1.Groups["PaymentDetails"].Value.Trim();
			}

			// Matches either title label and ends at the last channel or representative-service
			// label.
			var m2 = Regex.Match(s, @"T\s*y\s*t\s*u\s*ł\s*(w\s*p\s*ł\s*a\s*t\s*y|p\s*ł\s*a\s*t\s*n\s*o\s*ś\s*c\s*i) (?<PaymentDetails>.+) (K\s*a\s*n\s*a\s*ł|U\s*s\s*ł\s*u\s*g\s*a\s*r\s*e\s*p\s*r\s*e\s*z\s*e\s*n\s*t\s*a\s*t\s*y\s*w\s*n\s*a)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m2.Success)
			{
				result.TransactionPaymentDetails = m2.Groups["PaymentDetails"].Value.Trim();
			}

			var m3 = Regex.Match(s, @"N\s*r\s*f\s*a\s*k\s*t\s*u\s*r\s*y\s*V\s*A\s*T (?<PaymentDetails>.+) K\s*w\s*o\s*t\s*a\s*V\s*A\s*T", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m3.Success)
			{
				result.TransactionPaymentDetails = m3.Groups["PaymentDetails"].Value.Trim();
			}

			var m4 = Regex.Match(s, @"T\s*y\s*\s*p\s*i\s*d\s*e\s*n\s*t\s*y\s*f\s*i\s*k\s*a\s*t\s*o\s*r\s*a\s*p\s*o\s*d\s*a\s*t\s*n\s*i\s*k\s*a (?<PaymentDetails>.+) K\s*a\s*n\s*a\s*ł", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m4.Success)
			{
				result.TransactionPaymentDetails = m4.Groups["PaymentDetails"].Value.Trim();
			}

			// Keeps everything from the "Nazwa akceptanta" label to the end of the flattened text,
			// the label included, and overrides all earlier detail matches.
			if (s.Contains("Nazwa akceptanta"))
			{
				result.TransactionPaymentDetails = s.Substring(s.IndexOf("Nazwa akceptanta"));
			}

			return result;
		}
	}
}
