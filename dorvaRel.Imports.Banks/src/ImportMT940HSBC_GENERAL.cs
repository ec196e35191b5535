/*
 * Reads general HSBC MT940 files with no field codes and refines the base translation only by
 * taking a counterparty account from the start of the raw description.
 */
using ITransaction.Extensions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// General HSBC importer with no field codes; only a leading counterparty account is taken from
    /// the description.
    /// </summary>
    public class ImportMT940HSBC_GENERAL : ImportMT940BankBase
    {
        #region Konstruktor
        public ImportMT940HSBC_GENERAL()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
        }
        #endregion

        public override string ImporterName
        {
            get
            {
                return "HSBC - ogólny";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var pref = new Separator("");
                var trailer = new Separator("-");
                var post = new Separator("");
                // The same framing as the detailed HSBC importer, including "\n" as the fourth
                // argument.
                return new GenericFormat(pref, trailer, post, "\n");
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
                // Empty params, so no subfield codes are split out, unlike the detailed HSBC
                // importer.
                return new MT940Params();
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            var tr = base.TranslateTransaction(csm, t);

            //szukamy numeru rachunku przeciwstawnego jezeli znajduje sie na początku Description
            var mr = Regex.Match(t.Description, @"^(?<PartnerAccountNo>[0-9 \-]+)\r", RegexOptions.IgnoreCase);
            // The match needs a run of digits, spaces or dashes at the very start, ending at a
            // carriage return. For example, "12 3456-78\r\nACME" gives "12 3456-78". There is no
            // length minimum, and the description is left unchanged.
            if (mr.Success)
            {
                tr.TransactionPartnerAccountNo = mr.Groups["PartnerAccountNo"].Value.Trim();
            }

            return tr;
        }
    }
}
