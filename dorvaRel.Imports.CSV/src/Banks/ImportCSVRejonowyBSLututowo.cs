namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Rejonowy Bank Spółdzielczy w Lututowie
    /// </summary>
    public class ImportCSVRejonowyBSLututowo : ImportCSVBSIBSemicolonBase
    {
        /// <summary>
        /// All parsing comes from ImportCSVBSIBSemicolonBase. Only the displayed name is set here.
        /// </summary>
        public override string ImporterName { get { return "Rejonowy Bank Spółdzielczy w Lututowie"; } }
    }
}
