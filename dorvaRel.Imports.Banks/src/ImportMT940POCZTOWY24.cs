/*
 * Configures the shared MT940 import for Pocztowy24 statements: Windows-1250 text, Polish culture,
 * day/month/year dates and "<" as the subfield separator. There is no TranslateTransaction
 * override, so transactions come out exactly as the base class builds them.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940POCZTOWY24 : ImportMT940BankBase
	{
		public ImportMT940POCZTOWY24()
		{
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Separator = "<";
        }

		public override string ImporterName
		{
			get
			{
				return "Pocztowy24";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// A new GenericFormat is built on each read, and assignments go only to the base.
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
				// Codes 20 to 25 map to transDetail, 31 to booking text, and 32 and 33 to the
				// payee account, each prefixed with the "<" separator.
				MT940Params mT940Params = new MT940Params();
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<20");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<21");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<22");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<23");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<24");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "<25");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, "<31");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "<32");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "<33");
				return mT940Params;
			}
			set
			{
				base.MT940Params = value;
			}
		}
	}
}
