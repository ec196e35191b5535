namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BANQUE>|BRODNICA
    /// Import kont bankowych Banku Spółdzielczego
    /// </summary>
    public class ImportCSVBSBrodnica : ImportCSVBSCBPBase
    {
        public override string ImporterName => "BS w Brodnicy";

        /// <summary>
        /// All parsing rules and settings come from ImportCSVBSCBPBase; only the name differs.
        /// </summary>
        public ImportCSVBSBrodnica()
            : base()
        {
        }
    }
}
