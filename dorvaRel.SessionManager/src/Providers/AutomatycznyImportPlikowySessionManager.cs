/*
 * Base session manager for the automatic file import source: responses are read as UTF-8, logout
 * does nothing, and logon never cancels and only loads the import configuration for the current
 * account when one is set. The reverse-order flag is a plain settable property that the history
 * import writes back after each run.
 */
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Classes;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class AutomatycznyImportPlikowySessionManager : SessionManagerProviderBase, ISessionManager
    {
        #region Metody

        /// <summary>
        ///     Nazwa wyświetlana w GUI
        /// </summary>
        public override string ProviderFriendlyName => "Automatyczny import plikowy";
        public override BankInstitutions BankInstitution => BankInstitutions.biAutomatycznyImportPlikowy;

        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;
        public bool ImportTransactionsInReverseOrder { get; set; }
        /// <summary>
        /// The reported value therefore reflects the last import run.
        /// </summary>
        public override bool AccountHistoryImportedInReverseOrder => ImportTransactionsInReverseOrder;

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            if (_accountForCurrentAction != null)
            {
                ImportPlikowyKonfiguracja.LoadConfiguration(_accountForCurrentAction.AccountNumber);
            }
        }

        protected override void PerformLogoutImplementation()
        {
        }

        #endregion
    }
}
