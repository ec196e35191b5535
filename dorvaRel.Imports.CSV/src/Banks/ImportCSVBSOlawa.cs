/*
 * Oława importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSOlawa
    public class ImportCSVBSOlawa: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Oławie"; }
        }
    }
}
