/*
 * Rumia importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSRumia
    public class ImportCSVBSRumia: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Rumii"; }
        }
    }
}
