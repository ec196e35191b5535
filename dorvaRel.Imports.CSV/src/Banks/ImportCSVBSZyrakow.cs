/*
 * Żyraków importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSZyrakow
    public class ImportCSVBSZyrakow: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Żyrakowie"; }
        }
    }
}
