/*
 * Base for XML importers of online payment records; only sets their shared category label.
 */
namespace dorvaRel.Imports
{
    public class ImportXMLPlatnosciInternetoweBase : ImportXMLBase
    {
        public ImportXMLPlatnosciInternetoweBase()
            : base()
        {
            ImporterCategory = "Płatności internetowe";
        }
    }
}
