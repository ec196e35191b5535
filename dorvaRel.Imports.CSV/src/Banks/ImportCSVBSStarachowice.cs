/*
 * Subclass of ImportCSVBSCBPBase that only supplies its own importer name.
 */
namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BANQUE>|STARACHOWICE
    /// </summary>
    public class ImportCSVBSStarachowice : ImportCSVBSCBPBase
    {
        public override string ImporterName => "BS w Starachowicach";

        public ImportCSVBSStarachowice()
            : base()
        {
        }
    }
}
