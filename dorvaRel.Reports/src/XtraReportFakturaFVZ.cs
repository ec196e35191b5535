using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaFVZ : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{6D81AE5A-8476-56C0-BC7C-227EFC6DD4AB}"); } }

        public override string ReportName { get { return "FAKTURA VAT ZAKUPOWA"; } }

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
