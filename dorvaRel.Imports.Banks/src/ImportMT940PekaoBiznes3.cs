/*
 * Imports a third PekaoBiznes24 MT940 variant whose details are read from the raw description
 * text, not from coded subfields. MT940Params registers no codes and the separator is empty.
 * TranslateTransaction then flattens the description to one line and pulls the transaction type,
 * partner name and payment details out of segments that end in semicolons. Each field is
 * overwritten only when its pattern matches; otherwise the base value stays.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940PekaoBiznes3 : ImportMT940BankBase
    {
        public ImportMT940PekaoBiznes3()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            Separator = "";
        }
        public override string ImporterName
        {
            get { return "PekaoBiznes24 (3)"; }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var openingBalanceTag = new Separator(new[] { "" });
                var transactionTag = new Separator(new[] { "-" });
                var closingBalanceTag = new Separator(new[] { "" });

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
                // No codes are registered; the type, partner name and payment details come from
                // the regex matches in TranslateTransaction.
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
            // Each CRLF becomes a space and any run of two or more spaces shrinks to one, so a
            // label split across lines still matches. Each pattern expects exactly one space after
            // "DLA:" or "TYT.:".
            var description = Regex.Replace(t.Description.Replace("\r\n", " "), "[ ]{2,}", " ");
            // Anchored at the start: four digits, a space, then text up to the first ";". For
            // example, "0123 Transfer; DLA: Partner A; TYT.: Invoice 7;" gives type "Transfer",
            // partner "Partner A" and details "Invoice 7".
            var match = Regex.Match(description,
                                      "^\\d{4} (?<TransactionType>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionType = match.Groups["TransactionType"].Value.Trim();
            }

            match = Regex.Match(description,
               "DLA: (?<PartnerName>[^;]+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                retVal.TransactionPartnerName = match.Groups["PartnerName"].Value.Trim();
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
