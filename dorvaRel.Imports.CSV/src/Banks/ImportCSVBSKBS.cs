/*
 * Krakowski Bank Spółdzielczy reuses the eBankNet2 comma parser, but reads the file as UTF-8 with
 * the newest transactions on top.
 */
namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV Krakowskiego Banku Spółdzielczego
    /// </summary>
    public class ImportCSVBSKBS : ImportCSVBSeBankNet2CommaBase
    {
        public ImportCSVBSKBS()
            : base()
        {
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            Separator = ";";
            // The later of the two assignments wins, so the effective separator is the comma.
            Separator = ",";
        }

        public override string ImporterName { get { return "Krakowski Bank Spółdzielczy"; } }
    }
}
