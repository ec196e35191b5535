/*
 * Configures the MT940 import for Millenet Biznes statements; the class only sets values and
 * overrides no parsing step. The constructor picks the date format, windows-1250 encoding, Polish
 * culture and "<" as the separator. GenericFormat splits transactions at "-", and MT940Params maps
 * the "<" codes to transaction details under fixed line-length limits.
 */
using System.Globalization;
using System.Text;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940MILLENETBIZNES : ImportMT940BankBase
    {
        public ImportMT940MILLENETBIZNES()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Separator = "<";

        }

        public override string ImporterName
        {
            get { return "Millenet Biznes"; }
        }

        public override string TemplateDescription
        {
            get { return "MT940 (Multicash)"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var openingBalanceTag = new Separator(new[] { "" });
                // Only the transaction separator carries a value; the opening and closing balance
                // separators are empty strings.
                var transactionTag = new Separator(new[] { "-" });
                var closingBalanceTag = new Separator(new[] { "" });

                // Each read builds a new GenericFormat, so changes made to a returned instance
                // don't carry over to the next read.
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
                // MaxLineLength is -1, and descriptions and names are capped at 35, the same
                // values as the Nest Bank importer; mBank uses 27.
                var returnValue = new MT940Params
                    {
                        MaxLineLength = -1,
                        MaxLineLengthDescription = 35,
                        MaxLineLengthName = 35,
                    };

                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "<00");
               
                // Among these importers, only this one and Nest Bank map a code to RefNumber.
                returnValue.AddCodeFor(MT940TrDetail.RefNumber, "<10");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<25");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<26");
                // Codes <27 to <29 and <60 all feed AccountId, and <38 feeds CurrencyCode.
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
