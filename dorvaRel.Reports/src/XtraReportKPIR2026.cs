using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportKPIR2026 : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{6DA49F6A-6DCF-5D36-A309-D7027A5849E7}"); } }

        public override string ReportName { get { return "Podatkowa księga przychodów i rozchodów (wzór 2026)"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportKPIR)o).Details;
        }
    }
}
