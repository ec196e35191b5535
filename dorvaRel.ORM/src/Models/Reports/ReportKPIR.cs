/*
 * Wraps the ZapisKsiegowyKPiRList rows that form one report's Details list.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.KsiegaPodatkowa;
    public class ReportKPIR
    {
        public List<ZapisKsiegowyKPiRList> Details { get; set; }
    }
}
