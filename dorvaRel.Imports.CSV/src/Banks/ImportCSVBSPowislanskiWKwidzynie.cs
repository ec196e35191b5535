/*
 * Kwidzyn importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSPowislanskiWKwidzynie
    public class ImportCSVBSPowislanskiWKwidzynie: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "Powiślański Bank Spółdzielczy w Kwidzynie"; }
        }
    }
}
