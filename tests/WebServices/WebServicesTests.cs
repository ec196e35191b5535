/*
 * Drives the program's web-service features against the service at DORVAREL_TEST_WEBSERVICES. It
 * covers the GUS look-up and the VAT white-list status filling a contractor window, the
 * bank-account check, the update check, the hot-fix download, the news page and an invoice's
 * payment link. The constructor points the program's settings at that address. Each test opens
 * real forms, reaches private members through ScreenKit, starts a call and pumps the message loop
 * until its result appears. Alerts are collected by hooking ErrorSink's alert control to a list.
 * Dispose clears the main window and the alert control, since these are static and shared with the
 * other test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.Services.GUS;
using dorvaRel.Tests.Screens;
using dorvaRel.UI;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.Widgets;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.WebServices
{
    /// <summary>
    /// The jobs that call outside web services, run against the stand-in stubs/WebServices that .ci/run starts
    /// (DORVAREL_TEST_WEBSERVICES) on its data folder: the program's host settings (078 App.config) point at it.
    /// The GUS and white-list calls start behind the contractor window's licence check, as the window calls them after it.
    /// </summary>
    public class WebServicesTests : IClassFixture<ScreensDatabase>, IDisposable
    {
        /// <summary>
        /// The asserts expect the service to answer with a company for this tax number, with a
        /// person in business for the next one, and with nothing for the last one.
        /// </summary>
        private const string NipSpolki = "7770001111";
        private const string NipOsoby = "7770001128";
        private const string NipSpozaRejestru = "9990001110";

        /// <summary>
        /// The fixture is shared by all tests of this class through IClassFixture. It gives the
        /// dictionary ids and the saved invoice.
        /// </summary>
        private readonly ScreensDatabase _db;

        public WebServicesTests(ScreensDatabase db)
        {
            _db = db;
            string url = Environment.GetEnvironmentVariable("DORVAREL_TEST_WEBSERVICES");
            // Without the address none of the calls can be made, so the tests stop here with a
            // clear message.
            Assert.False(string.IsNullOrEmpty(url), "DORVAREL_TEST_WEBSERVICES is not set.");
            // The settings as 078's App.config gives them to the program, on the port the stand-in runs on.
            SetAppSettings(new Dictionary<string, string> { ["GusUrl"] = url + "services/", ["VatWhiteListUrl"] = url, ["IbanServiceUrl"] = url + "services/serviceIBAN.php",
                ["UpdatesUrl"] = url, ["NewsUrl"] = url + "Dokumentacja/", ["PSPLinksUrl"] = url + "psp/" });
            // As the program's start does.
            AppConfiguration.Instance.ApplicationStartupPath = dorvaRelApp.GetAppPath();
        }

        public void Dispose()
        {
            // Clears the static main window and alert control, so later tests do not show alerts
            // over a disposed window.
            dorvaRelUI.MainForm = null;
            ErrorSink.Instance.AlertControl = null;
        }

        /// <summary>The texts of the alerts the program shows over the given main window.</summary>
        private static List<string> ZbierajAlerty(Form mainForm)
        {
            var alerty = new List<string>();
            // The alerts are shown over this window, and only while ShowAlerts is true.
            dorvaRelUI.MainForm = mainForm;
            dorvaRelUI.ShowAlerts = true;
            // A short AutoFormDelay closes each alert quickly. FormLoad fires once for each alert
            // shown, so the list gets every alert's text in order.
            ErrorSink.Instance.AlertControl = new AlertControl { AutoFormDelay = 500 };
            ErrorSink.Instance.AlertControl.FormLoad += (s, e) => alerty.Add(e.AlertForm.AlertInfo.Text);
            return alerty;
        }

        /// <summary>Runs a look-up of the contractor window's service and waits for the window's handler of its answer.</summary>
        private static void CzekajNaOdpowiedz(KontrahentService service, bool gus, Action lookup)
        {
            bool answered = false;
            // The handler only records that an answer came. It is added before the look-up starts,
            // so a fast answer is not missed.
            KontrahentService.MFServiceResultEH handler = (s, r, ex) => answered = true;
            if (gus) service.PobierzDanePodmiotuResult += handler; else service.StatusPodatnikaVATResult += handler;
            lookup();
            // Pumps the message loop, so the answer can reach the window's handler on the UI
            // thread.
            PumpUntil(() => answered);
            // The handler is removed before the assert, so a failed wait does not leave it
            // attached to the service.
            if (gus) service.PobierzDanePodmiotuResult -= handler; else service.StatusPodatnikaVATResult -= handler;
            Assert.True(answered, "The service gave no answer.");
        }

        [Fact]
        public void DaneZGUSWypelniajaOknoKontrahenta()
        {
            using (var main = new Form())
            using (var form = new XtraFormKontrahentDetails())
            {
                main.Show();
                List<string> alerty = ZbierajAlerty(main);
                var details = form.XtraUserControlKontrahentDetails;
                form.Show();
                // The condition never holds, so this only pumps the messages queued while the
                // window opened, up to the limit given.
                PumpUntil(() => false, 1);
                var service = Field<KontrahentService>(details, "_kontrahentService");

                // A company: its name shortened, the legal person's report gives the house and flat numbers.
                CzekajNaOdpowiedz(service, true, () => service.PobierzDanePodmiotuAsync(NipSpolki));
                // The same contractor object is kept across the three look-ups, so the later
                // asserts see what each answer changed.
                var k = details.Kontrahent;
                Assert.Equal("PRZYKŁADOWA HURTOWNIA & SERWIS SP. Z O.O.", k.Nazwa);
                Assert.Equal("012345675", k.Regon);
                // The type is compared as the dictionary's id for the code, not as the code
                // itself.
                Assert.Equal(_db.SlownikId("TYPY_KONTRAHENTOW", "PG"), k.TypKontrahentaId);
                int adresG = _db.SlownikId("TYPY_ADRESOW", "G");
                var adres = k.Adresy.Single(a => a.TypAdresuId == adresG);
                Assert.Equal(new[] { "mazowieckie", "Warszawa", "02-001", "ul. Testowa", "12", "4" },
                    new[] { adres.Wojewodztwo, adres.Miejscowosc, adres.KodPocztowy, adres.Ulica, adres.NumerDomu, adres.NumerLokalu });
                // The answer also reaches the window's name editor, not only the contractor
                // object.
                Assert.Equal(k.Nazwa, Field<Control>(details, "memoEditNazwa").Text);

                // A person in business: REGON cut to nine digits, names from the person report.
                CzekajNaOdpowiedz(service, true, () => service.PobierzDanePodmiotuAsync(NipOsoby));
                Assert.Equal("012345678", k.Regon);
                Assert.Equal("Jan", k.Imie);
                Assert.Equal("Kowalski", k.Nazwisko);
                Assert.Equal(_db.SlownikId("TYPY_KONTRAHENTOW", "OF"), k.TypKontrahentaId);
                // The house number is replaced in the same address of type G, not added as a new
                // address.
                Assert.Equal("7", k.Adresy.Single(a => a.TypAdresuId == adresG).NumerDomu);

                // Not in the register: nothing changes, the user is told.
                CzekajNaOdpowiedz(service, true, () => service.PobierzDanePodmiotuAsync(NipSpozaRejestru));
                // The REGON is still the one the previous look-up set, which shows that an empty
                // answer overwrites nothing.
                Assert.Equal("012345678", k.Regon);
                Assert.Contains("Serwis GUS nie zwrócił żadnych danych.", alerty);
            }
        }

        [Fact]
        public void StatusVATIRachunkiZBialejListyWOknieKontrahenta()
        {
            using (var main = new Form())
            using (var form = new XtraFormKontrahentDetails())
            {
                main.Show();
                List<string> alerty = ZbierajAlerty(main);
                var details = form.XtraUserControlKontrahentDetails;
                form.Show();
                PumpUntil(() => false, 1);
                var service = Field<KontrahentService>(details, "_kontrahentService");
                var k = details.Kontrahent;

                // Two accounts: both go to the list, neither to the single account field.
                CzekajNaOdpowiedz(service, false, () => service.StatusPodatnikaVATNewAsync(NipOsoby));
                // The first answer gives two accounts. They are joined with newlines into
                // RachunkiBankowe, and RachunekBankowy stays empty.
                Assert.Equal(false, k.PodatnikVATCzynny);
                Assert.True(string.IsNullOrEmpty(k.RachunekBankowy));
                Assert.Equal("04114020040040000312345678" + Environment.NewLine + "51109010140000000100000001", k.RachunkiBankowe);
                Assert.Contains(alerty, a => a.StartsWith("Aktualny status VAT podmiotu: zwolniony."));

                // An active payer with one account: it fills the account field; the list typed before stays.
                CzekajNaOdpowiedz(service, false, () => service.StatusPodatnikaVATNewAsync(NipSpolki));
                Assert.Equal(true, k.PodatnikVATCzynny);
                Assert.Equal("88102010420000190201234567", k.RachunekBankowy);
                // The list from the earlier answer is kept when a single account fills
                // RachunekBankowy.
                Assert.StartsWith("0411402004", k.RachunkiBankowe);

                CzekajNaOdpowiedz(service, false, () => service.StatusPodatnikaVATNewAsync(NipSpozaRejestru));
                Assert.Equal(false, k.PodatnikVATCzynny);
                // Last is used because earlier answers in this test have already added their
                // alerts.
                Assert.Equal("Aktualny status VAT podmiotu: brak informacji.", alerty.Last());
            }
        }

        [Fact]
        public void JakiToBankSprawdzaNumerRachunku()
        {
            using (var form = new Form())
            {
                // The checker is docked in a plain form and shown, so its controls have handles
                // when the button is clicked.
                var checker = new XtraUserControlIBANChecker { Dock = DockStyle.Fill };
                form.Controls.Add(checker);
                form.Show();
                var iban = Field<Control>(checker, "textEditIBAN");
                var info = Field<Control>(checker, "memoEditBankInfo");
                var search = Field<Button>(checker, "simpleButtonSearch");

                iban.Text = "88 1020 1042 0000 1902 0123 4567";
                // PerformClick runs the button's Click handler, which starts the look-up. The wait
                // ends as soon as the info box gets any text.
                search.PerformClick();
                PumpUntil(() => info.Text.Length > 0);
                // The info text ends with a newline, so the split gives a last empty element.
                Assert.Equal(new[] { "PKO Bank Polski S.A.", "Oddział w Warszawie", "BPKOPLPW", "" }, info.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));

                // Two digits swapped.
                iban.Text = "88 1020 1042 0000 1902 0123 4576";
                search.PerformClick();
                PumpUntil(() => info.Text.Length > 0);
                // A number whose check digits do not match returns this message instead of bank
                // details.
                Assert.Equal("Brak informacji o podanym numerze rachunku.", info.Text);
            }
        }

        [Fact]
        public void SprawdzenieAktualizacjiPokazujeNowaWersje()
        {
            using (var main = new Form())
            {
                main.Show();
                List<string> alerty = ZbierajAlerty(main);
                // Added to the shown window, so the control has a parent when the alert is raised.
                var oProgramie = new XtraUserControlOprogramie();
                main.Controls.Add(oProgramie);

                oProgramie.SprawdzAktualizacje();
                // Waits until at least one alert has been collected. Assert.Single then also fails
                // if more than one came.
                PumpUntil(() => alerty.Count > 0);

                // The stand-in keeps 3.0.1.0, newer than this copy; an unregistered copy has no update period.
                Assert.Equal("Dostępna jest nowa wersja aplikacji.\r\n\r\nUwaga: Nie posiadasz licencji na tę aktualizację!", Assert.Single(alerty));
            }
        }

        [Fact]
        public void PobranieHotFixZapisujePakiet()
        {
            // The file name is built from the program's version. Deleting it first means a
            // leftover file cannot pass the comparison, and File.Delete does not throw when the
            // file is missing.
            string plik = Path.Combine(AppConfiguration.Instance.ApplicationStartupPath, "dorvaRelHF" + dorvaRelApp.APP_VER + ".zip");
            File.Delete(plik);
            using (var main = new Form())
            {
                main.Show();
                List<string> alerty = ZbierajAlerty(main);
                var oProgramie = new XtraUserControlOprogramie();
                main.Controls.Add(oProgramie);

                // The private click handler is invoked by name, with a null sender.
                Call(oProgramie, "hyperlinkLabelControlDownloadHotFixes_Click", null, EventArgs.Empty);
                PumpUntil(() => alerty.Count > 0);

                Assert.Equal("Pobrano pakiet aktualizacji Hot Fix.\r\nMożesz zrestarować aplikację.", Assert.Single(alerty));
                // The package kept by the stand-in, saved beside the program.
                string pakiet = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "WebServices", "data", Path.GetFileName(plik));
                Assert.Equal(File.ReadAllBytes(pakiet), File.ReadAllBytes(plik));
            }
            // Removed again, so the next run starts without it.
            File.Delete(plik);
        }

        [Fact]
        public void AktualnosciPokazujaPobranyDokument()
        {
            using (var form = new Form())
            {
                var aktualnosci = new XtraUserControlAktualnosci { Dock = DockStyle.Fill };
                form.Controls.Add(aktualnosci);
                form.Show();
                var richEdit = Field<DevExpress.XtraRichEdit.RichEditControl>(aktualnosci, "richEditControlAktualnosci");

                aktualnosci.PobierzAktualnosci();
                // Waits for the text of the last paragraph, since the document arrives after the
                // call returns.
                PumpUntil(() => richEdit.Document.Text.Contains("Ciąg dalszy"));

                Assert.Equal(new[] { "Aktualności", "Wersja 3.0.1.0: sprawdzanie rachunku w wykazie podatników VAT przy zapisie kontrahenta.",
                    "Nowy wzór e-Faktury w KSeF obowiązuje od 1 lutego.", "Ciąg dalszy załaduje się za chwilę..." },
                    richEdit.Document.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
            }
        }

        [Fact]
        public void LinkPlatniczyFakturyZapisanyIPokazanyPonownie()
        {
            // The invoice is saved through the fixture, so it is among today's documents the list
            // loads.
            var faktura = _db.ZapisanaFaktura("L");

            // The list loads today's documents when it opens. A provider chosen in the settings ("Dokumenty handlowe - linki płatnicze"), its parameters stored under its id.
            var psp = ConfigurationManager.Instance.PSPLinksSettings;
            psp.DefaultPSPId = 7;
            psp.MaskURL = true;
            // The provider's parameters are stored under the same id, 7, that is set as the
            // default.
            psp.ConfigParams[7] = emSzmalPSPLinks.PSPService.GetConfigParams(7);
            try
            {
                using (var form = new XtraFormDokumentList())
                {
                    form.Show();
                    PumpUntil(() => false, 1);
                    var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                    // The invoice is focused before the link is generated, so the link is made for
                    // this document.
                    lista.SetItemFocus(faktura.Id);
                    PumpUntil(() => false, 1);

                    lista.GenerujLinkPlatniczy();
                }
            }
            finally
            {
                // Reset in finally, so a failed step does not leave the provider chosen for the
                // other tests.
                psp.DefaultPSPId = -1;
            }

            // Read back with the document, as its window shows it among the document's attributes.
            var link = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(faktura.Id).Atrybuty.Single(a => a.Kod.ToUpper() == "PSPLINK").Wartosc;
            // The link's start holds the service address, the provider's id and the invoice's id.
            // Its end holds the amount and the currency.
            Assert.StartsWith(Environment.GetEnvironmentVariable("DORVAREL_TEST_WEBSERVICES") + "psp/PSP7-" + faktura.Id + "-", link);
            Assert.EndsWith("?kwota=123.00&waluta=PLN", link);
        }
    }
}
