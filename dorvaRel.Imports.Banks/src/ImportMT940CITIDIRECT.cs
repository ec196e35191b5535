/*
 * Maps CitiDirect MT940 transactions into the program's transaction objects by reading the
 * counterparty and title from tagged text instead of numbered field codes. The base class parses
 * each message with the framing from GenericFormat and an empty MT940Params. TranslateTransaction
 * then flattens the raw description and uses the sign of the amount to choose which tags to read.
 * Partner name, account and payment details are assigned only when their regex matches, so a
 * missing tag leaves whatever the base produced.
 */
using dorvaRel.Imports;
using ITransaction.Extensions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// CitiDirect importer with no field codes; partner, account and title are cut out of
    /// slash-tagged segments such as /BO1/, /BN/ and /PY/ in the description.
    /// </summary>
    public class ImportMT940CITIDIRECT : ImportMT940BankBase
    {
        /// <summary>
        /// Sets the date pattern, Polish culture and windows-1250 decoding that the base uses to
        /// read the file; no Separator is assigned here.
        /// </summary>
        public ImportMT940CITIDIRECT()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = Encoding.GetEncoding("windows-1250");
        }

        public override string ImporterName
        {
            get
            {
                return "CitiDirect";
            }
        }

        /// <summary>
        /// A new format is built on every read, with no prefix, "-" as trailer and an empty
        /// postfix; the setter only stores into the base, so the getter never returns a value set
        /// here.
        /// </summary>
        public override GenericFormat GenericFormat
        {
            get
            {
                var pref = new Separator("");
                var trailer = new Separator("-");
                var post = new Separator("");
                return new GenericFormat(pref, trailer, post);
            }
            set
            {
                base.GenericFormat = value;
            }
        }

        /// <summary>
        /// A new, empty MT940Params is returned on every read, so no subfield codes are mapped and
        /// the detail fields are filled by the tag parsing in TranslateTransaction.
        /// </summary>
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
            // The base result is kept and refined, but the tags are searched in the raw
            // t.Description, not in the description the base built.
            var tr = base.TranslateTransaction(csm, t);
            string descr = t.Description;
            Match mr;

            // Line breaks are removed with no space in their place, so a word split across two
            // lines is joined back together; runs of spaces then shrink to one.
            descr = descr.Replace("\r\n", "");
            descr = Regex.Replace(descr, @"[ ]{2,}", " ");
            // A positive amount reads the ordering party from /BO.../OB.../BO/; any other amount,
            // including zero, reads the beneficiary from /BN/ and /BI/.
            if (tr.TransactionAmount > 0)
            {
                //szukamy lancuchow /BO1//BO2//BO3//BO4/

                if (descr.Contains("/BO1/") && descr.Contains("/BO/"))
                {
                    // Each value runs lazily up to the next tag of 2 to 6 characters from A-Z and
                    // 0-4, or to the end of the text. Name parts are joined with no space between
                    // them.
                    mr = Regex.Match(descr, @"/BO1/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        // Name parts from /BO1/ to /BO4/ are concatenated, and a missing part is
                        // simply skipped.
                        tr.TransactionPartnerName = mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/BO2/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        // Example: "/BO1/ACME /BO2/TRADING/BO/..." gives "ACME", because the lazy
                        // value stops at the /BO2/ tag, and then "TRADING" is appended, so the
                        // name becomes "ACMETRADING".
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/BO3/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/BO4/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/BO/(?<TransactionPartnerAccountNo>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        // Every space is removed from the account, so "/BO/12 3456" at the end of
                        // the text gives "123456".
                        tr.TransactionPartnerAccountNo = mr.Groups["TransactionPartnerAccountNo"].Value.Replace(" ", "").Trim();
                    }
                }
                else
                {
                    // Reached when /BO1/ or /BO/ is missing. The name starts from /OB/, and /OB1/
                    // to /OB4/ are appended with no space; if /OB/ is absent, the appended parts
                    // follow the base's name.
                    mr = Regex.Match(descr, @"/OB/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName = mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/OB1/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/OB2/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/OB3/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    mr = Regex.Match(descr, @"/OB4/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        tr.TransactionPartnerName += mr.Groups["PartnerName"].Value.Trim();
                    }
                    // The first non-space run after /BO/ is searched for in the built name; when
                    // found, the name is cut to start there, so any text before it is dropped.
                    mr = Regex.Match(descr, @"/BO/(?<PartnerName>\S+)", RegexOptions.Singleline);
                    if (mr.Success)
                    {
                        // Example: for a built name "REFACMETRADING" and a first /BO/ run of
                        // "ACME", the index is 3 and the name becomes "ACMETRADING"; if the run is
                        // not found, the name is unchanged.
                        var index = tr.TransactionPartnerName.IndexOf(mr.Groups["PartnerName"].Value.Trim());
                        if (-1 != index)
                        {
                            tr.TransactionPartnerName = tr.TransactionPartnerName.Substring(index);
                        }
                        // The full /BO/ value up to the next tag is passed to
                        // Helper.GetPartnerAccountNoVirtual with false. The outer check already
                        // found /BO/, and this pattern can end at $, so it matches as well.
                        mr = Regex.Match(descr, @"/BO/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                        tr.TransactionPartnerAccountNo = Helper.GetPartnerAccountNoVirtual(mr.Groups["PartnerName"].Value, false);
                    }
                }
            }
            else
            {
                // For debits and zero amounts, the name comes from /BN/ and the account from /BI/
                // with its spaces removed.
                mr = Regex.Match(descr, @"/BN/(?<PartnerName>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                if (mr.Success)
                {
                    tr.TransactionPartnerName = mr.Groups["PartnerName"].Value.Trim();
                }
                mr = Regex.Match(descr, @"/BI/(?<TransactionPartnerAccountNo>.*?)((/[A-Z0-4]{2,6}/)|$)", RegexOptions.Singleline);
                if (mr.Success)
                {
                    tr.TransactionPartnerAccountNo = mr.Groups["TransactionPartnerAccountNo"].Value.Replace(" ", "").Trim();
                }
            }

            //szukamy lancuchow /PY/
            mr = Regex.Match(descr, @"/PY/(?<PaymentDetails>.*?)((/(BI|OB|BO)/)|$)", RegexOptions.Singleline);
            // Details run from /PY/ up to the next /BI/, /OB/ or /BO/ tag, or to the end of the
            // text, so other tags in between stay inside them. Example: "/PY/INVOICE
            // 12/BN/ACME/BI/123" gives "INVOICE 12/BN/ACME".
            if (mr.Success)
            {
                tr.TransactionPaymentDetails = mr.Groups["PaymentDetails"].Value.Trim();
            }
            else
            {
                // This pattern stops at any tag that starts with a letter and has 2 to 6
                // characters from A-Z and 0-4.
                mr = Regex.Match(descr, @"/PY/(?<PaymentDetails>.*?)((/[A-Z]{1}[A-Z0-4]{1,5}/)|$)", RegexOptions.Singleline);
                if (mr.Success)
                {
                    tr.TransactionPaymentDetails = mr.Groups["PaymentDetails"].Value.Trim();
                }
            }

            return tr;
        }
        /// <summary>
        /// Only forwards to the base, so the pre-balance sorting for this bank is the base's.
        /// </summary>
        protected override void SortTransactionsOnStatementPreBalance(List<ITransaction.TransactionBase> transactionsOnStatement)
        {
            base.SortTransactionsOnStatementPreBalance(transactionsOnStatement);
        }
    }
}
