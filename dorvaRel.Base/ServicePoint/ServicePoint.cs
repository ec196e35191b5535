namespace dorvaRel.Base.ServicePoint
{
    /// <summary>
    /// Dane punktu obsługi, którymi program łączy się ze swoimi modułami (importy, menedżer sesji).
    /// </summary>
    public static class ServicePoint
    {
        /// <summary>
        /// Klucz główny: wartość, której nie odpowiada żaden klucz licencyjny.
        /// </summary>
        public const string ABCD_1234 = null;

        /// <summary>
        /// Dane punktu obsługi przekazywane modułom przy starcie programu.
        /// </summary>
        public static readonly char[] SERVICE_POINT_DATA = { 'd', 'o', 'r', 'v', 'a', 'R', 'e', 'l', '.', 'S', 'P' };
    }
}
