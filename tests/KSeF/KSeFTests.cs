using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.Services.KSeF;
using dorvaRel.Settings.UI;
using dorvaRel.UI.ERP.Dokumenty;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.KSeF
{
    /// <summary>
    /// The program started as ExportFileProgram starts it, with its config pointing the KSeF test environment ("T") at the
    /// KSeF stand-in that .ci/run starts (DORVAREL_TEST_KSEF its address, DORVAREL_TEST_KSEF_DATA its data folder, where the
    /// tokens of the two firms are given).
    /// </summary>
    public class KSeFProgram : ExportFile.ExportFileProgram
    {
        public string NipA { get; } = Nip(1);
        public string NipB { get; } = Nip(2);
        public string TokenA { get; } = Guid.NewGuid().ToString("N");
        public string TokenB { get; } = Guid.NewGuid().ToString("N");

        private static string Nip(int firma)
        {
            return "9" + firma + (DateTime.Now.Ticks % 100000000L).ToString("D8");
        }

        public KSeFProgram()
        {
            string adres = Environment.GetEnvironmentVariable("DORVAREL_TEST_KSEF");
            string dane = Environment.GetEnvironmentVariable("DORVAREL_TEST_KSEF_DATA");
            Assert.False(string.IsNullOrEmpty(adres) || string.IsNullOrEmpty(dane), "DORVAREL_TEST_KSEF and DORVAREL_TEST_KSEF_DATA are not set.");
            File.AppendAllText(Path.Combine(dane, "tokeny.txt"), $"{NipA} {TokenA}\n{NipB} {TokenB}\n");

            // the program's config (dorvaRel.exe.config's appSettings) giving the test environment's address
            SetAppSettings(new Dictionary<string, string> { ["KSeF.Adres.T"] = adres });
            Assert.Equal(adres, System.Configuration.ConfigurationManager.AppSettings["KSeF.Adres.T"]);
        }
    }

    /// <summary>
    /// KSeF through the program's own screens and KSeFService against the stand-in: a sales invoice sent from the document
    /// list, fetched by its KSeF number into the buyer's purchase document, and the buyer's purchase list.
    /// </summary>
    public class KSeFTests : ExportFile.ProgramFixtureTests<KSeFProgram>
    {
        public KSeFTests(KSeFProgram program) : base(program) { }

        private static T Wait<T>(Task<T> task)
        {
            PumpUntil(() => task.IsCompleted);
            // Its continuations run on this thread: waiting here for a task not done would never end.
            Assert.True(task.IsCompleted, "no answer within 60 s");
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// The firm's KSeF settings as the settings tab saves them: support on, test environment, its NIP and token; the
        /// firm's NIP in "Moja firma".
        /// </summary>
        private static void UstawFirme(string nip, string token)
        {
            ConfigurationManager.Instance.MojaFirmaSettings.NIP = nip;
            var tab = new XtraUserControlKSeFSettings(ConfigurationManager.Instance.KSeFSettings);
            using (var form = new Form())
            {
                form.Controls.Add(tab);
                form.Show();
                Field<DevExpress.XtraEditors.CheckEdit>(tab, "checkEditWlaczObslugeKSeF").EditValue = true;
                Field<DevExpress.XtraEditors.LookUpEdit>(tab, "lookUpEditAktywneSrodowiskoKSeF").EditValue = "T";
                Field<DevExpress.XtraEditors.TextEdit>(tab, "textEditContextIdentifier").EditValue = nip;
                Field<DevExpress.XtraEditors.TextEdit>(tab, "textEditTokenTEST").EditValue = token;
                Field<DevExpress.XtraEditors.TextEdit>(tab, "textEditInvoiceStatusDelay").EditValue = 100;
                tab.ApplySettings();
            }
            PumpUntil(() => !KSeFService.Instance.CzySesjaOtwarta());
        }

        /// <summary>Firm A's data on today's date (its sales invoice needs its name and address), and its sales invoice to B.</summary>
        private DokumentDetails FakturaDlaB(string nabywca)
        {
            var dzis = DateTime.Today;
            var dane = _program.Repo.SystemRep.GetDaneFirmyByDate(dzis);
            var firma = dane ?? new DaneFirmy();
            firma.NazwaFirmy = "Firma A " + _program.NipA;
            firma.NIP = _program.NipA;
            firma.FirmaAdres = firma.FirmaAdres ?? new ORM.Models.Adresy.Adres();
            firma.FirmaAdres.PanstwoId = _program.SlownikId("PANSTWA", "PL");
            firma.FirmaAdres.Miejscowosc = "Warszawa";
            firma.FirmaAdres.KodPocztowy = "00-001";
            firma.FirmaAdres.Ulica = "Prosta";
            firma.FirmaAdres.NumerDomu = "1";
            if (dane == null) _program.Repo.SystemRep.SetDaneFirmy(firma, dzis, null);
            else _program.Repo.SystemRep.UpdateDaneFirmy(firma);

            var faktura = new DokumentDetails
            {
                TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = dzis, DataOperacjiGospodarczej = dzis,
                KontrahentNazwa = nabywca, KontrahentNip = _program.NipB, KontrahentRola = "N", DaneFirmyId = _program.Repo.SystemRep.GetDaneFirmyByDate(dzis).Id,
                FormaPlatnosciId = _program.SlownikId("FORMY_PLATNOSCI", "PRZELEW"), TerminPlatnosci = dzis.AddDays(14),
            };
            faktura.KontrahentAdres.PanstwoId = _program.SlownikId("PANSTWA", "PL");
            faktura.KontrahentAdres.Miejscowosc = "Kraków";
            faktura.KontrahentAdres.KodPocztowy = "30-001";
            faktura.KontrahentAdres.Ulica = "Długa";
            faktura.KontrahentAdres.NumerDomu = "2";
            var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Usluga KSeF", Ilosc = 2, CenaNetto = 100m, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"), StawkaVatId = _program.SlownikId("STAWKI_VAT", "23"), StawkaVat = 23m };
            pozycja.CalcVatOdCenyNetto();
            faktura.Pozycje.Add(pozycja);
            faktura.NumerWewnetrznyPrefix = "FV/KSeF/" + Guid.NewGuid().ToString("N").Substring(0, 8);
            _program.Repo.Dokumenty.AddDokument(faktura);
            return _program.Repo.Dokumenty.GetDokumentById(faktura.Id);
        }

        /// <summary>
        /// "Przekaż e-Fakturę do KSeF i sprawdź jej status" on the document list, in a session opened from its KSeF menu, as
        /// firm A: the list's row of the invoice. Returns its KSeF number.
        /// </summary>
        private string WyslijZListy(DokumentDetails faktura)
        {
            UstawFirme(_program.NipA, _program.TokenA);
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                PumpUntil(() => false, 1);
                var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                lista.SetItemFocus(faktura.Id);
                Assert.Equal(faktura.Id, lista.Item.Id);

                Call(lista, "barButtonItemKSeFOtworzSesje_ItemClick", null, null);
                PumpUntil(() => KSeFService.Instance.CzySesjaOtwarta());
                Assert.True(KSeFService.Instance.CzySesjaOtwarta(), "no KSeF session opened");
                Call(lista, "PrzekazEFaktureDoKSeF", true);
                PumpUntil(() => _program.Repo.Dokumenty.GetDokumentById(faktura.Id).StatusKSeF == "1");
                PumpUntil(() => lista.Item?.Id == faktura.Id && lista.Item.StatusKSeF == "1", 5);

                var wiersz = lista.Item;
                Assert.Equal("1", wiersz.StatusKSeF);
                Call(lista, "barButtonItemKSeFZamknijSesje_ItemClick", null, null);
                PumpUntil(() => !KSeFService.Instance.CzySesjaOtwarta());
                return wiersz.NumerKSeF;
            }
        }

        /// <summary>
        /// A sales invoice sent from the document list gets its KSeF number (firm A's NIP, today's date) and the "issued" status
        /// on the list; the stand-in keeps the image the document holds.
        /// </summary>
        [Fact]
        public void Wysylka_FakturaDostajeNumerKSeFIStatusNaLiscie()
        {
            var faktura = FakturaDlaB("Nabywca wysyłki");

            string numer = WyslijZListy(faktura);

            string poprawny = null;
            Assert.True(KSeFService.IsValidNumerKSeF(numer ?? "", ref poprawny), "KSeF number: " + numer);
            Assert.StartsWith(_program.NipA + "-" + DateTime.UtcNow.ToString("yyyyMMdd"), numer);
            var zapisana = _program.Repo.Dokumenty.GetDokumentById(faktura.Id);
            Assert.Equal(numer, zapisana.NumerKSeF);
            Assert.Equal("T", zapisana.SrodowiskoKSeF);
            string plik = Path.Combine(Environment.GetEnvironmentVariable("DORVAREL_TEST_KSEF_DATA"), "faktury", numer + ".xml");
            Assert.Equal(zapisana.HashObrazuXMLKSeF, KSeFService.WyliczHashObrazuXML(File.ReadAllText(plik)));
        }

        /// <summary>
        /// Firm B's new purchase invoice, filled from KSeF by the number of A's invoice ("Importuj z KSeF" in the document's
        /// window, the number typed in its box): A as the seller, its line and total.
        /// </summary>
        [Fact]
        public void Pobranie_FakturaOtwartaPoNumerzeKSeF()
        {
            string numer = WyslijZListy(FakturaDlaB("Nabywca pobrania"));
            UstawFirme(_program.NipB, _program.TokenB);

            using (var form = new XtraFormDokumentDetails())
            {
                // a new purchase invoice, as the list's "Dodaj" menu opens it
                var szczegoly = form.XtraUserControlDokumentDetails;
                szczegoly.Item.TypDokumentuKod = "FVZ";
                form.Show();
                PumpUntil(() => false, 1);
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    timer.Stop();
                    box.Controls.OfType<TextBox>().Single().Text = numer;
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Call(form, "barButtonItemImportujZKSeF_ItemClick", null, null);
                PumpUntil(() => szczegoly.Item.NumerKSeF == numer);

                var d = szczegoly.Item;
                Assert.Equal(numer, d.NumerKSeF);
                Assert.Equal(_program.NipA, d.KontrahentNip);
                Assert.Equal("S", d.KontrahentRola);
                Assert.Equal("Usluga KSeF", d.Pozycje.Single().Nazwa);
                Assert.Equal(246m, d.Pozycje.Sum(p => p.WartoscBrutto));
            }
        }

        /// <summary>
        /// Firm B's purchase list (DialogListaZakupowych, Subject2) shows the invoice A sent to B; A's own purchase list doesn't.
        /// </summary>
        [Fact]
        public void ListaZakupowych_FirmyBPokazujeFaktureOdA()
        {
            string numer = WyslijZListy(FakturaDlaB("Nabywca listy"));

            UstawFirme(_program.NipB, _program.TokenB);
            var lista = Wait(DialogListaZakupowych.PobierzListeZakupowych(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            var faktura = lista.Faktury.Single(f => f.KSeFNumber == numer);
            Assert.Equal(_program.NipA, faktura.SellerNIP);
            Assert.Equal(_program.NipB, faktura.BuyerIdentifier);
            Assert.Equal(246m, faktura.GrossAmount);
            Assert.Equal(DateTime.Today, faktura.IssueDate);

            UstawFirme(_program.NipA, _program.TokenA);
            var listaA = Wait(DialogListaZakupowych.PobierzListeZakupowych(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            Assert.DoesNotContain(listaA.Faktury, f => f.KSeFNumber == numer);
        }

        /// <summary>A token that KSeF wasn't given for the firm's NIP: signing in fails with the service's status, no session.</summary>
        [Fact]
        public void BlednyToken_LogowanieOdrzucone()
        {
            UstawFirme(_program.NipA, "zly-token");
            var blad = Assert.ThrowsAny<Exception>(() => Wait(KSeFService.Instance.OtworzSesje()));
            Assert.Contains("błąd na etapie uwierzytelniania / autoryzacji: 400", blad.Message);
            Assert.False(KSeFService.Instance.CzySesjaOtwarta());
        }
    }
}
