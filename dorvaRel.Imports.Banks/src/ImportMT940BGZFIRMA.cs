/*
 * Imports windows-1250 MT940 files for one bank and builds each transaction itself instead of
 * refining the base translation. ProcessBankStatments runs the base processing and then drops any
 * transaction whose description contains a newline followed by "-}". Translation uses the entry
 * date, or the value date when the entry date is absent, for both booking and posting. The amount
 * is signed by debit/credit, the balance stays zero, and the partner, account and details fields
 * stay empty.
 */
using System;
using System.Linq;

using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using ITransaction;



namespace dorvaRel.Imports.Banks
{
	public class ImportMT940BGZFIRMA : ImportMT940BankBase
	{
		
			
		public ImportMT940BGZFIRMA()
		{
			DateTimeFormat = "dd/MM/yyyy";
			CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
			Encoding = System.Text.Encoding.GetEncoding("windows-1250");
		}

		public override string ImporterName
		{
			get
			{
				return "eBGŻ dla Firm";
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
				return new GenericFormat(new Separator(new string[] {""}), new Separator(new string[] {"-"}), new Separator(new string[] {""}), "\n");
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


		protected override void ProcessBankStatments()
		{
			base.ProcessBankStatments();
			// This must follow the base call, which fills the list that the filter narrows.
			_transactions = _transactions.Where(w => !w.TransactionDescription.Contains("\n-}")).ToList(); 
		}
		
		protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
		{
			string result_TransactionBankName = "";

			// The description must be at least nine characters long for Substring(9). For example,
			// "ABCDEFGHIpay?ref" becomes "pay" and "ref" on separate lines.
			string TransactionDescription = t.Description.Substring(9).Replace("?", Environment.NewLine).Trim();

			DateTime result_TransactionBookingDate = t.EntryDate ?? t.ValueDate;
			DateTime result_TransactionPostingDate = t.EntryDate ?? t.ValueDate;

			// Credits keep their amount and every other mark is negated; for example, 100.00 as a
			// debit becomes -100.00.
			decimal result_TransactionAmount = t.DebitCredit == DebitCredit.CR ? t.Amount.Value : -1 * t.Amount.Value;
			decimal result_TransactionBalance = 0.0M;

			// The type comes straight from the parsed details, with no fallback when it is empty.
			string result_TransactionType = t.Details.TransactionType;
			string result_TransactionDescription = TransactionDescription;
			string result_TransactionPartnerName = string.Empty;

			string result_TransactionPartnerAccountNo = "";
			string result_TransactionPaymentDetails = "";

			return new TransactionBase(result_TransactionBankName, result_TransactionBookingDate, result_TransactionPostingDate, result_TransactionAmount, result_TransactionBalance, result_TransactionType, result_TransactionDescription, result_TransactionPartnerName, result_TransactionPartnerAccountNo, result_TransactionPaymentDetails); 
		}
	}
}
