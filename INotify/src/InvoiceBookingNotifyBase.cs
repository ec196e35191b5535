/*
 * Books bank transactions against invoices for notifiers that need the BIZNES license.
 * AddTransaction queues each transaction, and PerformSendNotifyImplementation runs an endless
 * loop. On each pass the loop waits for the work signal, calls LoadInvoices to move new
 * transactions to the awaiting list and fetch orders, then tries to book each awaiting
 * transaction. Every transaction it handles leaves the awaiting list, either booked or moved to
 * the non-booked list. Counters on the booking engine record processed, booked and non-booked
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace INotify {
    public partial class InvoiceBookingNotifyBase : BookingNotifyBase {
        public override string RequiredLicense {
            get {
                return RequiredLicenseEnum.BIZNES;
            }
        }

        /// <summary>
        /// Booking engine used by TestConnectivity, LoadInvoices and the preview form. It must be
        /// assigned before those run.
        /// </summary>
        protected IAutoOrderBooking.AutoOrderBookingWeb _iAutoOrderBooking;
        protected const int REPROCESSING_TIMEOUT_IN_SEC = 180;

        /// <summary>
        /// Przekazuje ustawienia połączenia z API do mechanizmu księgowania (ustawia je wtyczka).
        /// </summary>
        public virtual void SetConnecivity() {
        }

        /// <summary>
        /// Queues under the base lock whatever the amount, and leaves the credit/debit choice to
        /// the booking loop.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t) {
            base.AddTransaction(t);
            LogMsg(string.Format("Operacja ID#: {0} - DODANO DO KOLEJKI", t.TransactionId), false);
        }

        public override void ShowNotifyWindow(object o) {
            
            using (FormShopBookingNotify frm = new FormShopBookingNotify(this, _iAutoOrderBooking)) {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Connection settings are applied before the test. Any exception, including one from
        /// SetConnecivity, is reported through ExceptionOccurred and yields false instead of
        /// propagating.
        /// </summary>
        public bool TestConnectivity() {
            try {
                SetConnecivity();
                if (_iAutoOrderBooking.TestConnectivity()) return true;
            }
            catch (Exception ex) {
                OnExceptionOccurred(ex);
            }
            return false;
        }

        /// <summary>
        /// Invoices are fetched only when the engine has connection settings and at least one
        /// transaction is awaiting. Otherwise _ordersList keeps its previous contents.
        /// </summary>
        private void LoadInvoices() {

            if (_iAutoOrderBooking.ConnectivitySet) {
                MoveNewTransactionsToAwaitingQueue();
                if (_awaitingTransactionsList.Count > 0) {
                    _ordersList = _iAutoOrderBooking.GetOrders();
                }
            }

        }

        protected void PerformSendNotifyImplementation(NotifySettingsBase notifySettingsBase, IAutoOrderBooking.Interface.IAutoOrderBooking iAutoOrderBooking) {

            // The loop never exits. Any exception in a pass is logged by the outer catch, and then
            // the loop waits for the next signal.
            while (true) {
                try {
                    LogMsg("Oczekiwanie na notyfikację o nowych operacjach...");
                    _areHaveWorkToDo.WaitOne();
                    WaitForPluginAwaiters();

                    lock (queue) {
                        lock (_awaitingTransactionsList) {
                            // continue leaves the try block, so the finally still calls
                            // SetOwnAwaitersReady for an empty pass.
                            if (queue.Count == 0 && _awaitingTransactionsList.Count == 0) continue;
                        }
                    }

                    // A disabled notifier leaves queued and awaiting transactions untouched until
                    // a later pass finds it enabled.
                    if (!IsEnabled) continue;

                    try {
                        TraceStarted();
                        LogMsg(string.Format("Statystyka: Zaksięgowane: {0} Próby księgowania: {1} Niezaksięgowane: {2}",
                            iAutoOrderBooking.TransactionBookedCounter,
                            iAutoOrderBooking.TransactionProcessedCounter,
                            iAutoOrderBooking.TransactionNonBookedCounter));
                        LogMsg("Pobieranie faktur...");
                        LoadInvoices();

                        bool isSuccess = false;

                        LogMsg(string.Format("Ilość operacji do przetworzenia: {0}", _awaitingTransactionsList.Count));
                        LogMsg(string.Format("Ilość pobranych faktur: {0}", _ordersList.Count));

                        int bookedCount = 0;

                        iAutoOrderBooking.Start();

                        lock (_awaitingTransactionsList) {
                            LogMsg(string.Format("Operacje bankowe do przetworzenia: {0}.", _awaitingTransactionsList.Count));
                            // The walk runs backward so that RemoveAt(i) only shifts entries
                            // already visited. With three items, removing index 2 leaves indices 0
                            // and 1 where the loop expects them.
                            for (int i = _awaitingTransactionsList.Count - 1; i >= 0; i--) {
                                ITransaction.ITransaction t = _awaitingTransactionsList[i];
                                iAutoOrderBooking.TransactionProcessedCounter++;

                                // A zero amount counts as a credit, so it is booked only when
                                // ImportCreditTransactions is on. Transactions whose direction is
                                // switched off go straight to the non-booked list.
                                if ((t.TransactionAmount >= 0 && notifySettingsBase.ImportCreditTransactions) || (t.TransactionAmount < 0 && notifySettingsBase.ImportDebitTransactions)) { 

                                    IAutoOrderBooking.MatchDataCollector mdc = new IAutoOrderBooking.MatchDataCollector();
                                    // Matching by order number comes first, and a recorded match
                                    // is persisted to the log. Only when matching fails is the
                                    // payment booked as unrecognized.
                                    isSuccess = iAutoOrderBooking.ProcessTransactionsWithOrderNumber(t, _ordersList, mdc, LogMsg);
                                    if (mdc.Matched) LogPresistLog(GetMatchDataCollectorLog(mdc, t));
                                    if (!isSuccess) isSuccess = iAutoOrderBooking.BookUnrecognizedPayment(t);
                                    if (isSuccess) {
                                        bookedCount++;
                                        _awaitingTransactionsList.RemoveAt(i);
                                        // Orders the engine has booked are dropped from
                                        // _ordersList, so later transactions in this pass cannot
                                        // match them again.
                                        iAutoOrderBooking.BookedOrdersTransactions.Where(w => _ordersList.Contains((IAutoOrderBooking.Order)w.IOrder)).ToList().ForEach(ot => _ordersList.Remove((IAutoOrderBooking.Order)ot.IOrder));
                                    }
                                    if (!isSuccess) {
                                        _awaitingTransactionsList.RemoveAt(i);
                                        _nonBookedTransactionsList.Add(t);
                                        iAutoOrderBooking.TransactionNonBookedCounter++;
                                    }

                                } else { 
                                    _awaitingTransactionsList.RemoveAt(i);
                                    _nonBookedTransactionsList.Add(t);
                                    iAutoOrderBooking.TransactionNonBookedCounter++;
                                }

                            }
                        }

                        if (_awaitingTransactionsList.Count == 0) _areHaveWorkToDo.Reset();
                        ShowBookingInfo(iAutoOrderBooking);
                        ShowImportedInfo(bookedCount);
                        ShowCompletedInfo();
                        TraceFinished();
                    }
                    catch {
                        TraceFinishedWithError();
                        throw;
                    }
                }
                catch (Exception ex) {
                    LogEx(ex, ex.Message + System.Environment.NewLine + "Metoda:" + ex.TargetSite + System.Environment.NewLine);
                }
                finally {
                    // Runs after every pass, including skipped and failed ones.
                    SetOwnAwaitersReady();
                }
            }
        }

    }
}
