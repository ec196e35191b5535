using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.UI.ERP.RejestrVAT;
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
        /// Rejestr VAT: an entry whose VAT line is typed on the "Dane VAT" grid's new-row line, Tab from cell to cell, is saved
        /// with OK together with the line (Tab on a binding source's new-row line, here or on the dictionaries' new-entry line,
        /// crashed the program; then the typed line held nothing).
        /// </summary>
        [Fact]
        public void RejestrVAT_WpisZPozycjaWpisanaWWierszuNowejPozycjiZapisany()
        {
            string numer = "FV/R/" + Unique();
            using (var form = new XtraFormRejestrVATDetails())
            {
                form.Show();
                Pump();
                var details = form.XtraUserControlRejestrVATDetails;
                Assert.True(Wpisz(details, "textEditNumerDokumentu", numer));
                var siatka = Siatka(form);
                siatka.Focus();
                siatka.CurrentCell = siatka[0, siatka.RowCount - 1];
                foreach (string tekst in new[] { "Usługa", "23%", "500", "115", "615" })
                {
                    Assert.True(siatka.BeginEdit(true));
                    if (siatka.EditingControl is ComboBox stawka) stawka.SelectedIndex = stawka.Items.IndexOf(tekst);
                    else siatka.EditingControl.Text = tekst;
                    siatka.NotifyCurrentCellDirty(true);
                    typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(siatka, new object[] { Keys.Tab });
                    Pump();
                }
                Click(form, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);

                var pozycja = Assert.Single(_program.Repo.RejestrVAT.GetRejestrVATById(details.Item.Id).Pozycje);
                Assert.Equal("Usługa", pozycja.PrzedmiotOpodatkowaniaOpis);
                Assert.Equal(500m, pozycja.KwotaNetto);
                Assert.Equal(615m, pozycja.KwotaBrutto);
            }
        }

        /// <summary>
        /// Słowniki: a unit of measure typed on the new-item row of "Jednostki miary" and committed (the grid's ValidateRow)
        /// is in the list as the editor opened again and a new document line read it (GetSlownikCached), without a restart.
        /// </summary>
        [Fact]
        public void WpisDodanyWSlownikachWidocznyBezRestartu()
        {
            string kod = "k" + Unique();
            using (var form = new XtraFormSlowniki())
            {
                form.Show();
                Pump();
                var slowniki = Find<XtraUserControlSlowniki>(form, "xtraUserControlSlowniki1");
                Field<LookUpEdit>(slowniki, "lookUpEditSlownikDefinicja").EditValue = "JEDNOSTKI_MIARY";
                Pump();
                var wiersz = new ORM.Models.Ustawienia.Slownik { Kod = kod, Wartosc = kod };
                Call(slowniki, "gridViewSlowniki_ValidateRow", Field<object>(slowniki, "gridViewSlowniki"),
                    new DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs(DevExpress.XtraGrid.GridControl.NewItemRowHandle, wiersz));
            }

            Assert.Contains(ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY"), s => s.Kod == kod);
        }

        private static DataGridView Siatka(Control c)
        {
            return c as DataGridView ?? c.Controls.Cast<Control>().Select(Siatka).FirstOrDefault(g => g != null);
        }
    }
}
