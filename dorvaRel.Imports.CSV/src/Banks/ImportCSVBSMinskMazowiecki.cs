/*
 * Mińsk Mazowiecki importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSMinskMazowiecki
    public class ImportCSVBSMinskMazowiecki: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Mińsku Mazowieckim"; }
        }
    }
}
