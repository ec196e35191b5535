using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraReports.UI;
using IReport;

namespace dorvaRel.Reports
{
    /// <summary>
    /// Base of the list and document layouts that are built from their data: a title, then a table
    /// with one column per simple property of the rows (texts, numbers, dates and flags, without
    /// the identifiers), one line per row.
    /// </summary>
    public abstract class XtraReportTabelaBase : MyXtraReportBase
    {
        public abstract Guid ReportId { get; }

        public virtual string ReportGroupName
        {
            get { return ReportHelper.REPORT_GROUP_MOJA_FIRMA; }
        }

        public abstract string ReportName { get; }

        public virtual string ReportLayoutFile { get { return ""; } }

        public IMyXtraReport Report { get { return this; } }

        public string DocumentName { get; set; }

        /// <summary>
        /// The rows of the table taken from the data given to LoadData.
        /// </summary>
        protected abstract IList Wiersze(object o);

        /// <summary>
        /// The title printed above the table.
        /// </summary>
        protected virtual string Tytul(object o)
        {
            return ReportName;
        }

        public override void LoadData(object o)
        {
            IList wiersze = Wiersze(o) ?? new List<object>();
            Type typWiersza = wiersze.GetType().IsGenericType ? wiersze.GetType().GetGenericArguments()[0] : typeof(object);
            List<PropertyInfo> kolumny = typWiersza.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && CzyKolumna(p))
                .ToList();

            float szerokosc = PageWidth - Margins.Left - Margins.Right;

            var reportHeader = new ReportHeaderBand { HeightF = 60F };
            reportHeader.Controls.Add(new XRLabel
            {
                Text = Tytul(o),
                Font = new Font("Verdana", 12F, FontStyle.Bold),
                LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F),
                SizeF = new SizeF(szerokosc, 30F)
            });

            var naglowek = new XRTable { LocationFloat = new DevExpress.Utils.PointFloat(0F, 30F), SizeF = new SizeF(szerokosc, 25F), Borders = DevExpress.XtraPrinting.BorderSide.All, Font = new Font("Verdana", 7F, FontStyle.Bold) };
            var wierszNaglowka = new XRTableRow();
            naglowek.Rows.Add(wierszNaglowka);
            reportHeader.Controls.Add(naglowek);

            var detail = new DetailBand { HeightF = 20F };
            var tabela = new XRTable { LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F), SizeF = new SizeF(szerokosc, 20F), Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom, Font = new Font("Verdana", 7F) };
            var wiersz = new XRTableRow();
            tabela.Rows.Add(wiersz);
            detail.Controls.Add(tabela);

            foreach (PropertyInfo kolumna in kolumny)
            {
                wierszNaglowka.Cells.Add(new XRTableCell { Text = kolumna.Name, Weight = 1D });
                var komorka = new XRTableCell { Weight = 1D };
                komorka.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", Wyrazenie(kolumna)));
                wiersz.Cells.Add(komorka);
            }

            Bands.Clear();
            Bands.AddRange(new Band[] { new TopMarginBand(), reportHeader, detail, new BottomMarginBand() });
            DataSource = wiersze;
        }

        public override void LoadData(object o, object configuration = null)
        {
            LoadData(o);
        }

        private static bool CzyKolumna(PropertyInfo p)
        {
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            bool prosty = t == typeof(string) || t == typeof(decimal) || t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(DateTime) || t == typeof(bool);
            return prosty && !p.Name.EndsWith("Id") && p.Name != "IsNew";
        }

        private static string Wyrazenie(PropertyInfo p)
        {
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (t == typeof(decimal) || t == typeof(double))
                return "FormatString('{0:n2}', [" + p.Name + "])";
            if (t == typeof(DateTime))
                return "FormatString('{0:yyyy-MM-dd}', [" + p.Name + "])";
            return "[" + p.Name + "]";
        }
    }
}
