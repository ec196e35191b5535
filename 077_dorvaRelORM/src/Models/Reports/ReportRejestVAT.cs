using dorvaRel.ORM.Models.RejestrVAT;
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    /// <summary>
    /// VAT register print model; it holds only the register rows.
    /// </summary>
    public class ReportRejestVAT
    {
        public List<RejestrVATList> Details { get; set; }
    }
}
