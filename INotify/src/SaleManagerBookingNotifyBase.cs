/*
 * Books incoming payments against shop orders for notifiers that need the eCOMMERCE license. Only
 * positive transactions are queued. Init wires the booking engine to this notifier's logger,
 * account and SendMail, builds the connection string and starts PerformSendNotify on a background
 * thread. The overridable hooks SetConnStr, LoadOrders and LoadTransactionsAndOrders supply the
 * connection, the awaiting list and the order lists. The loop in PerformSendNotifyImplementation
 * then tries each awaiting transaction against auction orders by order number, then against
 * non-auction orders. It removes booked orders from all three order lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace INotify {
    public partial class SaleManagerBookingNotifyBase : BookingNotifyBase {
        public override string RequiredLicense {
            get {
                return RequiredLicenseEnum.ECOMMERCE;
            }
        }

        /// <summary>
        /// Must be assigned before Init, which configures it and fails on null.
        /// </summary>
        protected IAutoOrderBooking.Interface.IAutoOrderBooking _iAutoOrderBooking;
        /// <summary>
        /// Auction orders are matched by order number and non-auction orders by the fallback
        /// matcher. The inherited _ordersList is also pruned when orders get booked.
        /// </summary>
        protected List<IAutoOrderBooking.Order> _auctionOrders = new List<IAutoOrderBooking.Order>();
        protected List<IAutoOrderBooking.Order> _nonAuctionOrders = new List<IAutoOrderBooking.Order>();

        protected const int REPROCESSING_TIMEOUT_IN_SEC = 180;

        /// <summary>
        /// Buduje ciąg połączenia z bazą programu i przekazuje go do mechanizmu księgowania (wtyczka).
        /// </summary>
        public virtual string SetConnStr() {
            return string.Empty;
        }

        /// <summary>
        /// Pętla księgowania uruchamiana w wątku tła (wtyczka wywołuje PerformSendNotifyImplementation).
        /// </summary>
        protected virtual void PerformSendNotify() {
        }

        /// <summary>
        /// Odczytuje zamówienia z bazy programu do _auctionOrders, _nonAuctionOrders i _ordersList (wtyczka).
        /// </summary>
        protected virtual void LoadOrders() {
        }

        /// <summary>
        /// Przenosi nowe operacje do kolejki oczekujących i odczytuje zamówienia (wtyczka).
        /// </summary>
        protected virtual void LoadTransactionsAndOrders() {
        }

        /// <summary>
        /// Always throws. The message includes GateName and the unrecognized database version text.
        /// </summary>
        protected void ThrowUnknownDatabaseVersion(string dbVersion) {
            throw new Exception(GateName + ": Nieznana wersja bazy danych: " + dbVersion + " - sprawdź dostępność aktualizacji aplikacji emSzmal 3.\r\nJeśli błąd występuje także po aktualizacji aplikacji, zgłoś konieczność przygotowania nowej wersji.");
        }

        public override void AddTransaction(ITransaction.ITransaction t) {
            // Only amounts above zero are queued. Zero and negative amounts are logged as skipped,
            // so a 0.00 transaction never reaches the booking loop.
            if (t.TransactionAmount > 0) {
                base.AddTransaction(t);
                LogMsg(string.Format("Operacja ID#: {0} - DODANO DO KOLEJKI\r\n{1}", t.TransactionId, t.TransactionDescription), false);
            }
            else {
                LogMsg(string.Format("Operacja ID#: {0} - POMINIĘTO\r\n{1}", t.TransactionId, t.TransactionDescription), false);
            }
        }

        /// <summary>
        /// Order matters here. base.Init sets the sender address SendMail needs, the engine is
        /// configured before the connection string is built, and only then does the loop start. It
        /// runs on a background thread, which does not keep the process alive.
        /// </summary>
        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient) {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.SendMailMethod = new IAutoOrderBooking.Interface.SendMailDelegate(SendMail);
            SetConnStr();
            System.Threading.Thread t = new System.Threading.Thread(PerformSendNotify);
            t.IsBackground = true;
            t.Start();
        }

        public override void ShowNotifyWindow(object o) {


            // Orders are refreshed before the modal preview form opens.
            LoadOrders();
            using (FormShopBookingNotify frm = new FormShopBookingNotify(this, _iAutoOrderBooking)) {
                frm.ShowDialog();
            }
        }

        protected void PerformSendNotifyImplementation(NotifySettingsBase notifySettingsBase, IAutoOrderBooking.Interface.IAutoOrderBooking iAutoOrderBooking) {
            // The loop never exits. Exceptions are logged with GateName, and then the loop waits
            // for the next signal.
            while (true) {
                try {
                    LogMsg("Oczekiwanie na notyfikację o nowych operacjach...");
                    _areHaveWorkToDo.WaitOne();
                    WaitForPluginAwaiters();

                    lock (queue) {
                        lock (_awaitingTransactionsList) {
                            // continue leaves the try block, so the finally still calls
                            // SetOwnAwaitersReady.
                            if (queue.Count == 0 && _awaitingTransactionsList.Count == 0) continue;
                        }
                    }

                    if (!IsEnabled) continue;

                    try {
                        TraceStarted();
                        LogMsg(string.Format("Statystyka: Zaksięgowane: {0} Próby księgowania: {1} Niezaksięgowane: {2}",
                            iAutoOrderBooking.TransactionBookedCounter,
                            iAutoOrderBooking.TransactionProcessedCounter,
                            iAutoOrderBooking.TransactionNonBookedCounter));
                        LogMsg("Pobieranie zamówień...");
                        LoadTransactionsAndOrders();

                        bool isSuccess = false;

                        LogMsg(string.Format("Ilość operacji do przetworzenia: {0}", _awaitingTransactionsList.Count));
                        LogMsg(string.Format("Ilość pobranych zamówień: {0}", _ordersList.Count));

                        iAutoOrderBooking.Start();

                        lock (_awaitingTransactionsList) {
                            LogMsg(string.Format("Operacje bankowe do przetworzenia: {0}.", _awaitingTransactionsList.Count));
                            // The backward walk keeps indices valid when RemoveAt(i) drops the
                            // current entry. Each entry leaves the list either as booked or into
                            // the non-booked list.
                            for (int i = _awaitingTransactionsList.Count - 1; i >= 0; i--) {
                                ITransaction.ITransaction t = _awaitingTransactionsList[i];
                                iAutoOrderBooking.TransactionProcessedCounter++;

                                IAutoOrderBooking.MatchDataCollector mdc = new IAutoOrderBooking.MatchDataCollector();
                                // No credit/debit filter applies here, because AddTransaction
                                // already admitted only positive amounts. A transaction that fails
                                // the order-number match against auction orders gets a second try
                                // against non-auction orders, without an order number or as a
                                // group.
                                isSuccess = iAutoOrderBooking.ProcessTransactionsWithOrderNumber(t, _auctionOrders, mdc, LogMsg);
                                if (mdc.Matched) LogPresistLog(GetMatchDataCollectorLog(mdc, t));
                                if (!isSuccess) isSuccess = iAutoOrderBooking.ProcessTransactionsWithoutOrderNumberOrGrouped(t, _nonAuctionOrders, LogMsg);
                                if (isSuccess) {
                                    _awaitingTransactionsList.RemoveAt(i);
                                    // Booked orders are removed from every order list they appear
                                    // in, so later transactions in this pass cannot match them.
                                    iAutoOrderBooking.BookedOrdersTransactions.Where(w => _ordersList.Contains((IAutoOrderBooking.Order)w.IOrder) || _auctionOrders.Contains((IAutoOrderBooking.Order)w.IOrder) || _nonAuctionOrders.Contains((IAutoOrderBooking.Order)w.IOrder)).ToList().ForEach(ot => {
                                        _ordersList.Remove((IAutoOrderBooking.Order)ot.IOrder);
                                        _auctionOrders.Remove((IAutoOrderBooking.Order)ot.IOrder);
                                        _nonAuctionOrders.Remove((IAutoOrderBooking.Order)ot.IOrder);
                                    });
                                }
                                if (!isSuccess) {
                                    _awaitingTransactionsList.RemoveAt(i);
                                    _nonBookedTransactionsList.Add(t);
                                    iAutoOrderBooking.TransactionNonBookedCounter++;
                                }
                            }
                        }

                        if (_awaitingTransactionsList.Count == 0) _areHaveWorkToDo.Reset();
                        ShowBookingInfo(iAutoOrderBooking);

                        ShowCompletedInfo();
                        TraceFinished();
                    }
                    catch {
                        TraceFinishedWithError();
                        throw;
                    }
                }
                catch (Exception ex) {
                    LogEx(ex, "Błąd podczas procesu księgowania operacji w " + GateName + ".");
                }
                finally {
                    // Runs after every pass, including skipped and failed ones.
                    SetOwnAwaitersReady();
                }
            }
        }

    }
}
