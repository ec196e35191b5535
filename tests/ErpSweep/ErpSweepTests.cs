using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.UI.ERP.Ustawienia;
using dorvaRel.UI.ERP.WykazSrodkowTrwalych;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ErpSweep
{
    /// <summary>
    /// Faults met walking through "Moja firma" by hand, each through the window where the user met it, over the program
    /// started as ExportFileProgram starts it.
    /// </summary>
    public class ErpSweepTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpSweepTests(ExportFile.ExportFileProgram program) : base(program) { }

        /// <summary>Types a value into an editor and leaves it, as the user's Tab does; false when the editor keeps the focus.</summary>
        private static bool Wpisz(object owner, string editor, object value)
        {
            var c = Field<BaseEdit>(owner, editor);
            c.EditValue = value;
            return c.DoValidate();
        }

        /// <summary>
        /// Środki trwałe: a fixed asset with its depreciation typed on both tabs, the optional amounts left empty, is saved
        /// with OK (an empty amount editor kept the focus: every click and key went into it, and OK did nothing).
        /// </summary>
        [Fact]
        public void SrodekTrwalyZAmortyzacjaIPustymiKwotamiOpcjonalnymiZapisany()
        {
            string nazwa = "Laptop " + Unique();
            using (var form = new XtraFormWykazSrodkowTrwalychDetails())
            {
                form.Show();
                Pump();
                var details = form.XtraUserControlWykazSrodkowTrwalychDetails;
                Assert.True(Wpisz(details, "textEditNazwa", nazwa));
                Assert.True(Wpisz(details, "textEditSymbolKST", "491"));
                Assert.True(Wpisz(details, "spinEditWartoscNabycia", null));
                // the "Pozostałe" tab opened
                Field<DevExpress.XtraLayout.TabbedControlGroup>(details, "tabbedControlGroup").SelectedTabPageIndex = 1;
                Pump();
                Assert.True(Wpisz(details, "spinEditWartoscPoczatkowa", 6000m));
                Assert.True(Wpisz(details, "spinEditWartoscPoczatkowaZaktualizowana", null));
                Assert.True(Wpisz(details, "spinEditStawkaAmortyzacji", 30m));
                Assert.True(Wpisz(details, "spinEditSumaOdpisowRoczna", 1800m));
                Click(form, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);

                var zapisany = _program.Repo.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychById(details.Item.Id);
                Assert.Equal(nazwa, zapisany.Nazwa);
                Assert.Null(zapisany.WartoscNabycia);
                Assert.Null(zapisany.WartoscPoczatkowaZaktualizowana);
                Assert.Equal(6000m, zapisany.WartoscPoczatkowa);
                Assert.Equal(30m, zapisany.StawkaAmoryzacyjna);
                Assert.Equal(1800m, zapisany.SumaOdpisowRoczna);
            }
        }

        /// <summary>
        /// Ustawienia - Słowniki: a unit of measure typed on the grid's new-entry line, Tab between its cells, the line left,
        /// is stored (Tab on the line rebuilt the grid under the typing and Mono's grid crashed the program).
        /// </summary>
        [Fact]
        public void SlownikWpisWpisanyWWierszuNowegoWpisuZapisany()
        {
            string kod = "j" + Unique();
            using (var form = new XtraFormSlowniki())
            {
                form.Show();
                Pump();
                var slowniki = Find<XtraUserControlSlowniki>(form, "xtraUserControlSlowniki1");
                Field<LookUpEdit>(slowniki, "lookUpEditSlownikDefinicja").EditValue = "JEDNOSTKI_MIARY";
                Pump();
                var siatka = Siatka(form);
                siatka.Focus();
                siatka.CurrentCell = siatka[0, siatka.RowCount - 1];
                Assert.True(siatka.BeginEdit(true));
                siatka.EditingControl.Text = kod;
                typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(siatka, new object[] { Keys.Tab });
                Pump();
                Assert.True(siatka.BeginEdit(true));
                siatka.EditingControl.Text = kod + ".";
                siatka.CurrentCell = siatka[0, 0];
                Pump();
            }
            Assert.Equal(kod + ".", _program.Repo.Slowniki.GetSlownik("JEDNOSTKI_MIARY").Single(s => s.Kod == kod).Wartosc);
        }

        private static DataGridView Siatka(Control c)
        {
            return c as DataGridView ?? c.Controls.Cast<Control>().Select(Siatka).FirstOrDefault(g => g != null);
        }
    }
}
