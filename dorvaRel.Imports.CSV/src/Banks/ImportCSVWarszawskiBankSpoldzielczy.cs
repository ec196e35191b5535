/*
 * Registers the Warszawski Bank Spółdzielczy name; all parsing is inherited from
 * ImportCSVeBankNetSemicolonBase.
 */
namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Warszawski Bank Spółdzielczy
    /// </summary>
    public class ImportCSVWarszawskiBankSpoldzielczy : ImportCSVeBankNetSemicolonBase
    {
        public override string ImporterName { get { return "Warszawski Bank Spółdzielczy"; } }
    }
}
