using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportEwPrzychodow2021 : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{AAAF8F39-725E-5FC0-871A-214365B8F472}"); } }

        public override string ReportName { get { return "Ewidencja przychodów (wzór 2021)"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportEwPrzychodow)o).Details;
        }
    }
}
