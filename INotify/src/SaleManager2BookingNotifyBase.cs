using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify.Events;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace INotify
{
    /// <summary>
    /// Contains code related to SaleManager (up to version 22.0)
    /// </summary>
    public partial class SaleManager2BookingNotifyBase : BookingNotifyBase
    {
        protected IAutoOrderBooking.Interface.IAutoOrderBooking _iAutoOrderBooking;

        protected const int REPROCESSING_TIMEOUT_IN_SEC = 3 * 60;

        /// <summary>
        /// Buduje ciąg połączenia z bazą programu i przekazuje go do mechanizmu księgowania (wtyczka).
        /// </summary>
        public virtual string SetConnStr()
        {
            return string.Empty;
        }

        /// <summary>
        /// Pętla księgowania uruchamiana w wątku tła (wtyczka wywołuje PerformSendNotifyImplementation).
        /// </summary>
        protected virtual void PerformSendNotify()
        {
        }

        /// <summary>
        /// Odczytuje zamówienia z bazy programu do _ordersList (wtyczka).
        /// </summary>
        protected virtual void LoadOrders()
        {
        }

        /// <summary>
        /// Przenosi nowe operacje do kolejki oczekujących i odczytuje zamówienia (wtyczka).
        /// </summary>
        protected virtual void LoadTransactionsAndOrders()
        {
        }

        public override string RequiredLicense => "eCOMMERCE";

        public SaleManager2BookingNotifyBase() : base()
        {
            // NOTE: Keep empty. Use Init instead.
        }

        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // Drop non-positive transactions
            if (t.TransactionAmount <= 0)
            {
                LogMsg($"Operacja ID#: {t.TransactionId} - POMINIĘTO\r\n{t.TransactionDescription}");
                return;
            }

            base.AddTransaction(t);
            LogMsg($"Operacja ID#: {t.TransactionId} - DODANO DO KOLEJKI\r\n{t.TransactionDescription}");
        }

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.SendMailMethod = SendMail;

            SetConnStr();

            var bookingThread = new Thread(PerformSendNotify);
            bookingThread.IsBackground = true;
            bookingThread.Start();
        }

        public override void ShowNotifyWindow(object o)
        {
            LoadOrders();

            using (var f = new FormShopBookingNotify(this, _iAutoOrderBooking))
            {
                f.ShowDialog();
            }
        }

        protected virtual void ThrowUnknownDatabaseVersion(string dbVersion)
        {
            throw new Exception($"{GateName}: Nieznana wersja bazy danych: {dbVersion} - sprawdź dostępność aktualizacji aplikacji emSzmal 3.\r\nJeśli błąd występuje także po aktualizacji aplikacji, zgłoś konieczność przygotowania nowej wersji.");
        }

        protected void PerformSendNotifyImplementation(NotifySettingsBase notifySettingsBase, IAutoOrderBooking.Interface.IAutoOrderBooking iAutoOrderBooking)
        {
            while (true)
            {
                try
                {
                    LogMsg("Oczekiwanie na notyfikację o nowych operacjach...");
                    _areHaveWorkToDo.WaitOne();

                    WaitForPluginAwaiters();

                    // If nothing to do go back to waiting
                    bool isQueueEmpty;
                    lock (this.queue)
                    {
                        bool hasAwaitingTransactions;
                        lock (_awaitingTransactionsList)
                        {
                            hasAwaitingTransactions = _awaitingTransactionsList.Count > 0;
                        }
                        isQueueEmpty = (this.queue.Count == 0) && !hasAwaitingTransactions;
                    }
                    if (isQueueEmpty)
                    {
                        continue;
                    }

                    // Run modules
                    if (IsEnabled)
                    {
                        try
                        {
                            TraceStarted();

                            LogMsg($"Statystyka: Zaksięgowane: {iAutoOrderBooking.TransactionBookedCounter} Próby księgowania: {iAutoOrderBooking.TransactionProcessedCounter} Niezaksięgowane: {iAutoOrderBooking.TransactionNonBookedCounter}");

                            LogMsg("Pobieranie zamówień...");
                            LoadTransactionsAndOrders();
                            LogMsg($"Ilość operacji do przetworzenia: {_awaitingTransactionsList.Count}");
                            LogMsg($"Ilość pobranych zamówień: {_ordersList.Count}");

                            iAutoOrderBooking.Start();

                            lock (this._awaitingTransactionsList)
                            {
                                LogMsg($"Operacje bankowe do przetworzenia: {_awaitingTransactionsList.Count}.");

                                for (var i = this._awaitingTransactionsList.Count - 1; i >= 0; i--)
                                {
                                    ITransaction.ITransaction t = this._awaitingTransactionsList[i];
                                    iAutoOrderBooking.TransactionProcessedCounter++;

                                    MatchDataCollector mdc = new MatchDataCollector();

                                    var set = iAutoOrderBooking.ProcessTransactionsWithOrderNumber(t, _ordersList, mdc, LogMsg);
                                    if (mdc.Matched)
                                    {
                                        LogPresistLog(GetMatchDataCollectorLog(mdc, t));
                                    }

                                    if (set)
                                    {
                                        this._awaitingTransactionsList.RemoveAt(i);
                                        iAutoOrderBooking.BookedOrdersTransactions.Where(w => this._ordersList.Contains((Order)w.IOrder)).ToList().ForEach(ot => this._ordersList.Remove((Order)ot.IOrder));
                                    }

                                    if (!set)
                                    {
                                        this._awaitingTransactionsList.RemoveAt(i);
                                        this._nonBookedTransactionsList.Add(t);
                                        iAutoOrderBooking.TransactionNonBookedCounter++;
                                    }
                                }
                            }

                            if (_awaitingTransactionsList.Count == 0)
                            {
                                _areHaveWorkToDo.Reset();
                            }

                            ShowBookingInfo(iAutoOrderBooking);
                            ShowCompletedInfo();

                            TraceFinished();
                        }
                        catch
                        {
                            TraceFinishedWithError();
                            throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogEx(ex, $"Błąd podczas procesu księgowania operacji w {GateName}.");
                }
                finally
                {
                    SetOwnAwaitersReady();
                }
            }
        }
    }
}
