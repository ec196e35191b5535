/*
 * Configures the shared MT940 import for Sparkasse statements with Windows-1250 text, Polish
 * culture and "?" as the subfield separator. The getters return a new format and subfield map on
 * each read. Transactions are left as the base class translates them.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940SPARKASSE : ImportMT940BankBase
	{
		public ImportMT940SPARKASSE()
		{
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Separator = "?";
        }

		public override string ImporterName
		{
			get
			{
				return "Sparkasse";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// Each read builds a new object, and the setter only stores the value on the base.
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
				MT940Params mT940Params = new MT940Params();
				// Code 00 feeds payeeNameInner, while 10 feeds the separate
				// payeeNameMyConstruction detail. Only 32 maps to the payee account, and 31 maps
				// to the booking text.
				mT940Params.AddCodeFor(MT940TrDetail.payeeNameInner, "?00");
				mT940Params.AddCodeFor(MT940TrDetail.payeeNameMyConstruction, "?10");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?20");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?21");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?22");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?23");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?24");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, "?25");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, "?32");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, "?31");
				return mT940Params;
			}
			set
			{
				base.MT940Params = value;
			}
		}
	}
}
