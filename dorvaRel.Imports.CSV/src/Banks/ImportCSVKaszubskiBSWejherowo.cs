namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Kaszubski Bank Spółdzielczy w Wejherowie
    /// </summary>
    public class ImportCSVKaszubskiBSWejherowo : ImportCSVBSIBSemicolonBase
    {
        /// <summary>
        /// All parsing comes from ImportCSVBSIBSemicolonBase. Only the displayed name is set here.
        /// </summary>
        public override string ImporterName { get { return "Kaszubski Bank Spółdzielczy w Wejherowie"; } }
    }
}
