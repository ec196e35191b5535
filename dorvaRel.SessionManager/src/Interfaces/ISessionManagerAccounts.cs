using System;
using dorvaRel.SessionManager.Events;

namespace dorvaRel.SessionManager.Interfaces
{
    /// <summary>
    /// Menedżer sesji pobierający dane rachunków i historię operacji.
    /// </summary>
    public interface ISessionManagerAccounts : ISessionManager
    {
        /// <summary>
        /// Czy historia operacji przychodzi w kolejności od najnowszej do najstarszej.
        /// </summary>
        bool AccountHistoryImportedInReverseOrder { get; }

        event AccountProcessedEH AccountProcessed;
        event EventHandler BeginGetAccountsList;
        event EventHandler EndGetAccountsList;
        event BeginGetAccountHistoryEH BeginGetAccountHistory;
        event EndGetAccountHistoryEH EndGetAccountHistory;
        event TransactionProcessedEH TransactionProcessed;
        event TransactionListCompletedEH TransactionListCompleted;

        void GetAccountDetails(IAccount.IAccount account);
        void GetAccountDetailsAsync(IAccount.IAccount account);
        void GetAccountHistory(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null);
        void GetAccountHistoryAsync(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null);
    }
}
