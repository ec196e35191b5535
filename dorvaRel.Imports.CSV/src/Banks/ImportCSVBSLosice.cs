/*
 * Łosice importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSLosice
    public class ImportCSVBSLosice: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Łosicach"; }
        }
    }
}
