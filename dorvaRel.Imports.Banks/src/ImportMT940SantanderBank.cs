/*
 * Configures the shared MT940 import under the name "Erste Bank", with UTF-8 text, Polish culture
 * and ">" as the separator. It is the only importer in this group that overrides
 * TemplateDescription.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940SantanderBank : ImportMT940BankBase
	{
		public ImportMT940SantanderBank()
		{
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding=System.Text.Encoding.UTF8;
			Separator = ">";
        }

		public override string ImporterName
		{
			get
			{
				return "Erste Bank";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "MT940 rozszerzony";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// The format is bounded by "{" and "-}" and uses a bare "\n" line break, unlike
				// the "\r\n" of the iBiznes variant.
				return new GenericFormat(new Separator("{"), new Separator("-}"), new Separator(""), "\n", true);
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
				// Only codes 20, 31 and 32 are mapped, with one code per detail.
				MT940Params mT940Params = new MT940Params();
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
