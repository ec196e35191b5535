using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Implementuje import plików CSV HEXA BANK Spółdzielczy.
    /// </summary>
    public class ImportCSVBSHexaBank : ImportCSVBSIBSemicolonBase
    {
        /// <summary>
        /// Uses the IB semicolon layout unchanged.
        /// </summary>
        public override string ImporterName { get { return "HEXA BANK Spółdzielczy"; } }
    }
}
