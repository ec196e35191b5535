/*
 * Wraps a CennikList collection as report data; Details stays null until assigned.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Cennik;
    public class ReportCennik
    {
        public List<CennikList> Details { get; set; }

        public ReportCennik() { }
    }
}
