/*
 * Pairs one Account with a list of TransactionList entries for a report.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.HistoriaOperacji;
    using dorvaRel.ORM.Models.MojeRachunki;
    public class ReportTransactionList
    {
        /// <summary>
        /// Creates an empty Account and an empty list up front, so a new report has no null members
        /// until a setter replaces them.
        /// </summary>
        public ReportTransactionList()
        {
            Account = new Account();
            Transactions = new List < TransactionList >();
        }

        public Account Account { get; set; }
        public List<TransactionList> Transactions { get; set; }
    }
}
