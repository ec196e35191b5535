/*
 * Configures the shared MT940 import for Alior Bank statements. The constructor sets the date
 * format, Polish culture, the windows-1250 code page and "<" as the subfield marker. The two
 * overridden getters give the parser its statement format and a map from subfield codes to
 * transaction details. ImportMT940Base reads both getters when Prepare runs.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Globalization;
using System.Text;
using static System.Net.Mime.MediaTypeNames;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940ALIOR : ImportMT940BankBase
    {
        public ImportMT940ALIOR():base()
        {
            // These assignments run after the base constructors, so they replace the base
            // defaults, such as UTF-8 encoding. The encoding decodes the file bytes in Prepare.
            this.DateTimeFormat = "dd/MM/yyyy";
            this.CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            this.Encoding = Encoding.GetEncoding("windows-1250");
            // Every code registered in MT940Params below starts with this marker, so changing it
            // means changing all the codes.
            this.Separator = "<";
        }

        public override String ImporterName
        {
            get
            {
                return "Alior Bank";
            }
        }
        public override String TemplateDescription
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
                // A new instance is built on each read, so changes made to a returned object are
                // lost on the next read. The "{" / "-}" pair and the "\n" line ending are what
                // Mt940Parser.Parse receives as the format.
                return new GenericFormat(
                    new Separator("{"),
                    new Separator("-}"),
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
                MT940Params mt940Params = new MT940Params();
                // Several codes map to one detail. "<20" to "<25" all feed Description, and six
                // codes, listed out of numeric order, feed TransactionDescriptionAccount.
                mt940Params.AddCodeFor(MT940TrDetail.TransactionType, "<00");
                mt940Params.AddCodeFor(MT940TrDetail.RefNumber, "<10");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<20");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<21");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<22");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<23");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<24");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<25");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<32");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<33");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<27");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<28");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<29");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "<60");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionName, "<38");

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }
    }
}
