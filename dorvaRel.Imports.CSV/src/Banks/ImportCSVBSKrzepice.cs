/*
 * BS w Krzepicach uses the eBankNet2 comma parser unchanged, except that the newest transactions
 * come first.
 */
namespace dorvaRel.Imports.Banks
{
    public class ImportCSVBSKrzepice : ImportCSVBSeBankNet2CommaBase
    {
        public ImportCSVBSKrzepice()
            : base()
        {
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "BS w Krzepicach"; } }
    }
}
