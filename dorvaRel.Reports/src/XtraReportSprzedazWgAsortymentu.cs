using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports.ERP.Raporty
{
    public class XtraReportSprzedazWgAsortymentu : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{ACBFF512-17E6-522B-8E27-62EC9A179D83}"); } }

        public override string ReportName { get { return "Sprzedaż wg asortymentu"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportSprzedazWgAsortymentu)o).Details;
        }
    }
}
