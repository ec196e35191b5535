/*
 * Gives derived bank-statement importers their category label and inherits everything else from
 * ImportCSVBase.
 */
namespace dorvaRel.Imports
{
    public class ImportCSVBankBase : ImportCSVBase
    {
        public ImportCSVBankBase()
        {
            ImporterCategory = "Wyciągi - banki komercyjne";
        }
    }
}
