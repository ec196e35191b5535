/*
 * Małopolski Bank Spółdzielczy reuses the semicolon eBankNet parser. It overrides only the
 * ordering flag, so the newest transactions are expected at the top of the file.
 */
namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Implementuje import z Małopolskiego Banku Spółdzielczego
    /// </summary>
    public class ImportCSVBSMalopolskiBankSpoldzielczy : ImportCSVeBankNetSemicolonBase
    {
        public ImportCSVBSMalopolskiBankSpoldzielczy()
            : base()
        {
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Małopolski Bank Spółdzielczy"; } }
    }
}
