/*
 * Configures the shared MT940 import for PKO Biznes statements, which use "~" between subfields
 * and IBM 852 text. The getters rebuild the format and subfield map on each read.
 * TranslateTransaction puts the two dates in order and strips the "˙" character from three text
 * fields of every transaction the base returns.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;
using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940PKOBIZNES : ImportMT940BankBase
	{
		public ImportMT940PKOBIZNES()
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
				return "PKO Biznes";
			}
		}

		/// <summary>
		/// Each read returns a new object, and the setter only forwards to the base.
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
				// Unlike the ">"-based PKO map, this map has no 00 payee-name code and takes
				// booking text from 38 only. Codes 20 to 25 all feed transDetail.
				MT940Params mT940Params = new MT940Params();
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~20");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~21");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~22");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~23");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~24");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "~25");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, "~38");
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
			// The date parts are compared, and a later operation day is swapped with the booking
			// date, so the operation never ends up after the booking.
			var date = transactionBase.TransactionOperationDate.Date;
			//roznica wystepuje zazwyczaj dla transakcji nocnych
			if (date > transactionBase.TransactionBookingDate.Date) {
				transactionBase.TransactionOperationDate = transactionBase.TransactionBookingDate;
				transactionBase.TransactionBookingDate = date;
			}
			// "˙" is removed wherever it appears, then surrounding whitespace is trimmed. These
			// calls require that the base leaves none of the three fields null.
			transactionBase.TransactionDescription = transactionBase.TransactionDescription.Replace("˙", "").Trim();
			transactionBase.TransactionPartnerName = transactionBase.TransactionPartnerName.Replace("˙", "").Trim();
			transactionBase.TransactionPaymentDetails = transactionBase.TransactionPaymentDetails.Replace("˙", "").Trim();
			return transactionBase;
		}
	}
}
