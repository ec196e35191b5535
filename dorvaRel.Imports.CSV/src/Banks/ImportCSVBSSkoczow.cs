/*
 * Skoczów importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSSkoczow
    public class ImportCSVBSSkoczow: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Skoczowie"; }
        }
    }
}
