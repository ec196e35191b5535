/*
 * Configures an MT940 importer for ING Business Online exports. It uses IBM852 encoding, Polish
 * culture and the "~" subfield separator, and it flags both statements and transactions as newest
 * first. MT940Params sets the line lengths and maps each "~nn" code to a transaction detail.
 * ProcessBankStatments lets the base class build the transaction list, then filters it.
 */
using dorvaRel.Imports;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940INGBUSINESSONLINE : ImportMT940BankBase
    {
        #region Konstruktor
        public ImportMT940INGBUSINESSONLINE()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("ibm852");
            StatementsInDESCOrder = true;
            NewestTransactionsOnTop = true;
            Separator = "~";
        }
        #endregion

        public override string ImporterName
        {
            get
            {
                return "INGBusinessOnline";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                // Messages have no opening marker and end with "-". The fourth argument "*" is
                // passed to GenericFormat unchanged.
                var pref = new Separator("");
                var trailer = new Separator("-");
                var post = new Separator("");
                return new GenericFormat(pref, trailer, post, "*");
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
                MT940Params mt940Params = new MT940Params();

                mt940Params.MaxLineLength = -1;
                // Description and partner name subfields are capped at 27 characters, while the
                // general limit is set to -1.
                mt940Params.MaxLineLengthDescription = 27;
                mt940Params.MaxLineLengthName = 27;

                // "~20" to "~28" all collect into PaymentDetails, "~29" alone is the Description,
                // "~38" goes to Inf, and "~32", "~33", "~62" and "~63" all go to PartnerName.
                mt940Params.AddCodeFor(MT940TrDetail.StorageOfTransaction, new string[] { "~00" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~20" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~21" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~22" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~23" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~24" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~25" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~26" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~27" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "~28" });
                mt940Params.AddCodeFor(MT940TrDetail.Description, new string[] { "~29" });
                mt940Params.AddCodeFor(MT940TrDetail.Inf, new string[] { "~38" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "~32" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "~33" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "~62" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "~63" });

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override void ProcessBankStatments()
        {
            //usuwamy transakcje w ktorych amount=0.0
            base.ProcessBankStatments();

            // These filters run only after the base call has filled _transactions, so calling the
            // base first is required. Decimal equality ignores scale, so 0.00m is dropped too.
            _transactions = _transactions.Where(w => w.TransactionAmount != 0.0m).ToList();
            // The comparison is exact and case-sensitive: "nonref" or a null reference number is
            // kept.
            _transactions = _transactions.Where(w => w.TransactionRefNumber != "NONREF").ToList();
        }
    }
}
