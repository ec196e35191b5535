using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportRejestrVATZakup : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{69015F21-882D-59C6-94E8-8D256DF23D0E}"); } }

        public override string ReportName { get { return "Rejestr VAT - zakup"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportRejestVAT)o).Details;
        }
    }
}
