/*
 * Imports db powerNET files with the same decoding, marker, framing and four-code map as the plain
 * Deutsche Bank importer. It overrides TranslateTransaction to replace each transaction's dates
 * with the closing balance entry date of its statement. ImporterName is the same as the plain
 * importer's, and this class adds a TemplateDescription and a LicensedTo value.
 */
using dorvaRel.Imports;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// db powerNET variant that dates every transaction by the statement it sits on instead of its
    /// own entry line.
    /// </summary>
    public class ImportMT940DeutscheBankPowerNetCytebex : ImportMT940BankBase
    {
        #region Konstruktor
        public ImportMT940DeutscheBankPowerNetCytebex()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            // LicensedTo takes a comma-separated list.
            LicensedTo = "office@vendor.example,account.owner@client.example";
            Separator = "?";
        }
        #endregion

        public override string ImporterName
        {
            get
            {
                return "Deutsche Bank (db powerNET)";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Historia operacji wg daty wyciągu";
            }
        }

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
        /// The same four-code map as the plain powerNET importer, built anew on each read.
        /// </summary>
        public override MT940Params MT940Params
        {
            get
            {
                MT940Params mt940Params = new MT940Params();

                mt940Params.AddCodeFor(MT940TrDetail.StorageOfTransaction, new string[] { "?00" });
                mt940Params.AddCodeFor(MT940TrDetail.Description, new string[] { "?23" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "?24" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "?25" });

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }

        protected override ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            // The base fills every field first, and only then are the two dates overwritten. This
            // order matters: calling the base afterwards would discard the statement date.
            var tr = base.TranslateTransaction(csm, t);

            // Both booking and operation dates come from the closing balance entry date, so every
            // transaction in one statement gets the same date.
            tr.TransactionBookingDate = csm.ClosingBalance.EntryDate;
            tr.TransactionOperationDate = csm.ClosingBalance.EntryDate;

            return (tr);
        }
    }
}
