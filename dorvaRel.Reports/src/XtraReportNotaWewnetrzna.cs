using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportNotaWewnetrzna : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{5D583F6D-1270-5015-BA98-C5758ACB5726}"); } }

        public override string ReportName { get { return "NOTA WEWNĘTRZNA"; } }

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
