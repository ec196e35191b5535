using System;
using System.Collections;
using dorvaRel.ORM.Models.Reports;

namespace dorvaRel.Reports
{
    public class XtraReportFakturaFZ : XtraReportTabelaBase, IReport.IReport
    {
        public override Guid ReportId { get { return new Guid("{B4B26B18-C454-54E6-884C-C99A8065EFD0}"); } }

        public override string ReportName { get { return "FAKTURA ZAKUPOWA"; } }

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
