/*
 * Ropczyce importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSRobczyce
    public class ImportCSVBSRobczyce: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Ropczycach"; }
        }
    }
}
