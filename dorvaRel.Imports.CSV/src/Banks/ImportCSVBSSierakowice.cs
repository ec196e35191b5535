/*
 * Sierakowice importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSSierakowice
    public class ImportCSVBSSierakowice: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "BS w Sierakowicach"; }
        }
    }
}
