using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaPVS : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{B7948FD1-E867-590F-9523-7861AC566D0E}"); } }

        public override string ReportName { get { return "FAKTURA VAT - PARAGON"; } }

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
