/*
 * Configures the mBank MT940 import and post-processes its output. The constructor sets UTF-8,
 * Polish culture and "~" as the separator, and MT940Params maps the "~" codes under 27-character
 * limits. After the base builds the transaction list, ProcessBankStatments drops zero-amount and
 * "NONREF" entries. TranslateTransaction trims a leading prefix from the type and blanks a partner
 * account that is just "PL".
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
namespace dorvaRel.Imports.Banks
{
    public class ImportMT940mBank : ImportMT940BankBase
    {

        public ImportMT940mBank()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Encoding = Encoding.UTF8;
            Separator = "~";
        }

        public override string ImporterName
        {
            get { return "mBank"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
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
                // The 27-character description and name limits are shorter than the 35 used for
                // Millenet and Nest.
                var returnValue = new MT940Params
                    {
                        MaxLineLength = -1,
                        MaxLineLengthDescription = 27,
                        MaxLineLengthName = 27,
                    };

                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "~00");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~25");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~26");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~27");
                returnValue.AddCodeFor(MT940TrDetail.Text, "~28");
                // Unlike the other importers, ~29 feeds CurrencyCode and ~38 feeds Description
                // rather than CurrencyCode.
                returnValue.AddCodeFor(MT940TrDetail.CurrencyCode, "~29");
                returnValue.AddCodeFor(MT940TrDetail.Description, "~38");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "~32");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "~33");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "~62");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "~63");

                return returnValue;

            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override void ProcessBankStatments()
        {
            // The base call must run first because it fills _transactions; the filters below then
            // work on that list.
            base.ProcessBankStatments();
            // Removes entries whose amount is exactly zero, then those whose reference is the
            // literal "NONREF"; each step builds a new list.
            _transactions = _transactions.Where(w => w.TransactionAmount != 0.0M).ToList();
            _transactions = _transactions.Where(w => w.TransactionRefNumber != "NONREF").ToList();
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            var retVal = base.TranslateTransaction(csm, t);
           
            // Strips the first four characters when the type is longer than three. For example,
            // "123 Transfer" becomes "Transfer", a four-character type becomes empty and "ABC"
            // stays as it is.
            if (retVal.TransactionType.Length > 3)
            {
                retVal.TransactionType = retVal.TransactionType.Remove(0, 4);
            }

            
            // A partner account equal to "PL" alone is cleared to an empty string; any longer
            // value is kept.
            if (retVal.TransactionPartnerAccountNo == "PL")
            {
                retVal.TransactionPartnerAccountNo = "";
            }

            
            return retVal;
        }

    }
}
