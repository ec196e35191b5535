/*
 * Lubenia importer; only the name is set, everything else comes from ImportCSVBSIBCommaBase.
 */
namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSLubenia
    public class ImportCSVBSLubenia: ImportCSVBSIBCommaBase
    {
        public override string ImporterName
        {
            get { return "BS w Lubeni"; }
        }
    }
}
