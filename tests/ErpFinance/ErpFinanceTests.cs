using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.UI.ERP.OperacjeFinansowe;
using Xunit;

namespace dorvaRel.Tests.ErpFinance
{
    /// <summary>
    /// The finance screens as the main window's ribbon opens them ("Operacje finansowe", "Rozrachunki z kontrahentami",
    /// "e-Archiwum dokumentów"), over the program started on the test database (DORVAREL_TEST_CONNECTION).
    /// </summary>
    public class ErpFinanceTests : IClassFixture<ExportFile.ExportFileProgram>
    {
        private readonly ExportFile.ExportFileProgram _program;

        public ErpFinanceTests(ExportFile.ExportFileProgram program)
        {
            _program = program;
            dorvaRelRepository.Instance = program.Repo;
        }

        #region helpers

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        private static void PumpUntil(Func<bool> done, int seconds = 30)
        {
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>A value typed into an editor and the field left, so its binding takes it.</summary>
        private static void Type(Control owner, string editor, object value)
        {
            var edit = Field<BaseEdit>(owner, editor);
            edit.EditValue = value;
            foreach (Binding b in edit.DataBindings)
                b.WriteValue();
        }

        /// <summary>Runs what the user does in the next modal window that opens (a dialog the screen shows).</summary>
        private static void WhenDialogOpens(Func<Form, bool> isIt, Action<Form> act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && isIt(f));
                if (dialog != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        private static T Screen<T>(Form form, string name) where T : Control
        {
            return Field<T>(form, name);
        }

        private static string Unique()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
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

                WhenDialogOpens(f => f is XtraFormOperacjaFinansowaKasowaDetails, f =>
                {
                    var details = ((XtraFormOperacjaFinansowaKasowaDetails)f).XtraUserControlOperacjaFinansowaKasowaDetails;
                    Type(details, "spinEditKwota", 100m);
                    Type(details, "spinEditKwotaVAT", 23m);
                    Type(details, "textEditTytulem", "Wpłata gotówki");
                    Click(f, "simpleButtonOK_Click");
                });
                Field<BarButtonItem>(lista, "barButtonItemAddOperacjaKasowaKP").PerformClick();

                var wiersz = Field<List<OperacjaFinansowaList>>(lista, "_data").Single();
                Assert.Equal("KP", wiersz.RodzajOperacji);
                Assert.Equal(kasa.Id, wiersz.RejestrFinansowyId);
                Assert.Equal("Wpłata gotówki", wiersz.Tytulem);
                Assert.Equal(123m, wiersz.KwotaRazem);
                Assert.False(string.IsNullOrEmpty(wiersz.NumerWewnetrzny));
            }

            Assert.Equal(623m, _program.Repo.OperacjeFinansowe.GetRejestrFinansowyById(kasa.Id).Saldo);
        }
    }
}
