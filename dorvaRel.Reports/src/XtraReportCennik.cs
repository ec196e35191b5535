using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports.ERP
{
    public class XtraReportCennik : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{3E3B743B-75D1-53CA-AD20-9AD2D960CBF3}"); } }

        public override string ReportName { get { return "Cennik"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportCennik)o).Details;
        }
    }
}
