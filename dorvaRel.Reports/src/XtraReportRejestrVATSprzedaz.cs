using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportRejestrVATSprzedaz : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{EADD6F21-FD7E-57F7-966E-8B29F4EBD9AD}"); } }

        public override string ReportName { get { return "Rejestr VAT - sprzedaż"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportRejestVAT)o).Details;
        }
    }
}
