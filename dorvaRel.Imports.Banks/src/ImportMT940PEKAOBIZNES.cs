/*
 * Configures the MT940 import for PekaoBiznes24 statements that use "<" codes. It differs from the
 * other "<" importers in three settings. NewestTransactionsOnTop is true, GenericFormat is built
 * from the three separators alone, and MT940Params keeps its default line limits. Account codes
 * are <27 to <29 and <32 to <34, and no code maps to RefNumber.
 */
using System.Text;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Globalization;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940PEKAOBIZNES : ImportMT940BankBase
    {
        public ImportMT940PEKAOBIZNES()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Encoding = Encoding.UTF8;
            // Tells the base that the file lists the newest transaction first; the PekaoBiznes24
            // (2) importer sets the same flag.
            NewestTransactionsOnTop = true;
            Separator = "<";
        }

        public override string ImporterName
        {
            get { return "PekaoBiznes24"; }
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

                // Uses the three-argument constructor, where most other importers pass "*" or "\n"
                // as a fourth argument.
                return new GenericFormat(openingBalanceTag, transactionTag,
                                         closingBalanceTag);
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
                // Plain constructor with no MaxLineLength overrides, unlike Millenet, Nest and
                // mBank.
                var returnValue = new MT940Params();

                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "<00");
                // Text comes from <20 to <25 only; <26 is not mapped here.
                returnValue.AddCodeFor(MT940TrDetail.Text, "<20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "<25");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<27");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<28");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<29");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<32");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<33");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "<34");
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
