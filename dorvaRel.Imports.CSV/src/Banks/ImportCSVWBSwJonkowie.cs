/*
 * Jonkowo importer; all parsing and settings come from ImportCSVBSIBSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVWBSwJonkowie
    public class ImportCSVWBSwJonkowie: ImportCSVBSIBSemicolonBase
    {
        public override string ImporterName
        {
            get { return "Warmiński Bank Spółdzielczy w Jonkowie"; }
        }
    }
}
