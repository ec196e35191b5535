/*
 * Imports general HSBC GB MT940 files. It registers no subfield codes, so the partner data comes
 * from the raw transaction description, which is matched against two tagged patterns after the
 * base translation.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940HSBC_GENERAL_GB : ImportMT940BankBase
    {
        public ImportMT940HSBC_GENERAL_GB() : base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.Encoding = Encoding.UTF8;
            // This decimal comma pairs with the pl-PL culture set on the next line.
            this.DecimalSeparator = ",";
            this.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("pl-PL");
        }
        public override String ImporterName
        {
            get
            {
                return "HSBC - GB - ogólny";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                return new GenericFormat(
                    new Separator(""),
                    new Separator("-"),
                    new Separator(""),
                    "\n"
                );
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
                // The parameters are empty, so no detail codes are mapped. TranslateTransaction
                // below recovers the partner fields from t.Description instead.
                return new MT940Params();
            }
            set
            {
                base.MT940Params = value;
            }
        }
        protected override TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            var tb = base.TranslateTransaction(csm, t);

            var des = t.Description;

            // This takes the text between "DbAcct/" and the next "/". For example, "…/DbAcct/12345
            // /…" yields "12345". Only the first match counts. When there is no match, the value
            // set by the base translation stays.
            var m = Regex.Match(des, @"DbAcct/(?<PartnerAccountNo>[^/]+)/", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (m.Success)
            {
                tb.TransactionPartnerAccountNo = m.Groups["PartnerAccountNo"].Value.Trim();
            }

            // In the same way, the text between "ROC/" and the next "/" overrides the partner name
            // when it is present.
            m = Regex.Match(des, @"ROC/(?<PartnerName>[^/]+)/", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (m.Success)
            {
                tb.TransactionPartnerName = m.Groups["PartnerName"].Value.Trim();
            }

            return tb;
        }
    }
}
