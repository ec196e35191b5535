namespace dorvaRel.Imports
{
    /// <summary>
    /// Base for internet payment importers; only sets the category.
    /// </summary>
    public class ImportCSVPlatnosciInternetoweBase : ImportCSVBase
    {
        public ImportCSVPlatnosciInternetoweBase()
        {
            ImporterCategory = "Płatności internetowe";
        }
    }
}
