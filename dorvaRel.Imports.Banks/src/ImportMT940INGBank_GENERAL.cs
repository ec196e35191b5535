/*
 * Imports general ING Bank MT940 files. It uses US culture, CRLF line endings and no subfield
 * codes. After the base translation, the raw description is flattened and parsed for CNTP
 * (counterparty) and REMI/USTD (remittance) tags. A combined pattern is tried first, with separate
 * patterns as a fallback.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940INGBank_GENERAL : ImportMT940BankBase
    {
        public ImportMT940INGBank_GENERAL() : base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.Encoding = Encoding.UTF8;
            this.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-US");
        }
        public override String ImporterName
        {
            get
            {
                return "ING Bank - ogólny";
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
                    "\r\n"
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
            // Line breaks are removed and runs of whitespace are collapsed to one space, so tags
            // split across lines can still match.
            des = des.Replace("\r", "").Replace("\n", "");
            des = Regex.Replace(des, @"\s{2,}", " ");

            // The \s* between the letters of REMI and USTD tolerate spaces left where a line break
            // fell inside a tag. For example, "CNTP/PL11/INGB/ACME ///REMI/USTD//INV 7" gives
            // account "PL11", name "ACME" and details "INV 7". The SWIFT group is matched but not
            // stored.
            var m = Regex.Match(des, @"CNTP/(?<PartnerAccountNo>[^/]+)/(?<SWIFT>[^/]+)/(?<PartnerName>[^/]+)\s*/\s*/\s*/\s*R\s*E\s*M\s*I\s*/\s*U\s*S\s*T\s*D\s*/\s*/(?<PaymentDetails>.+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (m.Success)
            {
                tb.TransactionPartnerAccountNo = m.Groups["PartnerAccountNo"].Value.Trim();
                tb.TransactionPartnerName = m.Groups["PartnerName"].Value.Trim();
                tb.TransactionPaymentDetails = m.Groups["PaymentDetails"].Value.Trim();
            }
            else
            {
                // The fallback sets the partner fields and payment details independently, so a
                // description holding only one of the two still fills that part.
                m = Regex.Match(des, @"CNTP/(?<PartnerAccountNo>[^/]+)/(?<SWIFT>[^/]+)/(?<PartnerName>[^/]+)\s*/\s*/", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (m.Success)
                {
                    tb.TransactionPartnerAccountNo = m.Groups["PartnerAccountNo"].Value.Trim();
                    tb.TransactionPartnerName = m.Groups["PartnerName"].Value.Trim();
                }

                // PaymentDetails takes everything after "REMI/USTD//" to the end of the flattened
                // text.
                m = Regex.Match(des, @"R\s*E\s*M\s*I\s*/\s*U\s*S\s*T\s*D\s*/\s*/(?<PaymentDetails>.+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (m.Success)
                {
                    tb.TransactionPaymentDetails = m.Groups["PaymentDetails"].Value.Trim();
                }
            }

            return tb;
        }
    }
}
