/*
 * Assigns the courier cash-on-delivery category shared by the CSV importers derived from it.
 */
namespace dorvaRel.Imports
{
    public class ImportCSVPobraniaKurierskieBase : ImportCSVBase
    {
        public ImportCSVPobraniaKurierskieBase()
        {
            ImporterCategory = "Pobrania kurierskie";
        }
    }
}
