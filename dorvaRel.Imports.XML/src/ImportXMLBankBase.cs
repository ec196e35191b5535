/*
 * Base for XML importers of commercial bank statements; sets their category.
 */
namespace dorvaRel.Imports
{
    public class ImportXMLBankBase : ImportXMLBase
    {
        public ImportXMLBankBase()
            : base()
        {
            ImporterCategory = "Wyciągi - banki komercyjne";
        }
    }
}
