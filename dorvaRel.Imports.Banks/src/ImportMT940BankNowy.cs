/*
 * Configures the shared MT940 import for Bank Nowy statements. The settings match the Alior
 * importer: windows-1250 encoding, Polish culture, "<" subfield marker and the same code map. The
 * only difference is that GenericFormat passes no explicit line ending. Prepare in ImportMT940Base
 * reads these getters when parsing, and the base TranslateTransaction turns each parsed entry into
 * a transaction.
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
    public class ImportMT940BankNowy : ImportMT940BankBase
    {
        public ImportMT940BankNowy():base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            this.Encoding = Encoding.GetEncoding("windows-1250");
            // The "<" marker must match the prefix of every code registered in MT940Params.
            this.Separator = "<";
        }

        public override String ImporterName
        {
            get
            {
                return "Bank Nowy S.A.";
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
                // Statements are delimited by "{" and "-}". No line-ending argument is passed,
                // unlike the Alior format. A new instance is built on each read.
                return new GenericFormat(
                    new Separator("{"),
                    new Separator("-}"),
                    new Separator("")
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
                // "<20" to "<25" all map to Description. "<27" to "<29", "<32", "<33" and "<60"
                // all map to TransactionDescriptionAccount. "<38" maps to the partner name.
                MT940Params mt940Params = new MT940Params();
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
