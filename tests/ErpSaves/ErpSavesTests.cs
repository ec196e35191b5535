/*
 * Saves an invoice, a contractor and a fixed asset through their windows, then checks the list
 * rows and the repository. WhenDialogOpens polls for a modal dialog with a UI timer, runs the
 * user's steps in it, and closes it if the steps left it open. It must be armed before the click
 * that opens the dialog, since that click blocks until the dialog is gone. WhenFileDialogOpens
 * builds on it to answer a file dialog. ZatwierdzUstawieniaFirmy makes sure firm data exists for
 * today and confirms the settings form before the invoice tests. The PDF test nests watchers: the
 * preview's watcher arms the file dialog's watcher before it clicks the toolbar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.WykazSrodkowTrwalych;
using DevExpress.XtraPrinting.Preview;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;
using KontrahentAdres = dorvaRel.ORM.Models.Adresy.KontrahentAdres;

namespace dorvaRel.Tests.ErpSaves
{
    /// <summary>
    /// ERP saves as a user makes them through the windows: the sales invoice (after the firm settings were confirmed),
    /// the contractor and the fixed asset, each from its list or the ribbon's form, over the program started on the
    /// test database (DORVAREL_TEST_CONNECTION).
    /// </summary>
    public class ErpSavesTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpSavesTests(ExportFile.ExportFileProgram program) : base(program) { }

        #region helpers

        /// <summary>Runs what the user does in the next modal window that opens; a window his steps leave open is then closed.</summary>
        private static void WhenDialogOpens<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            // The Windows Forms timer ticks on the UI thread, so its Tick still runs inside the
            // modal loop of the dialog that the pending click opened.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // An optional predicate narrows the dialogs of type T. The most recently opened
                // match wins.
                var dialog = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible && (which == null || which(f)));
                if (dialog != null)
                {
                    // The timer is stopped before the steps run, so their message pumping cannot
                    // fire another tick on the same dialog.
                    timer.Stop();
                    timer.Dispose();
                    // Half a second of pumping lets the dialog finish loading its controls and
                    // data before the steps touch them.
                    Pump(500);
                    act(dialog);
                    // Setting DialogResult on a modal form ends its loop. Abort here makes the
                    // blocked click return even when the steps never pressed OK.
                    if (dialog.Visible && dialog.DialogResult == DialogResult.None)
                        dialog.DialogResult = DialogResult.Abort;
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog (Mono's own window) as a user would: the file's full path typed as its name, then its save button.</summary>
        private static void WhenFileDialogOpens(string path)
        {
            // The file dialog's own window is matched by its type name "DialogForm", and the
            // FileDialog behind it is read from its "owner" field.
            WhenDialogOpens<Form>(d =>
            {
                var dialog = Field<FileDialog>(d, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            }, d => d.GetType().Name == "DialogForm");
        }

        /// <summary>The firm's data entered once, then "Edytuj ustawienia firmy" confirmed on its first page: the numbering page was never shown.</summary>
        private void ZatwierdzUstawieniaFirmy()
        {
            // Firm data is added only when none is in effect today. It is set from a year back, so
            // today falls inside it.
            if (_program.Repo.SystemRep.GetDaneFirmyByDate(DateTime.Today) == null)
            {
                var df = new DaneFirmy { NazwaFirmy = "Firma Testowa", NIP = "5260250274" };
                df.FirmaAdres.Miejscowosc = "Warszawa";
                _program.Repo.SystemRep.SetDaneFirmy(df, DateTime.Today.AddYears(-1), null);
            }
            using (var ustawienia = new XtraFormSystemSettings(true))
            {
                // Both settings pages are registered, and OK is pressed while the first page is
                // still the one shown.
                ustawienia.RegisterSettingsObject("Moja firma - dane firmy", ConfigurationManager.Instance.DaneFirmySettings);
                ustawienia.RegisterSettingsObject("Numeracje dokumentów", ConfigurationManager.Instance.NumeracjeDokumentowSettings);
                ustawienia.Show();
                Pump(500);
                Click(ustawienia, "simpleButtonOK_Click");
            }
        }

        #endregion

        [Fact]
        public void FakturaSprzedazy_PoZatwierdzeniuUstawienFirmyDwiePozycjeSpozaKataloguZapisanaINaLiscie()
        {
            // Firm settings are confirmed first, as this invoice test relies on them.
            ZatwierdzUstawieniaFirmy();
            string nabywca = "Nabywca " + Unique();
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                WhenDialogOpens<XtraFormDokumentDetails>(f =>
                {
                    var details = f.XtraUserControlDokumentDetails;
                    var pozycje = Field<XtraUserControlDokumentPozycjeDetails>(details, "xtraUserControlDokumentPozycjaList1");
                    var view = Field<GridView>(pozycje.XtraUserControlDokumentPozycjeGrid, "gridViewDokumentPozycje");
                    var colNazwa = Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colNazwa");
                    var colCenaNetto = Field<GridColumn>(pozycje.XtraUserControlDokumentPozycjeGrid, "colCenaNetto");
                    // "Dodaj pozycję na dokument" - "spoza katalogu asortymentu", twice, each line's name and net price typed
                    foreach (var (nazwa, cena) in new[] { ("Usługa projektowa", 500m), ("Konsultacja", 200m) })
                    {
                        Field<BarButtonItem>(pozycje, "barButtonItemAddPozycjeSpozaKatalogu").PerformClick();
                        // Each added line is appended last, so the new row's handle is
                        // DataRowCount - 1. It is focused before its cells are set.
                        int row = view.DataRowCount - 1;
                        view.FocusedRowHandle = row;
                        view.SetRowCellValue(row, colNazwa, nazwa);
                        view.SetRowCellValue(row, colCenaNetto, cena);
                    }
                    // The unique buyer name is what the list row is found by afterwards.
                    TypeIn(details, "textEditKontrahentNazwa", nabywca);
                    Click(f, "simpleButtonOK_Click");
                });
                Field<BarButtonItem>(lista, "barButtonItemFVS").PerformClick();

                var wiersz = Field<List<DokumentList>>(lista, "_data").Single(d => d.KontrahentNazwa == nabywca);
                Assert.Equal("FVS", wiersz.TypDokumentuKod);
                Assert.False(string.IsNullOrEmpty(wiersz.NumerWewnetrzny));
                // Net 500 + 200 = 700. The expected 861 is 700 plus 161, which is 23% of that net.
                Assert.Equal(700m, wiersz.WartoscNetto);
                Assert.Equal(861m, wiersz.WartoscBrutto);
                // Both lines must be stored, not only shown in the grid.
                Assert.Equal(2, _program.Repo.Dokumenty.GetDokumentById(wiersz.Id).Pozycje.Count);
            }
        }

        /// <summary>
        /// "Adres podmiotu" of a new sales invoice, its arrow clicked before and after a contractor was chosen in "Podmiot":
        /// the drop-down shows the address editor with that contractor's address, a town typed there shows in the field once
        /// the drop-down closes and is saved with the invoice.
        /// </summary>
        [Fact]
        public void FakturaSprzedazy_AdresPodmiotuZmienionyWRozwinieciuZapisany()
        {
            ZatwierdzUstawieniaFirmy();
            string nazwa = "Adresat " + Unique();
            // The contractor gets one address whose town is Kraków, the value the drop-down should
            // show once the contractor is chosen.
            var kontrahent = new KontrahentDetails { Kod = "A" + Unique(), Nazwa = nazwa, TypKontrahentaId = _program.SlownikId("TYPY_KONTRAHENTOW", "PG") };
            kontrahent.Adresy.Add(new KontrahentAdres { TypAdresuId = _program.SlownikId("TYPY_ADRESOW", "G"), Miejscowosc = "Kraków", Ulica = "Długa", NumerDomu = "5", KodPocztowy = "31-001" });
            _program.Repo.Kontrahenci.AddKontrahent(kontrahent);

            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                string pokazana = null, wPolu = null;
                bool naWidoku = false;
                WhenDialogOpens<XtraFormDokumentDetails>(f =>
                {
                    var details = f.XtraUserControlDokumentDetails;
                    var adres = Field<PopupContainerEdit>(details, "textEditKontrahentAdres");
                    var miejscowosc = Find<TextEdit>(Field<Control>(details, "xtraUserControlKontrahentAdres"), "textEditMiejscowosc");
                    // The drop-down is opened and closed once with no contractor chosen, so the
                    // later opening follows an earlier empty one.
                    adres.ShowPopup();
                    Pump();
                    adres.ClosePopup();
                    // "Podmiot": part of the name typed, Enter, the row found picked
                    var chooser = Field<XtraUserControlKontrahentChooser>(details, "xtraUserControlKontrahentChooser1");
                    var podmiot = Field<LookUpEdit>(chooser, "lookUpEditKontrahent");
                    // The chooser's new-value handler is called with the name, as if the user had
                    // typed it and pressed Enter. Choosing index 0 in the inner ComboBox picks the
                    // first row found.
                    Call(chooser, "lookUpEditKontrahent_ProcessNewValue", podmiot, new ProcessNewValueEventArgs(nazwa));
                    podmiot.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;
                    adres.ShowPopup();
                    Pump();
                    var rozwiniecie = Field<Control>(details, "popupContainerControlKontrahentAdres").Parent;
                    // The drop-down window is the parent of the popup container. The town editor
                    // must lie wholly inside it on screen, not be cut off.
                    naWidoku = rozwiniecie.RectangleToScreen(rozwiniecie.ClientRectangle).Contains(miejscowosc.RectangleToScreen(miejscowosc.ClientRectangle));
                    pokazana = miejscowosc.Text;
                    // The text goes into the TextBox inside the editor, where the user's typing
                    // lands.
                    miejscowosc.Controls.OfType<TextBox>().Single().Text = "Gdańsk";
                    adres.ClosePopup();
                    Pump();
                    // Once the drop-down closes, the field shows street, house number, postcode
                    // and town separated by spaces, with the new town in place.
                    wPolu = adres.Text;
                    Click(f, "simpleButtonOK_Click");
                });
                Field<BarButtonItem>(lista, "barButtonItemFVS").PerformClick();

                Assert.True(naWidoku);
                Assert.Equal("Kraków", pokazana);
                Assert.Equal("Długa 5 31-001 Gdańsk", wPolu);
                var wiersz = Field<List<DokumentList>>(lista, "_data").Single(d => d.KontrahentNazwa == nazwa);
                // The changed town must be stored in the saved invoice's address.
                Assert.Equal("Gdańsk", _program.Repo.Dokumenty.GetDokumentById(wiersz.Id).KontrahentAdres.Miejscowosc);
            }
        }

        /// <summary>
        /// "Podgląd wydruku" of a sales invoice from the document list's menu, then the preview's "Eksportuj do PDF...": the
        /// file's cross-reference table lists all its objects, and the buyer's two-line address prints as two text lines.
        /// </summary>
        [Fact]
        public void FakturaSprzedazy_PodgladWydrukuEksportDoPdfSpojnyAdresWDwochLiniach()
        {
            string nabywca = "Nabywca " + Unique();
            // The invoice is saved directly through the repository with a two-part buyer address
            // and no lines. Only its printout is under test.
            var faktura = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = DateTime.Today, DataOperacjiGospodarczej = DateTime.Today, KontrahentNazwa = nabywca };
            faktura.KontrahentAdres.Ulica = "Polna";
            faktura.KontrahentAdres.NumerDomu = "5";
            faktura.KontrahentAdres.KodPocztowy = "00-950";
            faktura.KontrahentAdres.Miejscowosc = "Warszawa";
            _program.Repo.Dokumenty.AddDokument(faktura);
            // A fresh GUID name in the temp folder keeps the exported file apart from any other
            // run's file.
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");

            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                var view = Field<GridView>(lista, "gridViewDokumentList");
                // The list row is focused by the unique buyer name. Single fails unless exactly
                // one row matches.
                view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(i => ((DokumentList)view.GetRow(i)).KontrahentNazwa == nabywca);
                // The preview watcher is armed before the context-menu click that opens the
                // preview. Inside it, the file-dialog watcher is armed before the toolbar's first
                // item is clicked, because that click blocks in the file dialog.
                WhenDialogOpens<dorvaRel.XtraFormReportPreview>(podglad =>
                {
                    WhenFileDialogOpens(plik);
                    Find<DocumentViewer>(podglad, "documentViewerReport").Controls.OfType<ToolStrip>().Single().Items[0].PerformClick();
                });
                Field<ToolStripMenuItem>(lista, "_contextMenuPodgladWydruku").PerformClick();
            }

            // Read as Latin-1, which maps each byte to one character, so the PDF's binary parts do
            // not upset the byte-level patterns below.
            string pdf = File.ReadAllText(plik, System.Text.Encoding.GetEncoding(28591));
            int obiekty = Regex.Matches(pdf, @"\d+ 0 obj").Count;
            // A cross-reference table also lists object 0, the head of the free list. So with N
            // "obj" headers, the subsection count, the number of 20-byte entries and the trailer's
            // /Size must all be N + 1.
            Assert.Equal(obiekty + 1, int.Parse(Regex.Match(pdf, @"xref\n0 (\d+)").Groups[1].Value));
            Assert.Equal(obiekty + 1, Regex.Matches(pdf, @"\d{10} \d{5} [nf] ").Count);
            Assert.Equal(obiekty + 1, int.Parse(Regex.Match(pdf, @"/Size (\d+)").Groups[1].Value));
            // In PDF content, Tj shows a string and T* moves to the next line. Street and house
            // number end one text line, and the postcode and town make up the next.
            Assert.Contains("Polna 5) Tj T*", pdf);
            Assert.Contains("(00-950 Warszawa) Tj T*", pdf);
        }

        [Fact]
        public void Kontrahent_ZOdznaczonymDostawcaZapisanyTylkoJakoOdbiorca()
        {
            string kod = "ODB" + Unique();
            using (var form = new XtraFormKontrahentDetails())
            {
                form.Show();
                Pump(500);
                var details = form.XtraUserControlKontrahentDetails;
                var dostawca = Field<CheckEdit>(details, "checkEditDostawca");
                // a new contractor is shown as supplier and receiver; the user unticks "Dostawca"
                Assert.True(dostawca.Checked);
                dostawca.Checked = false;
                // WriteValue pushes the unticked state into the bound object now, so OK saves it.
                foreach (Binding b in dostawca.DataBindings)
                    b.WriteValue();
                TypeIn(details, "textEditKod", kod);
                TypeIn(details, "memoEditNazwa", "Odbiorca " + kod);
                Click(form, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The lookup searches by the unique code. Single fails unless exactly one contractor
            // matches.
            var zapisany = _program.Repo.Kontrahenci.GetKontrahentChooserListByParams(false, -1, true, kod, true, kod, true, kod).Single();
            var kontrahent = _program.Repo.Kontrahenci.GetKontrahentById(zapisany.Id);
            Assert.True(kontrahent.CzyOdbiorca);
            Assert.False(kontrahent.CzyDostawca);
        }

        [Fact]
        public void SrodekTrwaly_BezSymboluKSTOdrzuconyZSymbolemZapisanyINaLiscie()
        {
            string nazwa = "Drukarka " + Unique();
            using (var form = new XtraFormWykazSrodkowTrwalychList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlWykazSrodkowTrwalychList>(form, "xtraUserControlWykazSrodkowTrwalychList1");
                string blad = null;
                WhenDialogOpens<XtraFormWykazSrodkowTrwalychDetails>(f =>
                {
                    var details = f.XtraUserControlWykazSrodkowTrwalychDetails;
                    TypeIn(details, "textEditNazwa", nazwa);
                    // The first OK comes before any KŚT symbol is entered, so the form has to
                    // refuse it and mark the field.
                    Click(f, "simpleButtonOK_Click");
                    // a fixed asset (the type the form starts with) needs its symbol: the form stays, the field says why
                    blad = Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(details, "dxErrorProvider1").GetError(Field<TextEdit>(details, "textEditSymbolKST"));
                    // With the symbol entered, the second OK goes through and closes the dialog.
                    TypeIn(details, "textEditSymbolKST", "491");
                    Click(f, "simpleButtonOK_Click");
                });
                // The list's Add button opens the details dialog that the watcher above answers.
                Click(lista, "simpleButtonAdd_Click");

                Assert.Equal("Podaj symbol KŚT.", blad);
                var wiersz = Field<List<WykazSrodkowTrwalychList>>(lista, "_data").Single(w => w.Nazwa == nazwa);
                Assert.Equal("ST", wiersz.Typ);
                Assert.Equal("491", wiersz.SymbolKST);
                // Lp is assigned on save, so a positive value shows the asset was stored with its
                // ordinal number.
                Assert.True(wiersz.Lp > 0);
            }
        }
    }
}
