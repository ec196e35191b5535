using System;
using System.Collections;

namespace dorvaRel.Reports
{
    /// <summary>
    /// The purchase invoices of a period as KSeF lists them; LoadData takes the list.
    /// </summary>
    public class XtraReportListaZakupowych : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{CA2011B3-D0B0-5C73-BDD4-871CD68AFA74}"); } }

        public override string ReportName { get { return "Lista faktur zakupowych"; } }

        protected override IList Wiersze(object o)
        {
            return (IList)o;
        }
    }
}
