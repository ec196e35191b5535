/*
 * Imports Wise MT940 files. It uses UTF-8, Polish culture, CRLF line endings, no subfield codes
 * and newest-first ordering. It keeps the base translation of each entry as is.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportMT940Wise : ImportMT940BankBase
    {
        public ImportMT940Wise() : base()
        {
            this.DateTimeFormat = "dd/MM/yyyy";
            this.Encoding = Encoding.UTF8;
            this.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("PL-pl");

            // Statements are reversed around the balance calculation in FlattenBankStatments, then
            // restored to file order.
            this.NewestTransactionsOnTop = true;
        }
        public override String ImporterName
        {
            get
            {
                return "Wise";
            }
        }

        public override GenericFormat GenericFormat
        {
            get
            {
                return new GenericFormat(
                    new Separator(""),
                    new Separator("-"),
                    new Separator(""),
                    "\r\n"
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
                return new MT940Params();
            }
            set
            {
                base.MT940Params = value;
            }
        }
        protected override TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            // Returns the base translation with no changes.
            return base.TranslateTransaction(csm, t);
        }
    }
}
