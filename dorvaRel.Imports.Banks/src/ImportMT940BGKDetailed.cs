/*
 * Configures the shared MT940 import for the detailed BGK statement layout, with UTF-8 text,
 * Polish culture and "<"-prefixed subfield codes. Unlike the Alior and Bank Nowy importers,
 * statements have no brace delimiters, and entries are listed newest first. The params getter also
 * sets line-length limits alongside the code map. Prepare in ImportMT940Base reads both getters to
 * parse the file.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Globalization;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940BGKDetailed : ImportMT940BankBase
    {
        public ImportMT940BGKDetailed():base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.CultureInfo = CultureInfo.GetCultureInfo("PL-pl");
            this.Encoding = Encoding.UTF8;

            // This makes FlattenBankStatments reverse each statement's transactions before
            // computing running balances and reverse them back afterwards. Balances are therefore
            // accumulated oldest first, while the output keeps the file's order.
            this.NewestTransactionsOnTop = true;
            this.Separator = "<";
        }

        public override String ImporterName
        {
            get
            {
                return "BGK - szczegółowy";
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
                // There is no opening separator, only "-" as the closing one, and no line-ending
                // argument. Each read returns a new instance.
                return new GenericFormat(
                    new Separator(""),
                    new Separator("-"),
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
                MT940Params mt940Params = new MT940Params();
                // The general line limit is given as -1, while description and name get 35. How
                // the parser applies these values is decided inside MT940Params.
                mt940Params.MaxLineLength = -1;
                mt940Params.MaxLineLengthDescription = 35;
                mt940Params.MaxLineLengthName = 35;
                mt940Params.AddCodeFor(MT940TrDetail.TransactionType, "<00");
                mt940Params.AddCodeFor(MT940TrDetail.RefNumber, "<10");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<20");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<21");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<22");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<23");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<24");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<25");
                // "<26" is added to Description here, and the "<32"/"<33" account codes used by
                // the Alior mapping are absent.
                mt940Params.AddCodeFor(MT940TrDetail.Description, "<26");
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
