using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.UI.ERP.Ustawienia;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.GridScroll
{
    /// <summary>The grid stand-in's columns fitted to its width, met in the dictionaries window, over the program started as ExportFileProgram starts it.</summary>
    public class GridScrollTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public GridScrollTests(ExportFile.ExportFileProgram program) : base(program) { }

        /// <summary>
        /// "Edytuj definicję słowników": an entry typed on the new-item row, Tab from cell to cell into the last column,
        /// leaves the first column "Kod" in sight (the grid scrolled sideways by a column, though the columns fit its width).
        /// </summary>
        [Fact]
        public void Slowniki_TabDoOstatniejKolumnyWierszaNowejPozycjiNiePrzewijaWBok()
        {
            using (var form = new XtraFormSlowniki())
            {
                form.Show();
                Pump();
                var slowniki = Field<XtraUserControlSlowniki>(form, "xtraUserControlSlowniki1");
                Field<LookUpEdit>(slowniki, "lookUpEditSlownikDefinicja").EditValue = "JEDNOSTKI_MIARY";
                Pump();
                var siatka = Siatka(form);
                siatka.Focus();
                siatka.CurrentCell = siatka[0, siatka.RowCount - 1];
                foreach (string tekst in new[] { "g" + Unique(), "gram", "7" })
                {
                    Assert.True(siatka.BeginEdit(true));
                    siatka.EditingControl.Text = tekst;
                    siatka.NotifyCurrentCellDirty(true);
                    typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(siatka, new object[] { Keys.Tab });
                    Pump();
                }
                Assert.Equal(3, siatka.CurrentCell.ColumnIndex);
                Assert.Equal(siatka.RowHeadersWidth, siatka.GetColumnDisplayRectangle(0, false).X);
            }
        }

        private static DataGridView Siatka(Control c)
        {
            return c as DataGridView ?? c.Controls.Cast<Control>().Select(Siatka).FirstOrDefault(g => g != null);
        }
    }
}
