/*
 * Records the date a transaction was exported for an account plugin, linked only by ids.
 */
using System;

namespace dorvaRel.ORM
{
    public class TransactionPluginExportHistory
    {
        public int transactionPluginExportHistoryId { get; set; }
        public Guid accountPluginId { get; set; }
        public int transactionId { get; set; }
        public System.DateTime exportDate { get; set; }
    }
}
