/*
 * Configures a variant of ImportMT940BS for one cooperative bank. Input is read as ISO-8859-2
 * text, transactions are treated as oldest-first, and the importer is filed under a
 * cooperative-bank statement category. The separator is set to "<", the same character that starts
 * every code in its MT940 parameters. Those parameters map "<"-prefixed sub-field codes onto
 * transaction detail kinds, and several codes share one kind.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Globalization;
using System.Text;

namespace dorvaRel.Imports.Banks
{
	public class ImportMT940BSPuck : ImportMT940BS
	{
		public ImportMT940BSPuck()
		{
			DateTimeFormat = "dd/MM/yyyy";
			CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
			Encoding = Encoding.GetEncoding("iso-8859-2");
			NewestTransactionsOnTop = false;
			Separator = "<";
			ImporterCategory = "Wyciągi - banki spółdzielcze";
		}

		public override string ImporterName
		{
			get
			{
				return "Bank Spółdzielczy (Puck)";
			}
		}

		public override MT940Params MT940Params
		{
			set
			{
				base.MT940Params = value;
			}
			get
			{
				// A new parameter set is built on each read, so a value passed to the setter is
				// never what this getter returns.
				var result = new MT940Params();
				result.AddCodeFor(MT940TrDetail.AccountServicingInstitution, new[] { "<00" });
				// Seven codes feed the description: "<10" plus "<20" through "<25".
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<10" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<20" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<21" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<22" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<23" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<24" });
				result.AddCodeFor(MT940TrDetail.Description,                 new[] { "<25" });
				// Five codes feed the owner name: "<27" to "<29", then "<60" and "<32".
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "<27" });
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "<28" });
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "<29" });
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "<60" });
				result.AddCodeFor(MT940TrDetail.AccountOwnerName,            new[] { "<32" });
				result.AddCodeFor(MT940TrDetail.AccountId,                   new[] { "<38" });
				// "<61" is mapped to the opening balance kind.
				result.AddCodeFor(MT940TrDetail.Openingbalance,              new[] { "<61" });
				return result;
			}
		}

	}

}
