using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using dorvaRel.UI.ERP.Dokumenty;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ErpLayout
{
    /// <summary>
    /// The layout of the invoice window as the user sees it, over the program started on the test database
    /// (DORVAREL_TEST_CONNECTION).
    /// </summary>
    public class ErpLayoutTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpLayoutTests(ExportFile.ExportFileProgram program) : base(program) { }

        static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Descendants(k)));
        }

        /// <summary>Opens a new sales invoice from the document list ("Sprzedaż faktura VAT") and runs <paramref name="action"/> on its window.</summary>
        static void NaNowejFakturzeSprzedazy(System.Action<XtraFormDokumentDetails> action)
        {
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<XtraFormDokumentDetails>().LastOrDefault(d => d.Modal && d.Visible);
                    if (f == null) return;
                    timer.Stop();
                    timer.Dispose();
                    Pump(500);
                    try { action(f); }
                    finally { f.DialogResult = DialogResult.Abort; }
                };
                timer.Start();
                Field<BarButtonItem>(lista, "barButtonItemFVS").PerformClick();
            }
        }

        [Fact]
        public void FakturaSprzedazy_PodzialWTymPokazujeStawkeDodanejPozycji()
        {
            int? pokazane = null;
            NaNowejFakturzeSprzedazy(f =>
            {
                var pozycje = Field<XtraUserControlDokumentPozycjeDetails>(f.XtraUserControlDokumentDetails, "xtraUserControlDokumentPozycjaList1");
                // "Dodaj pozycję na dokument" - "spoza katalogu asortymentu", its name and net price typed
                Field<BarButtonItem>(pozycje, "barButtonItemAddPozycjeSpozaKatalogu").PerformClick();
                var view = Field<GridView>(pozycje.XtraUserControlDokumentPozycjeGrid, "gridViewDokumentPozycje");
                view.SetRowCellValue(0, Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colNazwa"), "Usługa");
                view.SetRowCellValue(0, Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colCenaNetto"), 100m);
                Pump(1000);
                // the rows of "w tym" shown whole between its header and its totals
                pokazane = Descendants(Field<GridControl>(pozycje, "myXtraGridControlStawkiVatList")).OfType<DataGridView>().Single().DisplayedRowCount(false);
            });
            Assert.Equal(1, pokazane);
        }

        [Fact]
        public void FakturaSprzedazy_RozwijaneGrupyNieNachodzaNaSiebieAniNieZgniatajaPol()
        {
            var nachodzace = new List<string>();
            NaNowejFakturzeSprzedazy(f =>
            {
                var szczegoly = f.XtraUserControlDokumentDetails;
                var pozycje = Field<Control>(szczegoly, "xtraUserControlDokumentPozycjaList1");
                // "Adnotacje" opened, then "Księgowość / Rejestr VAT / KSeF" and "Atrybuty", then "Adnotacje" closed again
                foreach (var nazwa in new[] { "layoutControlGroupAdnotacje", "layoutControlGroupKsiegowanieKSeF", "layoutControlGroupAtrybuty", "layoutControlGroupAdnotacje" })
                {
                    // scrolled to the end first, as a user reaches the lower groups
                    ((ScrollableControl)pozycje.Parent).AutoScrollPosition = new System.Drawing.Point(0, 10000);
                    Pump(300);
                    var grupa = Field<LayoutControlGroup>(szczegoly, nazwa);
                    grupa.Expanded = !grupa.Expanded;
                    Pump(1000);
                    // the controls shown from the invoice lines down: none over another, no editor squashed
                    var pokazane = pozycje.Parent.Controls.Cast<Control>().Where(c => c.Visible && c.Top >= pozycje.Top).ToList();
                    nachodzace.AddRange(from i in Enumerable.Range(0, pokazane.Count) from j in Enumerable.Range(0, i)
                                        where pokazane[i].Bounds.IntersectsWith(pokazane[j].Bounds)
                                        select nazwa + ": " + pokazane[i].Name + " / " + pokazane[j].Name);
                    nachodzace.AddRange(pokazane.Where(c => c is DevExpress.XtraEditors.BaseEdit && c.Height < 16).Select(c => nazwa + ": " + c.Name + " " + c.Height + " px"));
                }
            });
            Assert.Empty(nachodzace);
        }
    }
}
