using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportEwPrzychodow2026 : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{1FC17B65-80EA-547B-B38F-EDBB9E033BEC}"); } }

        public override string ReportName { get { return "Ewidencja przychodów (wzór 2026)"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportEwPrzychodow)o).Details;
        }
    }
}
