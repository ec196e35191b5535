/*
 * Collects the transactions a session manager reports for one managed account and imports them
 * once the list is complete. Each session-manager and importer event is re-posted with BeginInvoke
 * onto _parentForm's thread, and only events for this account are acted on. BeginGetAccountHistory
 * clears the collection, each TransactionProcessed adds one transaction, and
 * TransactionListCompleted hands the collection to TransactionImporter. The importer's
 * per-transaction and completion events then notify the account and report any errors.
 */
using System;
using System.Collections.Generic;

using IAccount;

using dorvaRel.Base;
using dorvaRel.ORM;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Events;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Imports;
using dorvaRel.Base.Helpers;

namespace dorvaRel
{
    using dorvaRel.Classes;
    public class TransactionDownloaderSelfManaged : TransactionDownloader
    {
        private TransactionImporter _transactionImporter = null;

        private List<TransactionImportable> _transactionList = new List<TransactionImportable>();

        /// <summary>
        /// The handlers are attached to the session manager here. Events carrying another account
        /// are filtered out by AccountId in the Perform methods.
        /// </summary>
        public TransactionDownloaderSelfManaged(AccountManaged am, ISessionManagerAccounts sm):base(am, sm)
        {
            this._smAccounts.BeginGetAccountHistory += new BeginGetAccountHistoryEH(_sm_BeginGetAccountHistory);
            this._smAccounts.TransactionProcessed += new TransactionProcessedEH(_sm_TransactionProcessed);
            this._smAccounts.TransactionListCompleted += new TransactionListCompletedEH(_sm_TransactionListCompleted);

            // A configured order of -1 means the transactions are imported in reverse order.
            bool reverseOrder = SessionManagerConfigurationService.GetTransactionsImportOrderOnline((int)sm.BankInstitution, am.AccountId) == -1;
            this._transactionImporter = new TransactionImporter(_am, reverseOrder);

            this._transactionImporter.TransactionImported += new TransactionImporter.TransactionImportedEH(importerSelfManaged_TransactionImported);
            this._transactionImporter.ImportCompleted += new TransactionImporter.ImportCompletedEH(importerSelfManaged_ImportCompleted);
        }

        protected override void SMExceptionHandler(Exception ex)
        {
            ErrorSink.Instance.CatchError(ex, "");
        }

        #region sm events handlers


        /// <summary>
        /// If the form's handle has not been created yet, the event is dropped, not queued.
        /// </summary>
        protected void _sm_BeginGetAccountHistory(object sender, BeginGetAccountHistoryEA e)
        {
            //_parentForm must be attached for listen to SM events
            //it should be the main application form attached to AccountsMonitor only 
            if ((this._parentForm.IsHandleCreated))
                //allways run in _parentForm thread
                this._parentForm.BeginInvoke(new BeginGetAccountHistoryEH(_sm_PerformBeginGetAccountHistory), new object[] { sender, e });
        }
 
        private void _sm_PerformBeginGetAccountHistory(object sender, BeginGetAccountHistoryEA e)
        {
          
            // A new history download for this account discards anything collected from an earlier
            // one.
            if ((e.Account.AccountId == this._am.AccountId))
            {
                this._transactionList.Clear();
            }
        }

        protected void _sm_TransactionProcessed(object sender, TransactionProcessedEA e)
        {
            //_parentForm must be attached for listen to SM events
            //it should be the main application form attached to AccountsMonitor only 
            if ((this._parentForm.IsHandleCreated))
                //allways run in _parentForm thread
                this._parentForm.BeginInvoke(new TransactionProcessedEH(_sm_PerformTransactionProcessed), new object[] { sender, e });
        }

        private void _sm_PerformTransactionProcessed(object sender, TransactionProcessedEA e)
        {
            // The lock is the same one taken while the list is cloned for import.
            if ((e.Account.AccountId == this._am.AccountId))
            {
                lock (this._transactionList)
                {
                    _transactionImporter.AddTransactionForImport(this._transactionList, e.Transaction);

                }
            }
        }
     
        protected void _sm_TransactionListCompleted(object sender, TransactionListCompletedEA e)
        {
            //_parentForm must be attached for listen to SM events
            //it should be the main application form attached to AccountsMonitor only 
            if ((this._parentForm.IsHandleCreated))
                //allways run in _parentForm thread
                this._parentForm.BeginInvoke(new TransactionListCompletedEH(_sm_PerformTransactionListCompleted), new object[] { sender, e });
        }

        private void _sm_PerformTransactionListCompleted(object sender, TransactionListCompletedEA e)
        {
            // A completion for another account, or an empty collection, starts no import.
            if ((e.Account.AccountId == this._am.AccountId) && this._transactionList.Count > 0)
            {
                List<TransactionImportable> items;
                lock (this._transactionList)
                {
                    items = this._transactionList.Clone();
                }

                // The session manager is passed to the importer's reverse-order override before
                // every import. After that, preparation and import both run on the same items list
                // taken under the lock.
                this._transactionImporter.SetImportTransactionsInReverseOrderOverride(this._smAccounts);
                this._transactionImporter.PrepareTransactionsForImport(items);
                this._transactionImporter.StartImport(items);
            }
        }

        #endregion


        #region importer events handlers

        protected void importerSelfManaged_TransactionImported(object sender, TransactionImporter.TransactionImportedEA e)
        {
            if (this._parentForm.IsHandleCreated)                  
                this._parentForm.BeginInvoke(new TransactionImporter.TransactionImportedEH(importerSelfManaged_PerformTransactionImported), new object[] { sender, e });
        }

        private void importerSelfManaged_PerformTransactionImported(object sender, TransactionImporter.TransactionImportedEA e)
        {
            //notification only - transaction already imported - no need to check is existing
           Account account = dorvaRelApp.AccountsManager.GetAccountById(this._am.AccountId);
           // The account is looked up by id on each notification. If the account manager no longer
           // has it, the notification is skipped.
           if ((account != null))
           {
               account.NotifyTransaction(e.Transaction,true);
           }
         }

        protected void importerSelfManaged_ImportCompleted(object sender, TransactionImporter.ImportCompletedEA e)
        {
            if (this._parentForm.IsHandleCreated)            
                this._parentForm.BeginInvoke(new TransactionImporter.ImportCompletedEH(importerSelfManaged_PerformImportCompleted), new object[] { sender, e });
         
        }

        private void importerSelfManaged_PerformImportCompleted(object sender, TransactionImporter.ImportCompletedEA e)
        {
            try
            {
                // An exception carried by the completion event is rethrown so that it goes through
                // the same reporting as a failure of SendNotifies.
                if ((e.Exception != null))
                    throw e.Exception;
                               
                // SendNotifies is called once per completed import rather than once per
                // transaction, and only if the account still exists.
                Account account = dorvaRelApp.AccountsManager.GetAccountById(this._am.AccountId);
                if ((account != null))
                {
                    account.SendNotifies();
                }
            }
            catch (Exception ex)
            {
                // Reports the innermost exception, looking at most two levels down. For example,
                // an exception wrapping one that wraps a third reports the third, and deeper
                // nesting is not followed.
                if ((ex.InnerException != null))
                {
                    if (ex.InnerException.InnerException != null)
                        ErrorSink.Instance.CatchError(ex.InnerException.InnerException, "");
                    else
                        ErrorSink.Instance.CatchError(ex.InnerException, "");
                }
                else
                    ErrorSink.Instance.CatchError(ex, "");
            }
        }
    
        #endregion
    }
}
