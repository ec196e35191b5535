using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaFS : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{E356E354-5CEB-5D88-AFA6-FF8446E43A47}"); } }

        public override string ReportName { get { return "FAKTURA"; } }

        protected override IList Wiersze(object o)
        {
            return ((ReportFakturaBase)o).Pozycje;
        }

        protected override string Tytul(object o)
        {
            var f = (ReportFakturaBase)o;
            return f.GetTytulDokumentu() + " " + f.NumerWewnetrzny;
        }
    }
}
