/*
 * Base for cooperative-bank statement importers; only the importer category differs.
 */
using ITransaction;

namespace dorvaRel.Imports
{
    public class ImportMT940BankBSBase : ImportMT940Base
    {
        public ImportMT940BankBSBase() : base()
        {
            ImporterCategory = "Wyciągi - banki spółdzielcze";
        }
    }
}
