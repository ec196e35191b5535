/*
 * Configures the shared importer for detailed HSBC MT940 files, where each subfield code is
 * prefixed by "110>". The constructor sets decoding, culture and the separator. GenericFormat
 * frames each message with a "-" trailer and "\n" as fourth argument, and MT940Params maps
 * thirteen codes onto transaction details. With no translation override, the base fills every
 * field from these codes.
 */
using ITransaction.Extensions;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Detailed HSBC importer whose subfield marker is the four characters "110&gt;", so a code
    /// reads as "110&gt;20".
    /// </summary>
    public class ImportMT940HSBC : ImportMT940BankBase
    {
        #region Konstruktor
        public ImportMT940HSBC()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            // The importer separator and CodesSeparator must both be "110>" so that the codes
            // below split correctly.
            Separator = "110>";
        }
        #endregion

        public override string ImporterName
        {
            get
            {
                return "HSBC - szczegółowy";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                var pref = new Separator("");
                var trailer = new Separator("-");
                var post = new Separator("");
                // The fourth argument is "\n", where the other banks here pass "*" or nothing.
                return new GenericFormat(pref, trailer, post, "\n");
            }
            set
            {
                base.GenericFormat = value;
            }
        }
        /// <summary>
        /// A new object is returned on each read, so later reads do not see changes made to a
        /// returned object.
        /// </summary>
        public override MT940Params MT940Params
        {
            get
            {
                MT940Params mt940Params = new MT940Params();

                // Every code string below starts with this same four-character marker.
                mt940Params.CodesSeparator = "110>";
                mt940Params.AddCodeFor(MT940TrDetail.StorageOfTransaction, new string[] { "110>00" });
                // Code 10 feeds BankStatementsNumber, as "<10" does in the cooperative bank
                // importer.
                mt940Params.AddCodeFor(MT940TrDetail.BankStatementsNumber, new string[] { "110>10" });
                // Codes 20 to 27 all feed PaymentDetails, 32 and 33 feed PartnerName, and 38 feeds
                // Description.
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>20" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>21" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>22" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>23" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>24" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>25" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>26" });
                mt940Params.AddCodeFor(MT940TrDetail.PaymentDetails, new string[] { "110>27" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "110>32" });
                mt940Params.AddCodeFor(MT940TrDetail.PartnerName, new string[] { "110>33" });
                mt940Params.AddCodeFor(MT940TrDetail.Description, new string[] { "110>38" });

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }
    }
}
