/*
 * Mazovia importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVMazoviaBankSpoldzielczy
    public class ImportCSVMazoviaBankSpoldzielczy: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "Mazovia Bank Spółdzielczy"; }
        }
    }
}
