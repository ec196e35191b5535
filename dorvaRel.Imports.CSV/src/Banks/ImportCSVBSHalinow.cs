using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV BS w Halinowie.
    /// </summary>
    public class ImportCSVBSHalinow : ImportCSVBSeBOBankOnlineBase
    {
        /// <summary>
        /// Uses the eBO Bank Online layouts unchanged.
        /// </summary>
        public override string ImporterName { get { return "BS w Halinowie"; } }
    }
}
