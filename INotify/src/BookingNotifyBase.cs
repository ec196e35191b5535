using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify.Events;
using ITransaction;
using ITransaction.Extensions;
using System.Collections.Generic;
using System.Text;

namespace INotify
{
    // Contains code related to matching and booking on orders and transactions
    public class BookingNotifyBase : NotifyBase4, ILogger
    {
        [System.NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public List<ITransaction.ITransaction> _awaitingTransactionsList = new List<ITransaction.ITransaction>();
        [System.NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public List<ITransaction.ITransaction> _nonBookedTransactionsList = new List<ITransaction.ITransaction>();
        [System.NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public List<Order> _ordersList = new List<Order>();

        protected System.Threading.AutoResetEvent _areHaveWorkToDo = new System.Threading.AutoResetEvent(false);

        public BookingNotifyBase() : base()
        {
            LoggingEnabled = false;
        }

        public override void SendNotify()
        {
            // Set event to awake each thread waiting for event
            _areHaveWorkToDo.Set();
        }

        protected void MoveNewTransactionsToAwaitingQueue()
        {
            lock (_awaitingTransactionsList)
            {
                lock (queue)
                {
                    while (queue.Count > 0)
                    {
                        _awaitingTransactionsList.Add(queue.Dequeue());
                    }
                }
            }
        }

        public override void ShowCompletedInfo()
        {
            if (_awaitingTransactionsList.Count == 0)
            {
                this.OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = "Zakończono przetwarzanie operacji." });
            }
        }

        public void ShowImportedInfo(int importedTransactions)
        {
            if (importedTransactions > 0)
            {
                this.OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = $"Ilość zaimportowanych operacji: {importedTransactions}." });
            }
        }

        public void ShowBookingInfo(IAutoOrderBooking.Interface.IAutoOrderBooking iaob)
        {
            if (iaob.TransactionBookedCounter != iaob.TransactionLastBookedCounter)
            {
                this.OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = $"Zaksięgowano nowe operacje.\r\nPoprawnie zaksięgowanych: {iaob.TransactionBookedCounter - iaob.TransactionLastBookedCounter}." });
            }
        }

        private const int MAX_LOG_LENGTH = 51200;
        public override void LogMsg(string msg, bool forceLogMsg = false)
        {
            // Inserts message into log at begining
            if (LoggingEnabled | forceLogMsg)
            {
                lock (_sbLogMessages)
                {
                    _sbLogMessages.Insert(0, System.Environment.NewLine);
                    _sbLogMessages.Insert(0, msg);
                    _sbLogMessages.Insert(0, ": ");
                    _sbLogMessages.Insert(0, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (_sbLogMessages.Length > MAX_LOG_LENGTH)
                    {
                        _sbLogMessages.Length = MAX_LOG_LENGTH / 2;
                        _sbLogMessages.Capacity = MAX_LOG_LENGTH / 2;
                        System.GC.Collect();
                    }
                }
            }
        }

        #region ILoggerImplementations
        public static string GetMatchDataCollectorLog(MatchDataCollector mdc, ITransaction.ITransaction t)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("LogId: " + mdc.LogId.ToString());
            sb.AppendLine("Płatnik: " + t.GetPartnerName());
            sb.AppendLine("Opis operacji: " + t.GetSingleLineDescription());
            sb.AppendLine("Tytułem: " + t.GetPaymentDetails());
            sb.AppendLine("Kwota: " + t.TransactionAmount.ToString());
            sb.AppendLine("---");
            sb.AppendLine(mdc.LoggedMsg);
            return sb.ToString();
        }

        #endregion
    }
}
