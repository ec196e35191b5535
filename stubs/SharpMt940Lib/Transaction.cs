// Stands in for Raptorious.SharpMt940Lib.Transaction (customised library, not served): one statement line (:61:) with its details (:86:).
using System;

namespace Raptorious.SharpMt940Lib
{
    public class Transaction
    {
        /// <summary>Value date of :61:.</summary>
        public DateTime ValueDate { get; internal set; }
        /// <summary>Entry (booking) date of :61:, in the value date's year; null when the line has none.</summary>
        public DateTime? EntryDate { get; internal set; }
        public DebitCredit DebitCredit { get; internal set; }
        public decimal? Amount { get; internal set; }
        /// <summary>Reference for the account owner (:61:, before "//").</summary>
        public string Reference { get; internal set; } = "";
        /// <summary>The :61: field as read, its lines joined by "\r\n".</summary>
        public string Value { get; internal set; } = "";
        /// <summary>The :86: field as read, its lines joined by "\r\n".</summary>
        public string Description { get; internal set; } = "";
        /// <summary>The :86: subfields split by the importer's codes.</summary>
        public TransactionDetails Details { get; internal set; } = new TransactionDetails();
    }
}
