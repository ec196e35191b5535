/*
 * Configures the MT940 import for BNP Paribas statements and then refines each parsed transaction.
 * The constructor fixes the date format, windows-1250 encoding, Polish culture and "^" as the
 * separator. The GenericFormat and MT940Params getters tell the shared base how to split
 * statements and which "^" codes feed which transaction detail. TranslateTransaction runs after
 * the base translation and overwrites the partner account and name only when the raw description
 * has lines with the expected labels.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940BNPParibas : ImportMT940BankBase
    {
        public ImportMT940BNPParibas()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Separator = "^";
        }

        public override string ImporterName
        {
            get { return "BNP Paribas (BusinessPl@net)"; }
        }

        public override string TemplateDescription
        {
            get { return "Wyciąg bankowy MT940"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var openingBalanceTag = new Separator(new[] { "" });
                // Unlike the other importers, which split transactions on "-", this one starts a
                // new transaction at ":20:1".
                var transactionTag = new Separator(new[] { ":20:1" });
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
                // Builds a fresh instance on each read; several codes feed one detail, eight for
                // Text and three for AccountId.
                var returnValue = new MT940Params();
                returnValue.AddCodeFor(MT940TrDetail.TransactionDate, "^00");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^20");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^21");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^22");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^23");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^24");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^25");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^26");
                returnValue.AddCodeFor(MT940TrDetail.Text, "^27");
                returnValue.AddCodeFor(MT940TrDetail.CurrencyCode, "^31");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^32");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^33");
                returnValue.AddCodeFor(MT940TrDetail.AccountId, "^62");
                returnValue.AddCodeFor(MT940TrDetail.CurrencyCode, "^38");

                return returnValue;
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {

            // The base fills the defaults first; the two matches below replace a field only on
            // success, so a description without those lines keeps the base values.
            var retVal = base.TranslateTransaction(csm, t);
            var description = t.Description;
            // Multiline makes ^ and $ work per line, so the account must fill a whole line after
            // "ACC:" with digits, spaces and hyphens. For example, "ACC:12 3456-78" gives "12
            // 3456-78", and a bare "ACC:" line yields an empty account.
            Match match = Regex.Match(description,
                                      "^ACC:(?<PartnerAccountNo>[0-9 \\-]*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            
            if (match.Success)
            {
                retVal.TransactionPartnerAccountNo = match.Groups["PartnerAccountNo"].Value.Trim();
            }

            // Only the first "Dla:" or "Od:" line counts, in any letter case; Trim drops the
            // surrounding spaces and any trailing carriage return that [^\n]* captured.
            match = Regex.Match(description,
                                      "^(Dla|Od):(?<PartnerName>[^\\n]*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            if (match.Success)
            {
                retVal.TransactionPartnerName = match.Groups["PartnerName"].Value.Trim();
            }
            
            return retVal;

        }

    }
}
