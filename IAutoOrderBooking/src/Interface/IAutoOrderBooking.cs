using System;
using System.Collections.Generic;

namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Mechanizm automatycznego księgowania płatności na zamówieniach/fakturach systemu zewnętrznego.
    /// </summary>
    public interface IAutoOrderBooking
    {
        string BookingSystem { get; }
        IBookingRules BookingRules { get; set; }
        IAccount.IAccount Account { get; set; }
        ILogger Logger { get; set; }
        SendMailDelegate SendMailMethod { get; set; }

        int TransactionProcessedCounter { get; set; }
        int TransactionBookedCounter { get; set; }
        int TransactionNonBookedCounter { get; set; }
        int TransactionLastBookedCounter { get; set; }
        List<OrderTransactionMatch> BookedOrdersTransactions { get; }

        void SetConnectivityData(string connectionString, int timeoutCmd, string operatorName, int? operatorId = null, Guid? operatorGuid = null);
        void Start();
        bool ProcessTransactionsWithOrderNumber(ITransaction.ITransaction transaction, List<Order> orders, MatchDataCollector mdc, LogMsgDelegate LogMsg);
        bool ProcessTransactionsWithoutOrderNumberOrGrouped(ITransaction.ITransaction transaction, List<Order> orders, LogMsgDelegate LogMsg);
        bool BookUnrecognizedPayment(ITransaction.ITransaction transaction);
    }
}
