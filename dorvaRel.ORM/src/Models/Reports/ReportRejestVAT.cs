/*
 * Wraps the RejestrVATList rows that form one report's Details list.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.RejestrVAT;
    public class ReportRejestVAT
    {
        public List<RejestrVATList> Details { get; set; }
    }
}
