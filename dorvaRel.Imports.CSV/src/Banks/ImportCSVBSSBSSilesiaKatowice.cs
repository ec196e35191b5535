/*
 * Gives the eBankNet2 comma importer the display name of SBS Silesia Katowice.
 */
namespace dorvaRel.Imports.Banks
{
    public class ImportCSVBSSBSSilesiaKatowice : ImportCSVBSeBankNet2CommaBase
    {
        public override string ImporterName { get { return "Śląski Bank Spółdzielczy SILESIA w Katowicach"; } }
    }
}
