/*
 * Sets a category label for derived importers; all reading and parsing come from ImportCSVBase.
 */
namespace dorvaRel.Imports
{
    public class ImportCSVBankBSBase : ImportCSVBase
    {
        public ImportCSVBankBSBase()
        {
            ImporterCategory = "Wyciągi - banki spółdzielcze";
        }
    }
}
