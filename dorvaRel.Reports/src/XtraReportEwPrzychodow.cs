using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportEwPrzychodow : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{BF6D90B1-FF90-5922-92F0-B5833FCE2693}"); } }

        public override string ReportName { get { return "Ewidencja przychodów"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportEwPrzychodow)o).Details;
        }
    }
}
