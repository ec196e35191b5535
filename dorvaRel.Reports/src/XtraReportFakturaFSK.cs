using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaFSK : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{456AF036-226F-5061-B12A-7CC9963CAD0B}"); } }

        public override string ReportName { get { return "FAKTURA KORYGUJĄCA"; } }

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
