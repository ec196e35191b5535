/*
 * Base for XML importers of cooperative bank statements; sets their category.
 */
namespace dorvaRel.Imports
{
    public class ImportXMLBankBSBase : ImportXMLBase
    {
        public ImportXMLBankBSBase()
            : base()
        {
            ImporterCategory = "Wyciągi - banki spółdzielcze";
        }
    }
}
