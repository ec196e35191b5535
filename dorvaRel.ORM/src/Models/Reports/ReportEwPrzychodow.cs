/*
 * Holds the ZapisKsiegowyEwPrzychodowList rows that make up one report's Details.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.EwidencjaPrzychodow;
    public class ReportEwPrzychodow
    {
        public List<ZapisKsiegowyEwPrzychodowList> Details { get; set; }
    }
}
