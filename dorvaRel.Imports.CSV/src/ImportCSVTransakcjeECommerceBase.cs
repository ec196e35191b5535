/*
 * Sets the category label for derived e-commerce transaction importers; behavior otherwise comes
 * from ImportCSVBase.
 */
namespace dorvaRel.Imports
{
    public class ImportCSVTransakcjeECommerceBase : ImportCSVBase
    {
        public ImportCSVTransakcjeECommerceBase()
        {
            ImporterCategory = "Transakcje eCommerce";
        }
    }
}
