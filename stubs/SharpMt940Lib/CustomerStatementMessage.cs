// Stands in for Raptorious.SharpMt940Lib.CustomerStatementMessage (not served): one statement of an MT940 file.
using System.Collections.Generic;

namespace Raptorious.SharpMt940Lib
{
    public class CustomerStatementMessage
    {
        /// <summary>Account of the statement (:25:).</summary>
        public string Account { get; internal set; }
        public TransactionBalance OpeningBalance { get; internal set; }
        public TransactionBalance ClosingBalance { get; internal set; }
        public List<Transaction> Transactions { get; } = new List<Transaction>();
    }
}
