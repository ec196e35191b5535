using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV w formacie BS Iława
    /// </summary>
    public class ImportCSVBSIlawa : ImportCSVBSeBOBankOnlineBase
    {
        /// <summary>
        /// Uses the eBO Bank Online layouts unchanged.
        /// </summary>
        public override string ImporterName { get { return "BS w Iławie"; } }
    }
}
