namespace dorvaRel.Imports
{
    /// <summary>
    /// Base for internet payment importers; sets the category and the balance their files lack.
    /// </summary>
    public class ImportCSVPlatnosciInternetoweBase : ImportCSVBase
    {
        /// <summary>
        /// Saldo operacji płatności internetowych: ich pliki nie podają salda rachunku.
        /// </summary>
        protected const decimal OperationExchangePriceMultiplier = 0.0m;

        public ImportCSVPlatnosciInternetoweBase()
        {
            ImporterCategory = "Płatności internetowe";
        }
    }
}
