using System;

namespace dorvaRel.SessionManager.Actions
{
    /// <summary>
    /// Argumenty pobierania historii operacji; daty niepodane oznaczają zakres domyślny.
    /// </summary>
    public class GetAccountHistoryDelegateParams : DelegateParamsBase
    {
        public DateTime? DateSince { get; set; }
        public DateTime? DateTo { get; set; }
        public ITransaction.ITransaction LatestTransaction { get; set; }
    }
}
