/*
 * Configures the MT940 import for Nest Bank statements. Its settings match the Millenet Biznes
 * importer code for code, including the "-" transaction split, the 35-character description and
 * name limits and the "<10" RefNumber mapping. The only difference is that files are read as UTF-8
 * instead of windows-1250. No parsing step is overridden, so the base does all translation with
 * these values.
 */
using System.Globalization;
using System.Text;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940NestBank : ImportMT940BankBase
    {
        public ImportMT940NestBank()
        {
            DateTimeFormat = "dd/MM/yyyy";
            // UTF-8 here; switching to a code page would change how non-ASCII characters in
            // descriptions decode.
            Encoding = Encoding.UTF8;
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Separator = "<";

        }

        public override string ImporterName
        {
            get { return "Nest Bank"; }
        }

        public override string TemplateDescription
        {
            get { return "MT940 (Multicash)"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                // Only the transaction separator carries a value; the opening and closing balance
                // separators are empty strings.
                var openingBalanceTag = new Separator(new[] { "" });
                var transactionTag = new Separator(new[] { "-" });
                var closingBalanceTag = new Separator(new[] { "" });

                return new GenericFormat(openingBalanceTag, transactionTag,
                                         closingBalanceTag, "*");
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
                // Each read returns a new instance with these limits and the mapping below.
                var returnValue = new MT940Params
                    {
                        MaxLineLength = -1,
                        MaxLineLengthDescription = 35,
                        MaxLineLengthName = 35,
                    };

                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "<00");

                returnValue.AddCodeFor(MT940TrDetail.RefNumber, "<10");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<25");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<26");
                // Four codes feed AccountId: <27, <28, <29 and <60.
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<27");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<28");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<29");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<60");
                returnValue.AddCodeFor(MT940TrDetail.CurrencyCode, "<38");

                return returnValue;
            }
            set
            {
                base.MT940Params = value;
            }
        }
    }
}
