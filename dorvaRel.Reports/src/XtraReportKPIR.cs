using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportKPIR : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{356B4FFB-36EC-5EA5-8A1C-1F17D4AB5E68}"); } }

        public override string ReportName { get { return "Podatkowa księga przychodów i rozchodów"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportKPIR)o).Details;
        }
    }
}
