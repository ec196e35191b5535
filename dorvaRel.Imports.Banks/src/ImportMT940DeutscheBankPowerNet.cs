/*
 * Configures the shared MT940 importer for Deutsche Bank db powerNET exports. The constructor sets
 * the date pattern, Polish culture, windows-1250 decoding and the "?" marker, and the two
 * properties give the base its message framing and field-code map. TranslateTransaction is not
 * overridden, so each transaction is mapped by the base alone.
 */
using dorvaRel.Imports;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Deutsche Bank db powerNET importer; subfields are marked with "?" and only four codes are
    /// mapped.
    /// </summary>
    public class ImportMT940DeutscheBankPowerNet : ImportMT940BankBase
    {
        #region Konstruktor
        public ImportMT940DeutscheBankPowerNet()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            // The code strings in MT940Params all begin with this same "?" marker.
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

        /// <summary>
        /// A new format is built on every read with a "-" terminator; the setter only reaches the
        /// base.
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
        /// Built anew on every read: ?00 goes to StorageOfTransaction, ?23 to Description, ?24 to
        /// PartnerName and ?25 to PaymentDetails; no other code has a mapping here.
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
    }
}
