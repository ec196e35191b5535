/*
 * Queues incoming bank payments and books them against shop orders downloaded through the booking
 * engine's API, on a loop that never exits. AddTransaction hands positive amounts to the base
 * queue; each pass of PerformSendNotifyImplementation waits for the work signal, lets LoadOrders
 * move new transactions into the awaiting list and fetch orders, then matches each awaiting
 * transaction by order number. Booked orders are dropped from _ordersList, and unmatched
 * transactions go to the non-booked list. SetConnecivity is empty here and is overridden to
 * configure the engine before TestConnectivity uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace INotify {
    public partial class OrderBookingNotifyBase : BookingNotifyBase {
        public override string RequiredLicense {
            get {
                return RequiredLicenseEnum.ECOMMERCE;
            }
        }

        /// <summary>
        /// Not assigned in this file, yet ShowNotifyWindow, TestConnectivity, GetOrderStates and
        /// LoadOrders all dereference it, so it must be set before any of them runs.
        /// </summary>
        protected IAutoOrderBooking.AutoOrderBookingWeb _iAutoOrderBooking;
        protected const int REPROCESSING_TIMEOUT_IN_SEC = 180;

        /// <summary>
        /// Przekazuje ustawienia połączenia z API do mechanizmu księgowania (ustawia je wtyczka).
        /// </summary>
        public virtual void SetConnecivity() {
        }

        /// <summary>
        /// Only incoming payments (amount above zero) are queued for order booking.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t) {
            // A zero amount also takes the skip branch, so it never reaches the queue or the
            // matching loop.
            if (t.TransactionAmount > 0) {
                base.AddTransaction(t);
                LogMsg(string.Format("Operacja ID#: {0} - DODANO DO KOLEJKI", t.TransactionId), false);
            }
            else {
                LogMsg(string.Format("Operacja ID#: {0} - POMINIĘTO", t.TransactionId), false);
            }
        }

        public override void ShowNotifyWindow(object o) {
            
            // The window gets the same engine the loop uses, and the form is disposed once the
            // modal dialog closes.
            using (FormShopBookingNotify frm = new FormShopBookingNotify(this, _iAutoOrderBooking)) {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Failures are shown to the user in a message box instead of the exception event.
        /// </summary>
        public bool TestConnectivity() {
            try {
                SetConnecivity();
                // A false result from the engine returns false with no message; only an exception
                // shows the message box.
                if (_iAutoOrderBooking.TestConnectivity()) return true;
            }
            catch(Exception ex) {
                MsgBox("Błąd połączenia z API:" + System.Environment.NewLine + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// An empty list is returned on error, so callers never get null.
        /// </summary>
        public List<IAutoOrderBooking.Section> GetOrderStates() {

            try {
                return _iAutoOrderBooking.GetOrderStates();
            }
            catch (Exception ex) {
                // The error is logged and not rethrown, so control falls through to the empty list
                // below.
                LogEx(ex, "Błąd podczas pobierania statusów zamówień.");
            }

            return new List<IAutoOrderBooking.Section>();
        }

        /// <summary>
        /// Orders are downloaded only with connectivity set and transactions awaiting.
        /// </summary>
        private void LoadOrders() {

            // Without connectivity, new transactions stay in the base queue and _ordersList keeps
            // whatever it held before.
            if (_iAutoOrderBooking.ConnectivitySet) {
                MoveNewTransactionsToAwaitingQueue();
                if (_awaitingTransactionsList.Count > 0) {
                    // When nothing awaits, no download happens, so the order count logged later
                    // can describe an earlier download.
                    _ordersList = _iAutoOrderBooking.GetOrders();
                }
            }

        }



        protected void PerformSendNotifyImplementation(NotifySettingsBase notifySettingsBase, IAutoOrderBooking.Interface.IAutoOrderBooking iAutoOrderBooking) {

            while (true) {
                try {
                    LogMsg("Oczekiwanie na notyfikację o nowych operacjach...");
                    _areHaveWorkToDo.WaitOne();
                    WaitForPluginAwaiters();

                    // Locks are taken queue first, then the awaiting list; taking them in the
                    // opposite order elsewhere could deadlock.
                    lock (queue) {
                        lock (_awaitingTransactionsList) {
                            if (queue.Count == 0 && _awaitingTransactionsList.Count == 0) continue;
                        }
                    }

                    // A disabled plugin skips the pass but leaves its transactions queued; the
                    // finally block still runs.
                    if (!IsEnabled) continue;


                    try {
                        TraceStarted();
                        LogMsg(string.Format("Statystyka: Zaksięgowane: {0} Próby księgowania: {1} Niezaksięgowane: {2}",
                            iAutoOrderBooking.TransactionBookedCounter,
                            iAutoOrderBooking.TransactionProcessedCounter,
                            iAutoOrderBooking.TransactionNonBookedCounter));
                        LogMsg("Pobieranie zamówień...");
                        LoadOrders();

                        bool isSuccess = false;

                        LogMsg(string.Format("Ilość operacji do przetworzenia: {0}", _awaitingTransactionsList.Count));
                        LogMsg(string.Format("Ilość pobranych zamówień: {0}", _ordersList.Count));

                        iAutoOrderBooking.Start();

                        lock (_awaitingTransactionsList) {
                            LogMsg(string.Format("Operacje bankowe do przetworzenia: {0}.", _awaitingTransactionsList.Count));
                            // Backwards loop because the current item is removed on both outcomes.
                            for (int i = _awaitingTransactionsList.Count - 1; i >= 0; i--) {
                                ITransaction.ITransaction t = _awaitingTransactionsList[i];
                                // The engine's counters are not reset here, so the statistics line
                                // shows running totals across passes.
                                iAutoOrderBooking.TransactionProcessedCounter++;

                                IAutoOrderBooking.MatchDataCollector mdc = new IAutoOrderBooking.MatchDataCollector();
                                // Only matching by order number; there is no fallback booking, so
                                // unmatched transactions become non-booked.
                                isSuccess = iAutoOrderBooking.ProcessTransactionsWithOrderNumber(t, _ordersList, mdc, LogMsg);
                                // Match details are persisted whenever a match was found, even if
                                // booking then fails.
                                if (mdc.Matched) LogPresistLog(GetMatchDataCollectorLog(mdc, t));
                                if (isSuccess) {
                                    _awaitingTransactionsList.RemoveAt(i);
                                    // Removes booked orders so another transaction cannot be
                                    // matched to them.
                                    iAutoOrderBooking.BookedOrdersTransactions.Where(w => _ordersList.Contains((IAutoOrderBooking.Order)w.IOrder)).ToList().ForEach(ot => _ordersList.Remove((IAutoOrderBooking.Order)ot.IOrder));
                                }
                                // Both branches remove the item, so the awaiting list is empty
                                // once the loop finishes; failures are not retried in later
                                // passes.
                                if (!isSuccess) {
                                    _awaitingTransactionsList.RemoveAt(i);
                                    _nonBookedTransactionsList.Add(t);
                                    iAutoOrderBooking.TransactionNonBookedCounter++;
                                }
                            }
                        }
                        
                        // The signal stays set while transactions remain.
                        if (_awaitingTransactionsList.Count == 0) _areHaveWorkToDo.Reset();
                        // Called only after the lock is released, with the engine's running
                        // counters.
                        ShowBookingInfo(iAutoOrderBooking);
                        
                        ShowCompletedInfo();
                        TraceFinished();
                    }
                    catch {
                        TraceFinishedWithError();
                        // Rethrown after marking the trace as failed, so the outer handler logs it
                        // together with the failing method.
                        throw;
                    }
                }
                catch (Exception ex) {
                    // Logging here keeps the worker thread alive; the loop then waits for the next
                    // signal.
                    LogEx(ex, ex.Message + System.Environment.NewLine + "Metoda:" + ex.TargetSite + System.Environment.NewLine);
                }
                finally {
                    // Runs after every pass, including the continue paths, so anything waiting on
                    // this plugin is always released.
                    SetOwnAwaitersReady();
                }
            }
        }

    }
}
