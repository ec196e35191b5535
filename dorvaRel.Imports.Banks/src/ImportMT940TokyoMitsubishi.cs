/*
 * Configures the shared MT940 import for Tokyo Mitsubishi statements with Windows-1250 text and
 * Polish culture. No Separator is assigned, so the value held by the base class stays in force.
 */
using Raptorious.SharpMt940Lib.Mt940Format;
using Raptorious.SharpMt940Lib;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940TokyoMitsubishi : ImportMT940BankBase
	{
		public ImportMT940TokyoMitsubishi()
		{
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
        }

		public override string ImporterName
		{
			get
			{
				return "Tokyo Mitsubishi";
			}
		}

		public override GenericFormat GenericFormat
		{
			get
			{
				// This format passes "\r\n" as its line end.
				return new GenericFormat(new Separator("BOTKPLPW"), new Separator("940"), new Separator(""), "\r\n");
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
				// No subfield codes are registered, and a new empty map is returned on every read.
				return new MT940Params();
			}
			set
			{
				base.MT940Params = value;
			}
		}
	}
}
