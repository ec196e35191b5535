/*
 * Event payload that reports how an import of payment orders for an account ended.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class ImportPaymentOrdersCompletedEA : EventArgs
    {
        /// <summary>
        /// The file name comes before the import name in the parameter list, so callers must keep
        /// that order.
        /// </summary>
        public ImportPaymentOrdersCompletedEA(IAccount.IAccount account, string importFileName, string importName, bool importSuccessful, string importStatus)
        {
            Account = account;
            ImportName = importName;
            ImportFileName = importFileName;
            ImportSuccessful = importSuccessful;
            ImportStatus = importStatus;
        }

        public IAccount.IAccount Account { get; }
        public string ImportFileName { get; }
        public string ImportName { get; }
        /// <summary>
        /// Unlike the account and the names, the success flag and status text can still be changed
        /// after construction.
        /// </summary>
        public bool ImportSuccessful { get; set; }
        public string ImportStatus { get; set; }
    }
}
