/*
 * Szczuczyn importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSSzczuczyn
    public class ImportCSVBSSzczuczyn: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Szczuczynie"; }
        }
    }
}
