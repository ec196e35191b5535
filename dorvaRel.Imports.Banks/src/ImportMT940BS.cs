/*
 * Configures an MT940 statement importer for Polish cooperative banks. The constructor sets the
 * date pattern, Polish culture, ISO-8859-2 encoding and the "<" subfield separator. GenericFormat
 * describes the message envelope, and MT940Params maps each "<nn" subfield code to the transaction
 * detail it fills. After the base class translates each parsed transaction, TranslateTransaction
 * reworks it: it moves a leading partner account number out of the description and appends the
 * extra lines of the transaction value as payment details.
 */
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940BS : ImportMT940BankBSBase
    {
        #region Konstruktor
        public ImportMT940BS()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
            Separator = "<";
            ImporterCategory = "Wyciągi - banki spółdzielcze";
        }
        #endregion

        public override string ImporterName
        {
            get
            {
                return "Bank Spółdzielczy (ogólny)";
            }
        }
        public override string TemplateDescription
        {
            get
            {
                return "MT940 (Multicash)";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                // Each message is wrapped as "{ ... -}". The getter builds a new format from these
                // literals on every read.
                var pref = new Separator("{");
                var trailer = new Separator("-}");
                var post = new Separator("");
                return new GenericFormat(pref, trailer, post);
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
                // Several codes feed one detail: "<20" to "<25" all go to PaymentDetails, and
                // "<27", "<28", "<29", "<60" and "<32" all go to PartnerName.
                MT940Params mt940Params = new MT940Params();

                mt940Params.AddCodeFor(MT940TrDetail.BankStatementsNumber, new string[] { "<10" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<20" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<21" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<22" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<23" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<24" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "<25" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "<27" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "<28" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "<29" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "<60" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "<32" });
                mt940Params.AddCodeFor(MT940TrDetail.Description, new string[] { "<38" });
                mt940Params.AddCodeFor(MT940TrDetail.TransactionRefNumber, new string[] { "<61" });

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            var tr = base.TranslateTransaction(csm, t);

            //fix tytulu mt940
            var mr = Regex.Match(t.Description, @"^((Z|Do) R-ku: ){0,1}(?<PartnerAccountNo>[0-9 \-]{26,})\r\n", RegexOptions.IgnoreCase);
            // The pattern matches only when the raw description starts with an optional "Z R-ku: "
            // or "Do R-ku: " (case-insensitive), then at least 26 digits, spaces or hyphens, then
            // CRLF. For example, "Do R-ku: 12 3456 7890 1234 5678 9012 3456\r\nRent" captures the
            // account.
            if (mr.Success)
            {
                tr.TransactionPartnerAccountNo = mr.Groups["PartnerAccountNo"].Value.Trim();
                // The cut length mr.Length is measured on t.Description, so this assumes
                // tr.TransactionDescription begins with the same text. The rest of the title is
                // kept, and the account is appended on its own line.
                tr.TransactionDescription = tr.TransactionDescription.Substring(mr.Length).Trim() + Environment.NewLine + tr.TransactionPartnerAccountNo;
            }

            // Only a multi-line value adds payment details. The first line is dropped and the rest
            // are joined with no separator, so "X\r\nAB\r\nCD" gives "ABCD".
            var split = t.Value.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            if (split.Length > 1)
            {
                tr.TransactionPaymentDetails = string.Join("", split.Skip(1).ToArray()).Trim();
                tr.TransactionDescription = tr.TransactionDescription + Environment.NewLine + tr.TransactionPaymentDetails;
            }

            // Strips the leading newline left when the description was empty before the account
            // number or payment details were appended.
            tr.TransactionDescription = tr.TransactionDescription.Trim();

            return tr;
        }
    }
}
