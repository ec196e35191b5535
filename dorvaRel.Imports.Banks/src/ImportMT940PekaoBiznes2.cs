/*
 * Configures a second PekaoBiznes24 MT940 variant. Its code-to-detail mapping mirrors the
 * PekaoBiznes24 importer, with "^" in place of "<", and it also treats the newest transactions as
 * listed first. The other differences are the ibm852 encoding and the "*" fourth argument to
 * GenericFormat. No translation step is overridden.
 */
using System.Globalization;
using System.Text;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940PekaoBiznes2 : ImportMT940BankBase
    {
        public ImportMT940PekaoBiznes2()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            // ibm852 is a different code page from windows-1250, so the same bytes decode to
            // different Polish letters under each.
            Encoding = Encoding.GetEncoding("ibm852");
            NewestTransactionsOnTop = true;
            // Same character as the prefix of each code registered below.
            Separator = "^";
        }

        public override string ImporterName
        {
            get { return "PekaoBiznes24 (2)"; }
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
                var transactionTag = new Separator(new[] { "-" });
                var closingBalanceTag = new Separator(new[] { "" });

                // Passes "*" as the fourth argument, where the first PekaoBiznes24 importer passes
                // none.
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
                // Default limits; six codes map to Text (^20 to ^25) and six to AccountId.
                var returnValue = new MT940Params();
                
                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "^00");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^25");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^27");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^28");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^29");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^32");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^33");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^34");
                returnValue.AddCodeFor(MT940TrDetail.CurrencyCode, "^38");

                return returnValue;
            }
            set
            {
                base.MT940Params = value;
            }
        }
    }
}
