using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaFSP : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{A1F9C04D-97EE-57D3-A509-9081156E1422}"); } }

        public override string ReportName { get { return "PROFORMA"; } }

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
