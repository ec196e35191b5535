using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportEwPrzychodow2022 : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{E1B4D969-CEA6-5E3A-BDD5-C8F51B8E9F80}"); } }

        public override string ReportName { get { return "Ewidencja przychodów (wzór 2022)"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportEwPrzychodow)o).Details;
        }
    }
}
