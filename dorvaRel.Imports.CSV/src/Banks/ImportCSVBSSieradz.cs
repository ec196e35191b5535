/*
 * Sieradz importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSSieradz
    public class ImportCSVBSSieradz: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Sieradzu"; }
        }
    }
}
