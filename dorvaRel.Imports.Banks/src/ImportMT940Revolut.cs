/*
 * Imports Revolut MT940 files. It uses UTF-8, Polish culture and "^" as the subfield marker, and
 * entries are listed newest first. Only description, account and name codes are mapped.
 * TranslateTransaction clears the reference number that the base class would fill.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940Revolut : ImportMT940BankBase
    {
        public ImportMT940Revolut() : base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.Encoding = Encoding.UTF8;
            this.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");
            this.Separator = "^";

            // With this flag set, FlattenBankStatments reverses each statement around the balance
            // calculation. Running balances then go oldest first, and the original order is
            // restored afterwards.
            this.NewestTransactionsOnTop = true;

        }
        public override String ImporterName
        {
            get
            {
                return "Revolut Bank";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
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
                // The codes use "^" to match the Separator set in the constructor. No RefNumber
                // code is registered.
                mt940Params.AddCodeFor(MT940TrDetail.Description, "^20");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "^21");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "^22");
                mt940Params.AddCodeFor(MT940TrDetail.Description, "^23");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionAccount, "^32");
                mt940Params.AddCodeFor(MT940TrDetail.TransactionDescriptionName, "^38");

                return mt940Params;
            }
            set
            {
                base.MT940Params = value;
            }
        }
        protected override TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            var tb = base.TranslateTransaction(csm, t);
            
            // The base class would otherwise fall back to t.Reference when Details.RefNumber is
            // blank. Here the reference is always empty.
            tb.TransactionRefNumber = "";
            
            return tb;
        }
    }
}
