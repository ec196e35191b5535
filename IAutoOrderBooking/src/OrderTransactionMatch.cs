using IAutoOrderBooking.Interface;

namespace IAutoOrderBooking
{
    /// <summary>
    /// Zaksięgowana para: zamówienie i transakcja wraz z danymi dopasowania.
    /// </summary>
    public class OrderTransactionMatch
    {
        public OrderTransactionMatch(IOrder order, global::ITransaction.ITransaction transaction, MatchDataCollector mdc)
        {
            IOrder = order;
            ITransaction = transaction;
            MatchDataCollector = mdc;
        }

        public IOrder IOrder { get; private set; }
        public global::ITransaction.ITransaction ITransaction { get; private set; }
        public MatchDataCollector MatchDataCollector { get; private set; }
    }
}
