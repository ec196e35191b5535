/*
 * Configures an extended MT940 importer that reads windows-1250 text and uses "?" as the sub-field
 * separator. Statement blocks are cut by "{" and "-}", with CRLF line breaks. Four "?" codes are
 * mapped to transaction detail kinds. Transaction translation is left entirely to the base class.
 */
using System.Text;
using ITransaction;
using Raptorious.SharpMt940Lib;
using System.Globalization;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940SantanderBank2 : ImportMT940BankBase
	{
		public ImportMT940SantanderBank2()
		{
			DateTimeFormat = "dd/MM/yyyy";
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			Encoding = Encoding.GetEncoding("windows-1250");
			Separator = "?";
		}

		public override string ImporterName
		{
			get
			{
				return "Erste Bank (2)";
			}
		}

		public override string TemplateDescription
		{
			get
			{
				return "MT940 rozszerzony";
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
				// Unlike the other formats, this one passes CRLF and a final true argument to the
				// library's format.
				return new Raptorious.SharpMt940Lib.Mt940Format.GenericFormat(new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] { "{" }), new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] { "-}" }), new Raptorious.SharpMt940Lib.Mt940Format.Separator(new string[] { "" }), "\r\n", true);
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
				// Only four codes are mapped: "?00" to institution, "?20" to description, "?31" to
				// account id and "?32" to owner name. A new set is built on each read.
				var result = new MT940Params();
				result.AddCodeFor(MT940TrDetail.AccountServicingInstitution, new[] { "?00" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "?20" });
				result.AddCodeFor(MT940TrDetail.AccountId,                   new[] { "?31" });
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "?32" });
				return result;
			}
		}
	}
}
