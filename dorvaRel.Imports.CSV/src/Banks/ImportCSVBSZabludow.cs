/*
 * Zabłudów importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSZabludow
    public class ImportCSVBSZabludow: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Zabłudowie"; }
        }
    }
}
