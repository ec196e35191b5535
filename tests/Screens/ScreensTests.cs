/*
 * Drives the program's contractor form, contractor chooser, document item grid and document list
 * against a test database, checking what they refuse to save, select, sum and delete.
 * ScreensDatabase is built once for ScreensTests as its xUnit class fixture: it loads the chief
 * user's rights and the configuration, then gives the tests fresh NIPs, a saved sales invoice and
 * a parameterised COUNT over plain SQL. Each test opens a real form, or hosts a control in a bare
 * Form, pumps its messages so its load handlers run, then calls its methods or private handlers
 * through ScreenKit. The tests share one database, so most records they add carry a fresh NIP in
 * their codes and names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Repositories;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Kontrahenci;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.Screens
{
    /// <summary>
    /// The program's repository over the test database as DataLayerDatabase opens it, with the chief user's rights and the
    /// settings loaded, once for the screens' tests.
    /// </summary>
    public class ScreensDatabase : DataLayer.DataLayerDatabase
    {
        /// <summary>
        /// Repo already exists here, because DataLayerDatabase's constructor runs before this body.
        /// </summary>
        public ScreensDatabase()
        {
            // As the program's start does after the logon of the chief user.
            Repo.SecurityRep.ReadSecurityPriviliges(Repo.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            // This copy must follow LoadConfiguration, since it takes the settings that call has
            // just filled.
            AppConfiguration.Instance.MojaFirmaSettings = ConfigurationManager.Instance.MojaFirmaSettings;
        }

        public static string UniqueNip()
        {
            // Ticks % 8999999999 lies in 0..8999999998, so adding 1000000000 always gives ten
            // digits, from 1000000000 to 9999999998; a remainder of 123 gives "1000000123".
            return (1000000000L + DateTime.Now.Ticks % 8999999999L).ToString();
        }

        /// <summary>A buyer of a NIP not used yet (his code: the prefix and the NIP) and today's sales invoice to him: a service, 100 net at 23%.</summary>
        public DokumentDetails ZapisanaFaktura(string kod)
        {
            string nip = UniqueNip();
            // The code is the prefix followed by the NIP, so "N" and NIP 1000000123 give
            // "N1000000123".
            var nabywca = new KontrahentDetails { Kod = kod + nip, Nazwa = "Nabywca " + nip, Nip = nip, TypKontrahentaId = SlownikId("TYPY_KONTRAHENTOW", "PG") };
            dorvaRelRepository.Instance.Kontrahenci.AddKontrahent(nabywca);
            // nabywca.Id is read only after AddKontrahent has run, and the invoice's KontrahentId
            // takes it from there.
            var faktura = new DokumentDetails { TypDokumentuId = SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = DateTime.Today, DataOperacjiGospodarczej = DateTime.Today, KontrahentId = nabywca.Id, KontrahentNazwa = nabywca.Nazwa };
            var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Usługa", Ilosc = 1, CenaNetto = 100m, JednostkaMiaryId = SlownikId("JEDNOSTKI_MIARY", "szt"), StawkaVatId = SlownikId("STAWKI_VAT", "23"), StawkaVat = 23m };
            // The item's VAT and gross values are derived from its net price here, before it joins
            // the invoice and is saved.
            pozycja.CalcVatOdCenyNetto();
            faktura.Pozycje.Add(pozycja);
            // The test reads the saved document's Id after this call, so callers get back the
            // invoice as AddDokument left it.
            dorvaRelRepository.Instance.Dokumenty.AddDokument(faktura);
            return faktura;
        }

        public int Count(string sql, int id)
        {
            using (var connection = new SqlConnection(BaseRepository.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@id", id);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }

    /// <summary>
    /// xUnit builds one ScreensDatabase for all tests of this class and hands it to every test
    /// instance.
    /// </summary>
    public class ScreensTests : IClassFixture<ScreensDatabase>
    {
        private readonly ScreensDatabase _db;

        public ScreensTests(ScreensDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void KontrahentZPowtorzonymNIPNieZostajeZapisany()
        {
            string nip = ScreensDatabase.UniqueNip();
            // The first contractor goes straight through the repository, so the form below is the
            // second with this NIP.
            dorvaRelRepository.Instance.Kontrahenci.AddKontrahent(new KontrahentDetails { Kod = "K" + nip, Nazwa = "Pierwszy " + nip, Nip = nip, TypKontrahentaId = _db.SlownikId("TYPY_KONTRAHENTOW", "PG") });

            using (var form = new XtraFormKontrahentDetails())
            {
                var details = form.XtraUserControlKontrahentDetails;
                details.Kontrahent.Kod = "D" + nip;
                details.Kontrahent.Nazwa = "Drugi " + nip;
                details.Kontrahent.Nip = nip;
                form.Show();
                // Lets the form finish loading before SaveData is called.
                Pump(500);

                // The duplicate NIP must make SaveData return false, and the check below confirms
                // nothing was written.
                Assert.False(details.SaveData());
            }

            Assert.Single(dorvaRelRepository.Instance.Kontrahenci.GetKontrahentChooserListByParams(byNip: true, nip: nip));
        }

        [Fact]
        public void PodmiotZnalezionyWyszukiwaniemWybranyZListyZamiastPokazanego()
        {
            string nip = ScreensDatabase.UniqueNip();
            int typ = _db.SlownikId("TYPY_KONTRAHENTOW", "PG");
            var pokazany = new KontrahentDetails { Kod = "P" + nip, Nazwa = "Pokazany " + nip, TypKontrahentaId = typ };
            var szukany = new KontrahentDetails { Kod = "S" + nip, Nazwa = "Szukany " + nip, TypKontrahentaId = typ };
            dorvaRelRepository.Instance.Kontrahenci.AddKontrahent(pokazany);
            dorvaRelRepository.Instance.Kontrahenci.AddKontrahent(szukany);

            // A bare Form hosts the chooser so it gets a window handle and its load handlers run.
            using (var form = new Form())
            {
                var chooser = new XtraUserControlKontrahentChooser { Dock = DockStyle.Fill };
                form.Controls.Add(chooser);
                form.Show();
                Pump(500);
                // "Podmiot" shows a contractor; the user types another one's name, presses Enter and picks the row found
                chooser.ShowKontahentById(pokazany.Id);
                var edit = Field<LookUpEdit>(chooser, "lookUpEditKontrahent");
                Call(chooser, "lookUpEditKontrahent_ProcessNewValue", edit, new ProcessNewValueEventArgs(szukany.Nazwa));
                // The inner ComboBox holds the search results; index 0 picks the first row found,
                // which must be the searched contractor, not the one shown before.
                edit.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;

                Assert.Equal(szukany.Id, chooser.SelectedItem.Id);
            }
        }

        [Fact]
        public void SumyFakturyZJejPozycji()
        {
            // LiczOdCenBrutto false makes the sums start from net prices; the invoice is never
            // saved.
            var faktura = new DokumentDetails { TypDokumentuKod = "FVS", LiczOdCenBrutto = false };
            using (var form = new Form())
            {
                var grid = new XtraUserControlDokumentPozycjeGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                Pump(500);
                // faktura.Pozycje is the list AddItem fills, which is why the assertions can read
                // it after the form is gone.
                grid.LoadData(faktura, faktura.Pozycje);
                Pump(500);

                grid.AddItem(new DokumentPozycja { Id = -1, Nazwa = "Usługa", Ilosc = 3m, CenaNetto = 10m, StawkaVat = 23m, StawkaVatId = _db.SlownikId("STAWKI_VAT", "23") });
                grid.AddItem(new DokumentPozycja { Id = -1, Nazwa = "Książka", Ilosc = 2m, CenaNetto = 50m, StawkaVat = 5m, StawkaVatId = _db.SlownikId("STAWKI_VAT", "5") });
            }

            // 3 × 10 = 30 net at 23% gives 6.90 VAT and 36.90 gross; 2 × 50 = 100 net at 5% gives
            // 5.00 VAT and 105.00 gross.
            Assert.Equal(36.90m, faktura.Pozycje[0].WartoscBrutto);
            var sumy = faktura.GetPodsumowanieStawekVAT(false);
            // Across both rates: 30 + 100 = 130.00 net, 6.90 + 5.00 = 11.90 VAT, 36.90 + 105.00 =
            // 141.90 gross.
            Assert.Equal(130.00m, sumy.Sum(s => s.WartoscNetto));
            Assert.Equal(11.90m, sumy.Sum(s => s.WartoscVat));
            Assert.Equal(141.90m, sumy.Sum(s => s.WartoscBrutto));
        }

        [Fact]
        public void ZapisanaFakturaWidocznaNaLiscieDokumentow()
        {
            // Dated today, so the list's default filters include it.
            var faktura = _db.ZapisanaFaktura("N");

            // The list loads its documents itself when it opens, with its default filters.
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(500);
                var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");

                Assert.Contains(faktura.Id, lista.ItemsIds);
            }
        }

        [Fact]
        public void DokumentUsunietyRazemZPozycjami()
        {
            int typFVS = _db.SlownikId("TYPY_DOKUMENTOW", "FVS");
            int sztuka = _db.SlownikId("JEDNOSTKI_MIARY", "szt");
            int stawka23 = _db.SlownikId("STAWKI_VAT", "23");
            var dokument = new DokumentDetails { TypDokumentuId = typFVS, TypDokumentuKod = "FVS", DataWystawieniaDokumentu = DateTime.Today, DataOperacjiGospodarczej = DateTime.Today, KontrahentNazwa = "Nabywca" };
            // Two items with quantities 1 and 2, so the count below expects 2 rows.
            for (int i = 1; i <= 2; i++)
            {
                var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Pozycja " + i, Ilosc = i, CenaNetto = 100m, JednostkaMiaryId = sztuka, StawkaVatId = stawka23, StawkaVat = 23m };
                pozycja.CalcVatOdCenyNetto();
                dokument.Pozycje.Add(pozycja);
            }
            dorvaRelRepository.Instance.Dokumenty.AddDokument(dokument);
            Assert.Equal(2, _db.Count("SELECT COUNT(*) FROM DokumentPozycja WHERE DokumentId = @id", dokument.Id));

            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(500);
                var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                // Narrows the list to this one document so it can be focused and deleted.
                lista.LoadData(new List<DokumentList> { new DokumentList { Id = dokument.Id, NumerWewnetrzny = dokument.NumerWewnetrzny } });
                lista.SetItemFocus(dokument.Id);
                Pump(500);

                // The timer is started before DeleteItem because the confirmation box is modal;
                // its ticks run inside that box's own message loop and answer Yes.
                AnswerNextMessageBox(DialogResult.Yes);
                lista.DeleteItem();
            }

            Assert.Null(dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokument.Id));
            // Zero rows left in DokumentPozycja shows the items went with the document.
            Assert.Equal(0, _db.Count("SELECT COUNT(*) FROM DokumentPozycja WHERE DokumentId = @id", dokument.Id));
        }
    }
}
