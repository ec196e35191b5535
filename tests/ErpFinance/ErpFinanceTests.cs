/*
 * Drives the cash-register screens the way a user does. A register is created in the repository
 * and the list form is shown. A modal details dialog is then answered by a timer-driven callback,
 * and the list's rows and the stored balance are checked afterwards. The callback has to be armed
 * before the click that opens the dialog, because that click blocks in the dialog's modal loop
 * until the dialog closes. The second test leaves the screens out and checks, through the
 * repository alone, how balances follow an entry that moves to another register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.UI.ERP.OperacjeFinansowe;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ErpFinance
{
    /// <summary>
    /// The finance screens as the main window's ribbon opens them ("Operacje finansowe", "Rozrachunki z kontrahentami",
    /// "e-Archiwum dokumentów"), over the program started on the test database (DORVAREL_TEST_CONNECTION).
    /// </summary>
    public class ErpFinanceTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpFinanceTests(ExportFile.ExportFileProgram program) : base(program) { }

        #region helpers

        /// <summary>Runs what the user does in the next modal window that opens (a dialog the screen shows).</summary>
        private static void WhenDialogOpens(Func<Form, bool> isIt, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, so its Tick still runs inside the
            // modal dialog's own message loop while the click that opened the dialog is still
            // blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened matching form. The Modal and
                // Visible checks keep out the list window and any form not yet on screen.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && isIt(f));
                if (dialog != null)
                {
                    // The timer is stopped and disposed before the action runs. Otherwise the
                    // action's own message pumping could let another tick find the same dialog and
                    // run the steps a second time.
                    timer.Stop();
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// A typed lookup of a named control on the form, through ScreenKit's Field.
        /// </summary>
        private static T Screen<T>(Form form, string name) where T : Control
        {
            return Field<T>(form, name);
        }

        #endregion

        [Fact]
        public void KasaKP_ZapisanaZFormularzaNaLiscieIZmieniaSaldoKasy()
        {
            var kasa = new RejestrFinansowyDetails { TypRejestru = "K", Kod = "KS" + Unique(), Nazwa = "Kasa główna", Saldo = 500m };
            _program.Repo.OperacjeFinansowe.AddRejestrFinansowy(kasa);

            using (var form = new XtraFormOperacjaFinansowaList())
            {
                form.Show();
                PumpUntil(() => false, 1);
                var lista = Screen<XtraUserControlOperacjaFinansowaList>(form, "xtraUserControlOperacjaFinansowaList1");
                // the user picks the cash register in the list's filter, then "Dodaj - Operacja kasowa - KP"
                Field<XtraUserControlRejestrFinansowyChooser>(lista, "xtraUserControlRejestrFinansowyChooser1").ShowRejestrFinansowyById(kasa.Id);

                // The watcher is armed before the KP button is clicked, because PerformClick below
                // does not return until the dialog has closed.
                WhenDialogOpens(f => f is XtraFormOperacjaFinansowaKasowaDetails, f =>
                {
                    var details = ((XtraFormOperacjaFinansowaKasowaDetails)f).XtraUserControlOperacjaFinansowaKasowaDetails;
                    TypeIn(details, "spinEditKwota", 100m);
                    TypeIn(details, "spinEditKwotaVAT", 23m);
                    TypeIn(details, "textEditTytulem", "Wpłata gotówki");
                    Click(f, "simpleButtonOK_Click");
                });
                Field<BarButtonItem>(lista, "barButtonItemAddOperacjaKasowaKP").PerformClick();

                // _data holds the rows the list reloads after the dialog. Single holds because the
                // register was created just above with a unique code, so the filter that picked it
                // shows only this entry.
                var wiersz = Field<List<OperacjaFinansowaList>>(lista, "_data").Single();
                Assert.Equal("KP", wiersz.RodzajOperacji);
                Assert.Equal(kasa.Id, wiersz.RejestrFinansowyId);
                Assert.Equal("Wpłata gotówki", wiersz.Tytulem);
                // KwotaRazem is the amount plus its VAT: 100 + 23 = 123.
                Assert.Equal(123m, wiersz.KwotaRazem);
                // The internal number is not typed in the dialog; it must have been assigned when
                // the entry was saved.
                Assert.False(string.IsNullOrEmpty(wiersz.NumerWewnetrzny));
            }

            // Read from the repository after the form is disposed: the opening 500 plus the 123
            // taken in gives 623.
            Assert.Equal(623m, _program.Repo.OperacjeFinansowe.GetRejestrFinansowyById(kasa.Id).Saldo);
        }

        [Fact]
        public void KasaKP_PrzeniesionaDoInnejKasyZmieniaSaldaObuKas()
        {
            var kasaA = new RejestrFinansowyDetails { TypRejestru = "K", Kod = "KA" + Unique(), Nazwa = "Kasa A", Saldo = 500m };
            var kasaB = new RejestrFinansowyDetails { TypRejestru = "K", Kod = "KB" + Unique(), Nazwa = "Kasa B", Saldo = 0m };
            _program.Repo.OperacjeFinansowe.AddRejestrFinansowy(kasaA);
            _program.Repo.OperacjeFinansowe.AddRejestrFinansowy(kasaB);
            var kp = new OperacjaFinansowaKasowaDetails { RejestrFinansowyId = kasaA.Id, RodzajOperacji = "KP", NumerWewnetrznyNumer = "@AUTO@", DataOperacji = DateTime.Today, DataKsiegowania = DateTime.Today, Kwota = 100m, KwotaVAT = 23m, Tytulem = "Wpłata" };
            _program.Repo.OperacjeFinansowe.AddOperacjaFinansowaKasowa(kp, true);

            // the entry is saved again with the other register chosen and a new amount
            kp.RejestrFinansowyId = kasaB.Id;
            kp.Kwota = 150m;
            // The update has to take the entry out of the first register and book its new amount
            // into the second.
            _program.Repo.OperacjeFinansowe.UpdateOperacjaFinansowaKasowa(kp, true);

            // Kasa A is back at 500 because the 123 booked by the add is taken out again. Kasa B
            // gets the new 150 plus the unchanged 23 of VAT, which is 173.
            Assert.Equal(500m, _program.Repo.OperacjeFinansowe.GetRejestrFinansowyById(kasaA.Id).Saldo);
            Assert.Equal(173m, _program.Repo.OperacjeFinansowe.GetRejestrFinansowyById(kasaB.Id).Saldo);
        }
    }
}
