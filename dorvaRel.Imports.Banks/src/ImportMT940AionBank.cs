/*
 * Sets up the shared MT940 importer base for one bank. Input is read as UTF-8, dates as
 * day/month/year in Polish culture, and transactions are treated as newest-first. The statement
 * format is built from an empty string, a dash and a "\n" line break. Transaction translation is
 * handed straight to the base class.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Globalization;
using System.Text;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940AionBank : ImportMT940BankBase
	{
		public ImportMT940AionBank()
		{
			DateTimeFormat = "dd/MM/yyyy";
			Encoding = System.Text.Encoding.UTF8;
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			NewestTransactionsOnTop = true;
		}

		public override string ImporterName
		{
			get
			{
				return "Aion Bank";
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
				// The getter ignores any value stored through the setter and builds a new format
				// on every read.
				return new GenericFormat(new Separator(new string[] {""}), new Separator(new string[] { "-"}), new Separator(new string[] {""}), "\n");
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

		protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
		{
			return base.TranslateTransaction(csm, t);
		}
	}
}
