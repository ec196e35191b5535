/*
 * Gives the semicolon eBankNet importer the display name "BS w Piasecznie".
 */
namespace dorvaRel.Imports.Banks
{
    public class ImportCSVBSPiaseczno2 : ImportCSVeBankNetSemicolonBase
    {
        public override string ImporterName { get { return "BS w Piasecznie"; } }
    }
}
