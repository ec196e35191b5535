/*
 * Imports mBank CompanyNet MT940 files encoded in ISO-8859-2 and takes transaction details from
 * the description text. MT940Params registers no codes, and the constructor leaves Separator at
 * whatever the base sets. TranslateTransaction joins the description lines with spaces. Four
 * patterns then each read a labelled segment up to ";" and replace the type, partner name, partner
 * account and payment details whenever the matching label is present.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940mBankCompanyNet : ImportMT940BankBase
    {
        
        public ImportMT940mBankCompanyNet()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = Encoding.GetEncoding("iso-8859-2");
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            
        }

        public override string ImporterName
        {
            get { return "mBank CompanyNet"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var openingBalanceTag = new Separator(new[] { "" });
                var transactionTag = new Separator(new[] { "-" });
                var closingBalanceTag = new Separator(new[] { "" });

                // Passes "\n" as the fourth argument, where the other importers pass "*" or
                // nothing.
                return new GenericFormat(openingBalanceTag, transactionTag,
                                         closingBalanceTag, "\n");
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
                return new MT940Params();
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {

            var retVal = base.TranslateTransaction(csm, t);
            // Only CRLFs are replaced; unlike PekaoBiznes24 (3), runs of spaces are not collapsed.
            var description = t.Description.Replace("\r\n", " ");
            // Matches three digits, a space, then the type up to the first ";", and only at the
            // very start of the text.
            Match match = Regex.Match(description,
                                      "^\\d{3} (?<TransactionType>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionType = match.Groups["TransactionType"].Value.Trim();
            }

            // Not anchored, so the first "OD:" or "DLA:" anywhere in the text wins; for example,
            // "DLA: Partner A;" gives "Partner A".
            match = Regex.Match(description,
               "(OD|DLA): (?<PartnerName>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionPartnerName = match.Groups["PartnerName"].Value.Trim();
            }

            // Matches "Z RACH.:" or "NA RACH.:" and keeps everything up to the next ";", inner
            // spaces included, trimmed only at the ends.
            match = Regex.Match(description,
               "(Z|NA) RACH\\.: (?<PartnerAccountNo>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionPartnerAccountNo = match.Groups["PartnerAccountNo"].Value.Trim();
            }

            match = Regex.Match(description,
              "TYT\\.: (?<PaymentDetails>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionPaymentDetails = match.Groups["PaymentDetails"].Value.Trim();
            }

            return retVal;

        }

    }
}
