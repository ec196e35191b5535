using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.MojeRachunki;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Ustawienia;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.GridScroll
{
    /// <summary>The grid stand-in's columns and rows as the screens show them (the dictionaries window, the account list, the
    /// documents list), over the program started as ExportFileProgram starts it.</summary>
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

        /// <summary>
        /// "Lista rachunków": account A clicked, then account B; the list's SelectedAccountChanged (raised from its
        /// FocusedRowChanged), by which the main window's status line reads the selected account, gives B.
        /// </summary>
        [Fact]
        public void ListaRachunkow_KliknietyRachunekBJestWybrany()
        {
            var konta = new[] { "A", "B" }.Select(k =>
            {
                // the account as the account form saves it and the accounts manager takes it in ("Dodaj rachunek")
                var row = new ORM.Models.MojeRachunki.Account { AccountName = "Konto " + k + Unique(), AccountNumber = "x" + Unique(), AccountProviderId = 1, AccountCurrency = "PLN" };
                _program.Repo.AccountRep.AddAccount(row);
                _program.Repo.AccountRep.AddAccountSettings(row.AccountId, new AccountSettings(), null);
                _program.Repo.AccountRep.AddSecurityUserAccount(new SecurityUserAccount { AccountId = row.AccountId, SecurityUserId = _program.Repo.DefaultSzefId });
                dorvaRelApp.AccountsManager.AddAccount(row.AccountId, 1);
                return row.AccountId;
            }).ToArray();
            using (var form = new Form { Width = 1200, Height = 500 })
            {
                var lista = new XtraUserControlAccountList { Dock = DockStyle.Fill };
                form.Controls.Add(lista);
                form.Show();
                lista.RefreshData();
                Pump();
                int? wybrany = null;
                lista.SelectedAccountChanged += (s, e) => wybrany = lista.GetSelectedAccount()?.AccountId;
                var view = Field<GridView>(lista, "gridViewAccountList");
                var siatka = Siatka(lista);
                foreach (int id in konta)
                {
                    // a click on the account's name: its cell made current
                    int wiersz = Enumerable.Range(0, view.RowCount).Single(h => ((AccountList)view.GetRow(h)).AccountId == id);
                    siatka.CurrentCell = siatka[siatka.Columns["colaccountName"].Index, wiersz];
                    Pump();
                }
                Assert.Equal(konta[1], wybrany);
            }
        }

        /// <summary>
        /// "Lista dokumentów handlowych": "Kopiuj zaznaczoną komórkę" on a document's empty buyer name copies nothing
        /// instead of failing.
        /// </summary>
        [Fact]
        public void ListaDokumentow_KopiowaniePustejKomorkiNieZawodzi()
        {
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                lista.LoadData(new[] { new DokumentList { Id = 1, NumerWewnetrzny = "FVS/1", KontrahentNazwa = "", KontrahentAdres = new ORM.Models.Adresy.Adres { Miejscowosc = "Warszawa" }, TerminPlatnosci = DateTime.Today } }.ToList());
                Pump();
                var view = Field<GridView>(lista, "gridViewDokumentList");
                view.FocusedColumn = view.Columns.ColumnByFieldName("KontrahentNazwa");
                Assert.Equal("", view.FocusedValue);
                Assert.Null(Record.Exception(() => Field<dorvaRel.UI.MyXtraGridControl>(lista, "myXtraGridControlDokumentList").toolStripMenuItemKopiujKomorke.PerformClick()));
            }
        }

        /// <summary>
        /// "Lista dokumentów handlowych" with two documents: its scroll bar dragged to the right end brings its last column,
        /// "Termin płatności", whole into sight.
        /// </summary>
        [Fact]
        public void ListaDokumentow_PrzewijaSieDoOstatniejKolumny()
        {
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(1000);
                var lista = Field<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                lista.LoadData(Enumerable.Range(1, 2).Select(i => new DokumentList { Id = i, NumerWewnetrzny = "FVS/" + i, KontrahentNazwa = "Nabywca", KontrahentAdres = new ORM.Models.Adresy.Adres { Miejscowosc = "Warszawa" }, TerminPlatnosci = DateTime.Today }).ToList());
                Pump();
                var siatka = Siatka(lista);
                // the scroll bar's thumb dragged to the right end: its value set and its Scroll event raised, as the drag does
                var pasek = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(siatka);
                pasek.Value = pasek.Maximum - pasek.LargeChange + 1;
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pasek, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, pasek.Value, ScrollOrientation.HorizontalScroll) });
                Pump();
                var ostatnia = siatka.Columns[siatka.ColumnCount - 1];
                Assert.Equal("colTerminPlatnosci", ostatnia.Name);
                Assert.InRange(siatka.GetColumnDisplayRectangle(ostatnia.Index, false).Right, 0, siatka.ClientSize.Width);
            }
        }

        private static DataGridView Siatka(Control c)
        {
            return c as DataGridView ?? c.Controls.Cast<Control>().Select(Siatka).FirstOrDefault(g => g != null);
        }
    }
}
