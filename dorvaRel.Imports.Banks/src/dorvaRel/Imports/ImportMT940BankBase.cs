/*
 * Base for commercial-bank statement importers. It sets the category shown for them, and all
 * parsing comes from ImportMT940Base.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;

namespace dorvaRel.Imports
{
    public class ImportMT940BankBase : ImportMT940Base
    {
        public ImportMT940BankBase() : base()
        {
            ImporterCategory = "Wyciągi - banki komercyjne";
        }
    }
}
