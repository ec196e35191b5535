/*
 * Configures the shared MT940 import for PKO Biznes virtual-account statements, using "~"
 * subfields and IBM 852 text. After the base builds a transaction, TranslateTransaction orders the
 * operation and booking dates. For partner accounts marked "SWRK", it also copies the tail of the
 * account number into the payment details.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;
using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940PKOBiznesMassPayment : ImportMT940BankBase
	{
		public ImportMT940PKOBiznesMassPayment()
		{
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("ibm852"); //MS Dos
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Separator = "~";
        }

		public override string ImporterName
		{
			get
			{
				return "PKO Biznes (rachunki wirtualne)";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// Unlike the other PKO formats, this one passes no fourth argument to
				// GenericFormat.
				return new GenericFormat(new Separator(""), new Separator("-"), new Separator(""));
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
				// Code 63 is registered for the payee account in addition to 32 and 33, and codes
				// 20 to 25 feed transDetail.
				MT940Params mT940Params = new MT940Params();
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~20");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~21");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~22");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~23");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~24");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~25");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, "~38");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "~63");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "~32");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "~33");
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
			// If the operation day is later than the booking day, the two dates are exchanged. The
			// booking date keeps only the date part.
			var date = transactionBase.TransactionOperationDate.Date;
			//roznica wystepuje zazwyczaj dla transakcji nocnych
			if (date > transactionBase.TransactionBookingDate.Date) {
				transactionBase.TransactionOperationDate = transactionBase.TransactionBookingDate;
				transactionBase.TransactionBookingDate = date;
			}
			// For example, details "Invoice 12" with an account ending "SWRK0012345" become
			// "Invoice 12 k0012345". Empty details give "k0012345" after Trim. An account of four
			// to six characters that contains "SWRK" makes Substring throw.
			if (transactionBase.TransactionPartnerAccountNo.Contains("SWRK")) {
				transactionBase.TransactionPaymentDetails = (transactionBase.TransactionPaymentDetails + " k" + transactionBase.TransactionPartnerAccountNo.Substring(transactionBase.TransactionPartnerAccountNo.Length - 7)).Trim();
			}
			return transactionBase;
		}
	}
}
