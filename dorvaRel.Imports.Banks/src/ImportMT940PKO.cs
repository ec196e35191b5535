/*
 * Configures the shared MT940 import for PKO statements. The constructor sets the day/month/year
 * date pattern, IBM 852 text encoding, Polish culture and ">" as the subfield separator. The two
 * property getters build a fresh format and subfield map on every read. TranslateTransaction then
 * adjusts the dates of each transaction the base class produces.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940PKO : ImportMT940BankBase
	{
		public ImportMT940PKO()
		{
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("ibm852"); //MS Dos
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Separator = ">";
        }

		public override string ImporterName
		{
			get
			{
				return "PKO";
			}
		}

		/// <summary>
		/// Each read returns a new GenericFormat, and the setter only passes its value on to the
		/// base.
		/// </summary>
		public override GenericFormat GenericFormat
		{
			get
			{
				return new GenericFormat(new Separator(""), new Separator("-"), new Separator(""), "*");
			}
			set
			{
				base.GenericFormat = value;
			}
		}

		public override MT940Params MT940Params
		{
			get
			{
				// Every code starts with the ">" assigned to Separator. Codes 20 to 25 all go to
				// transDetail, 30 and 31 to booking text, and 32 and 33 to the payee account.
				MT940Params mT940Params = new MT940Params();
				mT940Params.AddCodeFor(MT940TrDetail.payeeNameInner, ">00");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">20");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">21");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">22");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">23");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">24");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">25");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, ">30");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, ">31");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, ">32");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, ">33");
				return mT940Params;
			}
			set
			{
				base.MT940Params = value;
			}
		}

		protected override TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
		{
			TransactionBase transactionBase = base.TranslateTransaction(csm, t);
			// Only the date parts are compared, so different times on the same day never cause a
			// swap. If the operation falls on the 3rd and the booking on the 2nd, the operation
			// date takes the full booking value and the booking date takes the operation day at
			// midnight.
			var date = transactionBase.TransactionOperationDate.Date;
			//roznica wystepuje zazwyczaj dla transakcji nocnych
			if (date > transactionBase.TransactionBookingDate.Date) {
				transactionBase.TransactionOperationDate = transactionBase.TransactionBookingDate;
				transactionBase.TransactionBookingDate = date;
			}
			return transactionBase;
		}
	}
}
