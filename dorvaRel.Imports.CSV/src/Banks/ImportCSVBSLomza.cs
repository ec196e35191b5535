/*
 * Łomża importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSLomza
    public class ImportCSVBSLomza : ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Łomży"; }
        }
    }
}
