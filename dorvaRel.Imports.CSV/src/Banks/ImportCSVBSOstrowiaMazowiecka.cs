/*
 * Uses the parser inherited from ImportCSVBSeBankNet2Comma2Base with UTF-8 encoding; the row order
 * flag and the comma separator repeat the base values.
 */
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BS w Ostrowi Mazowieckiej
    /// </summary>
    public class ImportCSVBSOstrowiaMazowiecka : ImportCSVBSeBankNet2Comma2Base
    {
        public ImportCSVBSOstrowiaMazowiecka()
            : base()
        {
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            Separator = ",";
        }

        public override string ImporterName => "BS w Ostrowi Mazowieckiej";
    }
}
