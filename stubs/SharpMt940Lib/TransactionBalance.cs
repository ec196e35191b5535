// Stands in for Raptorious.SharpMt940Lib.TransactionBalance (not served): an opening or closing balance (:60F:/:60M:, :62F:/:62M:).
using System;

namespace Raptorious.SharpMt940Lib
{
    public class TransactionBalance
    {
        public DebitCredit DebitCredit { get; internal set; }
        public DateTime EntryDate { get; internal set; }
        public decimal? Balance { get; internal set; }
    }
}
