using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    /// <summary>
    /// Revenue ledger print model; it holds only the list of entries.
    /// </summary>
    public class ReportEwPrzychodow
    {
        public List<ZapisKsiegowyEwPrzychodowList> Details { get; set; }
    }
}
