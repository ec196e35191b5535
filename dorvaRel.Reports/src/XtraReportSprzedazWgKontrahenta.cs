using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports.ERP.Raporty
{
    public class XtraReportSprzedazWgKontrahenta : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{85D24386-0AC5-5CA3-AE6A-E921C27D351A}"); } }

        public override string ReportName { get { return "Sprzedaż wg kontrahenta"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportSprzedazWgKontrahenta)o).Details;
        }
    }
}
