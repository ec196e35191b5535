using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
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

        [Fact]
        public void FakturaSprzedazy_PodzialWTymPokazujeStawkeDodanejPozycji()
        {
            int? pokazane = null;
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
                    var pozycje = Field<XtraUserControlDokumentPozycjeDetails>(f.XtraUserControlDokumentDetails, "xtraUserControlDokumentPozycjaList1");
                    // "Dodaj pozycję na dokument" - "spoza katalogu asortymentu", its name and net price typed
                    Field<BarButtonItem>(pozycje, "barButtonItemAddPozycjeSpozaKatalogu").PerformClick();
                    var view = Field<GridView>(pozycje.XtraUserControlDokumentPozycjeGrid, "gridViewDokumentPozycje");
                    view.SetRowCellValue(0, Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colNazwa"), "Usługa");
                    view.SetRowCellValue(0, Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colCenaNetto"), 100m);
                    Pump(1000);
                    // the rows of "w tym" shown whole between its header and its totals
                    pokazane = Descendants(Field<GridControl>(pozycje, "myXtraGridControlStawkiVatList")).OfType<DataGridView>().Single().DisplayedRowCount(false);
                    f.DialogResult = DialogResult.Abort;
                };
                timer.Start();
                Field<BarButtonItem>(lista, "barButtonItemFVS").PerformClick();
            }
            Assert.Equal(1, pokazane);
        }
    }
}
