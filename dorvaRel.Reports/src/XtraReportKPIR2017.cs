using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportKPIR2017 : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{183B3B9E-BEE2-531A-8FB9-68316A48A8EA}"); } }

        public override string ReportName { get { return "Podatkowa księga przychodów i rozchodów (wzór 2017)"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportKPIR)o).Details;
        }
    }
}
