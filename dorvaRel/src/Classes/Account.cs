/*
 * Extends the stored account model with runtime behaviour: a list of notification plugins, filled
 * by LoadAccountPlugins, that receive transactions and are told to send their notifications, plus
 * balance updates that are saved and announced through AccountUpdated. Transactions pass through
 * SendTransactionToNotifies, which filters the plugins, checks the booking date, hands each
 * transaction over and records the export in the repository. After every balance update on an
 * AccountManaged instance with auto-download enabled, a background transaction download follows,
 * whether or not anything changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using INotify;
using ITransaction;

namespace dorvaRel.Classes
{
    public class Account : ORM.Models.MojeRachunki.Account
    {
        public Account()
            : base()
        {
            AppliedNotifies = new List<INotify.INotify>();
        }

        /// <summary>
        /// Writes only the group, status and note of the transaction, looked up by its id; no other
        /// field of t is saved here.
        /// </summary>
        public override void UpdateTransaction(ITransaction.ITransaction t)
        {
            ORM.dorvaRelRepository.Instance.TransactionRep.UpdateTransactionGroupAndStatusAndNote(t.TransactionId, t.TransactionGroupName, t.TransactionStatusName, t.TransactionNote);
        }

        public ORM.Models.MojeRachunki.AccountSettings AccountSettings { get; set; }
        #region AccountUpdated event
        public event AccountUpdatedEH AccountUpdated;
        protected void OnAccountUpdated(object sender, AccountUpdatedEventArgs e)
        {
            if (AccountUpdated != null) AccountUpdated(sender, e);
        }
        #endregion

        public List<INotify.INotify> AppliedNotifies { get; private set; }
        public void SendNotifies()
        {
            // Works on a copy, so sorting never reorders AppliedNotifies itself.
            List<INotify.INotify> appliedNotifies = AppliedNotifies.ToList();

            // Plugins are sorted by descending Priority only when every one implements INotify3;
            // otherwise the load order is kept.
            if(appliedNotifies.All(n => n is INotify.INotify3))
            {
                appliedNotifies = appliedNotifies.OrderByDescending(n => ((INotify.INotify3)n).Priority).ToList();
            }

            // The handle returned by each positive-priority INotify4 call is passed into the next
            // such call; the first one receives null.
            System.Threading.ManualResetEvent mre = null;
            foreach (INotify.INotify n in appliedNotifies)
            {
                if (n.IsEnabled)
                {
                    if(n is INotify.INotify4)
                    {
                        INotify.INotify4 n4 = (INotify.INotify4)n;

                        if(n4.Priority > 0)
                        {                            
                            mre = n4.SendNotify(mre);                            
                        }
                        else
                        {
                            n4.SendNotify();
                        }
                    }
                    else
                    {
                        n.SendNotify();
                    }


                }
            }
        }

        public void NotifyTransaction(ITransaction.ITransaction t, bool selfManagedBackgroundProcess)
        {
            SendTransactionToNotifies(t, selfManagedBackgroundProcess);
        }

        public void RenotifyTransaction(ITransaction.ITransaction t, INotify.INotify forNotify = null)
        {
            SendTransactionToNotifies(t, false, forNotify);
        }

        private void SendTransactionToNotifies(ITransaction.ITransaction t, bool selfManagedBackgroundProcess, INotify.INotify forNotify = null)
        {
            foreach (INotify.INotify n in AppliedNotifies)
            {
                // A plugin marked for manual notifies only is skipped in background runs but still
                // receives transactions sent interactively or through RenotifyTransaction.
                if (n.IsEnabled && !(n.ForManualNotifiesOnly && selfManagedBackgroundProcess))
                {
                    // A null forNotify sends to every matching plugin; otherwise only to the
                    // instance given, compared by reference.
                    if (null == forNotify || n == forNotify)
                    {
                        #region Sprawdzic datę transakcji ustawiając zakres w tolerancji o tydzień do przodu
                        // Outside debug mode a booking date more than seven days after today
                        // throws: with today on day 10, day 17 passes and day 18 throws. The check
                        // sits inside the loop, so earlier plugins already hold the transaction
                        // when it throws.
                        if (!dorvaRelApp.IsDebugMode && t.TransactionBookingDate.Date > DateTime.Today.AddDays(7))
                            throw new Exception("Ustaw poprawną datę w systemie operacyjnym.");
                        #endregion

                        // History is written after each plugin accepts the transaction, keyed by
                        // its persist guid, so a throwing AddTransaction leaves no history row for
                        // that plugin.
                        n.AddTransaction(t);

                        //zapis informacji do bazy, aby wiadomo było że transakcja została wyeksportowana
                        ORM.dorvaRelRepository.Instance.TransactionRep.AddTransactionPluginExportHistory(n.PresistGuid, t.TransactionId);
                    }
                }
            }
        }

        public void UpdateAccountBalanceAndAvailableFunds(IAccount.IAccount modifiedAccount)
        {
            bool modified = false;
            // Each amount is compared on its own, and its previous value is overwritten only when
            // the new one differs: with balance 100 and incoming 120, previous becomes 100; a
            // second call with 120 leaves it at 100.
            if (modifiedAccount.AccountBalance != this.AccountBalance)
            {
                this.AccountPrevBalance = this.AccountBalance;
                this.AccountBalance = modifiedAccount.AccountBalance;
                modified = true;
            }
            if (modifiedAccount.AccountAvailableFunds != this.AccountAvailableFunds)
            {
                this.AccountPrevAvailableFunds = this.AccountAvailableFunds;
                this.AccountAvailableFunds = modifiedAccount.AccountAvailableFunds;
                modified = true;
            }

            // Saving and the AccountUpdated event happen only when at least one amount changed.
            if (modified)
            {
                ORM.dorvaRelRepository.Instance.AccountRep.UpdateAccount(this);
                OnAccountUpdated(this, new AccountUpdatedEventArgs(this));
            }

            // This step runs on every call; for managed accounts AccountSettings must already be
            // loaded, or reading it throws.
            AccountManaged am = this as AccountManaged;
            if(null != am)
            {
                if(AccountSettings.AccountSettingsAutoDownloadTransactions)
                {
                    am.GetLatestTransactionList(true);
                }
            }
        }

        public int GetTransactionsCount()
        {
            return ORM.dorvaRelRepository.Instance.TransactionRep.GetTransactionsCount(this.AccountId);
        }

        public void RecomputeBalances(int transactionId)
        {
            ORM.dorvaRelRepository.Instance.TransactionRep.RecomputeBalances(this.AccountId, this.TimeStamp, transactionId);
        }
    }
}
