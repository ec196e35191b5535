using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Magazyn;
using dorvaRel.UI.ERP.Ustawienia;
using dorvaRel.UI.ERP.WykazSrodkowTrwalych;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.ErpStock
{
    /// <summary>
    /// The warehouse (Magazyn), the dictionaries (Ustawienia - Słowniki) and the fixed-assets list, opened as the main
    /// window's ribbon handlers open them (new XtraForm...().Show()) over the program started as ExportFileProgram starts it.
    /// </summary>
    public class ErpStockTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpStockTests(ExportFile.ExportFileProgram program) : base(program) { }

        #region helpers

        /// <summary>Types a value into an editor and leaves it, as the user's Tab does (the binding writes the value back on leaving).</summary>
        private static void Type(object owner, string editor, object value)
        {
            var c = Field<BaseEdit>(owner, editor);
            c.EditValue = value;
            Assert.True(c.DoValidate());
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        private static decimal? StanNaLiscie(XtraUserControlStanMagazynowy stany, int asortymentId)
        {
            return stany.Items.SingleOrDefault(i => i.AsortymentId == asortymentId)?.Stan;
        }

        /// <summary>New goods as "Magazyn - Dodaj asortyment" saves them; returns their id.</summary>
        private static int ZapiszAsortyment(string symbol)
        {
            using (var form = new XtraFormAsortymentDetails())
            {
                form.Show();
                Pump();
                Type(form.XtraUserControlAsortymentDetails, "textEditSymbol", symbol);
                Type(form.XtraUserControlAsortymentDetails, "textEditNazwa", "Towar " + symbol);
                Click(form, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return form.XtraUserControlAsortymentDetails.Item.Id;
            }
        }

        #endregion

        /// <summary>
        /// Magazyn: goods entered on the main warehouse in "Stany magazynowe" with an opening quantity, then a purchase
        /// invoice (FZ) for 3 of them posted to stock from the documents list ("Wywołaj skutek magazynowy"): the stock
        /// list shows 5 + 3.
        /// </summary>
        [Fact]
        public void PrzyjecieTowaruPodnosiStanNaLiscieStanowMagazynowych()
        {
            int asortymentId = ZapiszAsortyment("PZ" + Unique());
            int magazynId = _program.SlownikId("MAGAZYNY", "MAG");

            using (var form = new XtraFormStanyMagazynowe())
            {
                form.Show();
                Pump();
                var stany = Find<XtraUserControlStanMagazynowy>(form, "xtraUserControlStanMagazynowy1");
                // the main warehouse chosen, "Edytuj", the goods picked in the chooser, the opening quantity, "Dodaj"
                Field<LookUpEdit>(stany, "lookUpEditMagazyn").EditValue = magazynId;
                Field<CheckButton>(stany, "checkButtonEdit").Checked = true;
                Call(Field<XtraUserControlAsortymentChooser>(stany, "xtraUserControlAsortymentChooser1"), "ShowAsortymentById", asortymentId);
                Field<SpinEdit>(stany, "spinEditStan").EditValue = 5m;
                Click(stany, "simpleButtonAdd_Click");
                Assert.Equal(5m, StanNaLiscie(stany, asortymentId));

                // the goods receipt, taken from the main warehouse's goods
                var fz = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FZ"), TypDokumentuKod = "FZ", DataWystawieniaDokumentu = DateTime.Today, DataOperacjiGospodarczej = DateTime.Today, KontrahentNazwa = "Dostawca" };
                var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Towar", Ilosc = 3m, CenaNetto = 10m, AsortymentId = asortymentId, MagazynZrodlowyId = magazynId, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"), StawkaVatId = _program.SlownikId("STAWKI_VAT", "23"), StawkaVat = 23m };
                pozycja.CalcVatOdCenyNetto();
                fz.Pozycje.Add(pozycja);
                _program.Repo.Dokumenty.AddDokument(fz);

                using (var dokumenty = new XtraFormDokumentList())
                {
                    dokumenty.Show();
                    Pump();
                    var lista = Find<XtraUserControlDokumentList>(dokumenty, "xtraUserControlDokumentList1");
                    Assert.Contains(fz.Id, lista.ItemsIds);
                    lista.SetItemFocus(fz.Id);
                    Pump();
                    AnswerNextMessageBox(DialogResult.Yes);
                    Call(lista, "WywolajSkutekMagazynowy");
                }

                stany.RefreshData();
                Assert.Equal(8m, StanNaLiscie(stany, asortymentId));
            }
        }

        /// <summary>
        /// Magazyn: a quantity corrected in the stock grid in edit mode is saved when "Edytuj" is released; a negative
        /// one is refused (the grid stays in edit mode and nothing is written).
        /// </summary>
        [Fact]
        public void KorektaStanuZapisanaPoWyjsciuZEdycjiAUjemnaOdrzucona()
        {
            int asortymentId = ZapiszAsortyment("KS" + Unique());
            int magazynId = _program.SlownikId("MAGAZYNY", "MAG");
            _program.Repo.Magazyn.WprowadzAsortymentNaMagazyn(magazynId, asortymentId, 5m);

            using (var form = new XtraFormStanyMagazynowe())
            {
                form.Show();
                Pump();
                var stany = Find<XtraUserControlStanMagazynowy>(form, "xtraUserControlStanMagazynowy1");
                Field<LookUpEdit>(stany, "lookUpEditMagazyn").EditValue = magazynId;
                var edytuj = Field<CheckButton>(stany, "checkButtonEdit");
                edytuj.Checked = true;
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(stany, "gridViewStanMagazynowyList");
                var colStan = Field<DevExpress.XtraGrid.Columns.GridColumn>(stany, "colStan");
                int wiersz = Enumerable.Range(0, grid.DataRowCount).Single(h => ((ORM.Models.Magazyn.StanMagazynowyList)grid.GetRow(h)).AsortymentId == asortymentId);
                grid.FocusedRowHandle = wiersz;

                grid.SetRowCellValue(wiersz, colStan, -1m);
                AnswerNextMessageBox(DialogResult.OK); // the grid's "invalid row" message
                edytuj.Checked = false;
                Assert.True(grid.OptionsBehavior.Editable);
                Assert.Equal(5m, _program.Repo.Magazyn.GetStanMagazynowy(magazynId, asortymentId));

                grid.SetRowCellValue(wiersz, colStan, 12m);
                edytuj.Checked = true;
                edytuj.Checked = false;
                Assert.False(grid.OptionsBehavior.Editable);
            }

            Assert.Equal(12m, _program.Repo.Magazyn.GetStanMagazynowy(magazynId, asortymentId));
        }

        /// <summary>
        /// Ustawienia - Słowniki: a warehouse entry of the "Magazyny" dictionary renamed in the dictionaries grid is
        /// stored as soon as the grid commits the row, and the stock screen opened afterwards offers the new name.
        /// </summary>
        [Fact]
        public void WpisSlownikaZmienionyWSlownikachZapisanyIWidocznyWStanachMagazynowych()
        {
            string kod = "M" + Unique();
            var wpis = new ORM.Models.Ustawienia.Slownik { Kod = kod, Wartosc = "Magazyn " + kod, CzyEdytowalny = true, CzyEdytowalnyKod = true, CzyUsuwalny = true, CzyEdytowalnePowiazanie = true };
            _program.Repo.Slowniki.AddSlownikEntry("MAGAZYNY", wpis);
            _program.Repo.Slowniki.ClearSlownikiCache(); // the entry is there from before the program's start

            using (var form = new XtraFormSlowniki())
            {
                form.Show();
                Pump();
                var slowniki = Find<XtraUserControlSlowniki>(form, "xtraUserControlSlowniki1");
                Field<LookUpEdit>(slowniki, "lookUpEditSlownikDefinicja").EditValue = "MAGAZYNY";
                Pump();

                // the value typed into the entry's "Wartość" cell, then the row committed as the grid does on leaving it
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(slowniki, "gridViewSlowniki");
                int wiersz = Enumerable.Range(0, grid.DataRowCount).Single(h => ((ORM.Models.Ustawienia.Slownik)grid.GetRow(h)).Kod == kod);
                grid.FocusedRowHandle = wiersz;
                grid.SetRowCellValue(wiersz, Field<DevExpress.XtraGrid.Columns.GridColumn>(slowniki, "colWartosc"), "Hala " + kod);
                Assert.True(grid.UpdateCurrentRow());
            }

            Assert.Equal("Hala " + kod, _program.Repo.Slowniki.GetSlownik("MAGAZYNY").Single(s => s.Kod == kod).Wartosc);
            using (var form = new XtraFormStanyMagazynowe())
            {
                form.Show();
                Pump();
                var magazyny = (IEnumerable<ORM.Models.Ustawienia.Slownik>)Field<LookUpEdit>(Find<XtraUserControlStanMagazynowy>(form, "xtraUserControlStanMagazynowy1"), "lookUpEditMagazyn").Properties.DataSource;
                Assert.Contains(magazyny, m => m.Wartosc == "Hala " + kod);
            }
        }

        /// <summary>
        /// Wykaz środków trwałych: a fixed asset typed into its details form and saved with OK is listed by the list
        /// form that the ribbon opens.
        /// </summary>
        [Fact]
        public void SrodekTrwalyZapisanyWFormularzuJestNaLiscie()
        {
            string nazwa = "Koparka " + Unique();
            int id;
            using (var form = new XtraFormWykazSrodkowTrwalychDetails())
            {
                form.Show();
                Pump();
                var details = form.XtraUserControlWykazSrodkowTrwalychDetails;
                Type(details, "textEditNazwa", nazwa);
                Type(details, "textEditNrInwentarzowy", "INW/" + nazwa);
                Type(details, "textEditSymbolKST", "491");
                Click(form, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                id = details.Item.Id;
            }

            using (var form = new XtraFormWykazSrodkowTrwalychList())
            {
                form.Show();
                Pump();
                var lista = Find<XtraUserControlWykazSrodkowTrwalychList>(form, "xtraUserControlWykazSrodkowTrwalychList1");
                var wiersz = Field<List<ORM.Models.WykazSrodkowTrwalych.WykazSrodkowTrwalychList>>(lista, "_data").Single(w => w.Id == id);
                Assert.Equal(nazwa, wiersz.Nazwa);
                Assert.Equal("491", wiersz.SymbolKST);
            }
        }

        /// <summary>
        /// Wykaz środków trwałych: "Eksport" of the list in an unregistered copy (the test database's licence) says the
        /// function is for registered users and opens no export window.
        /// </summary>
        [Fact]
        public void EksportWykazuTylkoDlaZarejestrowanych()
        {
            Assert.False(Configuration.ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion);
            using (var form = new XtraFormWykazSrodkowTrwalychList())
            {
                form.Show();
                Pump();
                var lista = Find<XtraUserControlWykazSrodkowTrwalychList>(form, "xtraUserControlWykazSrodkowTrwalychList1");
                var shown = AnswerNextMessageBox(DialogResult.Cancel);
                Click(lista, "simpleButtonExport_Click");

                var okno = Assert.Single(shown);
                Assert.IsNotType<XtraFormWykazSrodkowTrwalychExport>(okno);
            }
        }
    }
}
