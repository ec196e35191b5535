/*
 * Configures the shared MT940 import for the "Erste Bank - iBiznes" export, with Windows-1250
 * text, Polish culture and ">" as the subfield separator. The format and subfield map are rebuilt
 * on every read.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940SantanderIBiznes : ImportMT940BankBase
	{
		public ImportMT940SantanderIBiznes()
		{
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
			Separator = ">";
        }

		public override string ImporterName
		{
			get
			{
				return "Erste Bank - iBiznes";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// It uses the same braces as the UTF-8 "Erste Bank" importer, but with "\r\n" line
				// ends.
				return new GenericFormat(new Separator("{"), new Separator("-}"), new Separator(""), "\r\n", true);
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
				// This adds code 00 for the payee name, which the "Erste Bank" map lacks.
				mT940Params.AddCodeFor(MT940TrDetail.payeeNameInner, ">00");
				mT940Params.AddCodeFor(MT940TrDetail.transDetail, ">20");
				mT940Params.AddCodeFor(MT940TrDetail.bookingTextInner, ">31");
				mT940Params.AddCodeFor(MT940TrDetail.payeeAccountInner, ">32");
				return mT940Params;
			}
			set
			{
				base.MT940Params = value;
			}
		}
	}
}
