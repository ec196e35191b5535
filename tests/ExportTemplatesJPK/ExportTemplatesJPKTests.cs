using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using dorvaRel.ORM.Models.RejestrVAT;
using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
using dorvaRel.UI.ERP.EwidencjaPrzychodow;
using dorvaRel.UI.ERP.JPK;
using dorvaRel.UI.ERP.KsiegaPodatkowa;
using dorvaRel.UI.ERP.RejestrVAT;
using dorvaRel.UI.ERP.WykazSrodkowTrwalych;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ExportTemplatesJPK
{
    /// <summary>
    /// The JPK exports of the KPiR, the revenue register, the VAT register and the fixed assets through their export
    /// windows, begun behind the list's licence check as the list's "Eksport" opens them in a registered copy: the
    /// window loaded with the list's period and the firm's subject, a format chosen, the file named, "Eksportuj".
    /// The templates are read from the program's Xslt folder; each file is checked against the format's XSD.
    /// </summary>
    public class ExportTemplatesJPKTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ExportTemplatesJPKTests(ExportFile.ExportFileProgram program) : base(program) { }

        #region helpers

        /// <summary>
        /// The firm's subject as it is typed on the window's "Podmiot" tab.
        /// </summary>
        private static Podmiot Firma(string nip = "5260001246", string kodUS = "1471")
        {
            var p = new Podmiot { Nazwa = "Firma Testowa Sp. z o.o.", NIP = nip, UrzadSkarbowyKod = kodUS, Email = "biuro@firma.test" };
            p.PodmiotAdres.KodKraju = "PL";
            p.PodmiotAdres.Wojewodztwo = "mazowieckie";
            p.PodmiotAdres.Powiat = "Warszawa";
            p.PodmiotAdres.Gmina = "Warszawa";
            p.PodmiotAdres.Miejscowosc = "Warszawa";
            p.PodmiotAdres.NrDomu = "1";
            p.PodmiotAdres.KodPocztowy = "00-001";
            return p;
        }

        /// <summary>
        /// A month of a past year that the other tests don't book into, a different one for each call.
        /// </summary>
        private static DateTime Okres(int rok)
        {
            return new DateTime(rok, 1 + (int)(DateTime.Now.Ticks / 10000 % 12), 1);
        }

        private static string Plik()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>
        /// The file checked against the format's XSD from the program's Xslt folder: no errors and no element the schema
        /// doesn't know.
        /// </summary>
        private static XDocument Zwalidowany(string plik, string format, string ns)
        {
            var schemas = new XmlSchemaSet();
            schemas.Add(ns, Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", format + ".xsd"));
            var doc = XDocument.Load(plik);
            var bledy = new List<string>();
            doc.Validate(schemas, (s, e) => bledy.Add(e.Severity + ": " + e.Message));
            Assert.Empty(bledy);
            Assert.Equal(XName.Get("JPK", ns), doc.Root.Name);
            return doc;
        }

        private static void Eksportuj(UI.MyXtraUserControl ekran, string format, string plik)
        {
            Field<ComboBoxEdit>(ekran, "comboBoxEditFormat").EditValue = format;
            Field<ButtonEdit>(ekran, "buttonEditOutputFile").EditValue = plik;
            Click(ekran, "simpleButtonExport_Click");
        }

        private static string Status(UI.MyXtraUserControl ekran)
        {
            return Field<DevExpress.XtraLayout.SimpleLabelItem>(ekran, "simpleLabelItemStatus").Text;
        }

        /// <summary>The VAT register's export screen as the register's list opens it for the period.</summary>
        private XtraUserControlRejestrVATExport EkranRejestruVAT(XtraFormRejestrVATExport form, DateTime od, DateTime @do)
        {
            var vat = new VAT();
            vat.Naglowek.DataOd = od;
            vat.Naglowek.DataDo = @do;
            var ekran = form.XtraUserControlRejestrVATExport;
            ekran.LoadData(vat, Firma());
            form.Show();
            Pump();
            return ekran;
        }

        /// <summary>The income register's export screen for the period, the declaration filed for the first time.</summary>
        private XtraUserControlEwPrzychodowExport EkranEwidencjiPrzychodow(XtraFormEwPrzychodowExport form, DateTime od, DateTime @do, Podmiot firma)
        {
            var ewp = new EWP();
            ewp.Naglowek.DataOd = od;
            ewp.Naglowek.DataDo = @do;
            ewp.Naglowek.CelZlozenia = 1;
            var ekran = form.XtraUserControlEwPrzychodowExport;
            ekran.LoadData(ewp, firma);
            form.Show();
            Pump();
            return ekran;
        }

        private XtraUserControlWykazSrodkowTrwalychExport EkranWykazuSrodkowTrwalych(XtraFormWykazSrodkowTrwalychExport form)
        {
            var st = new ST();
            st.Naglowek.CelZlozenia = 1;
            var ekran = form.XtraUserControlWykazSrodkowTrwalychExport;
            ekran.LoadData(st, Firma());
            form.Show();
            Pump();
            return ekran;
        }

        #endregion

        [Theory]
        [InlineData("JPK_PKPIR (2)", "http://jpk.mf.gov.pl/wzor/2016/10/26/10262/")]
        [InlineData("JPK_PKPIR (3)", "http://jpk.mf.gov.pl/wzor/2024/10/30/10302/")]
        public void KPiR_EksportJPKZapisowOkresu(string format, string ns)
        {
            DateTime od = Okres(2019), @do = od.AddMonths(1).AddDays(-1);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            _program.Repo.KsiegaPodatkowa.AddZapisKsiegowyKPIR(new ZapisKsiegowyKPiRDetails { DataZapisu = od.AddDays(2), DataZdarzenia = od.AddDays(2), NumerDowoduKsiegowego = "FV/" + nr,
                KontrahentNazwa = "Odbiorca", KontrahentNIP = "123-456-32-18", NumerKSeF = "1234563218-" + nr, Opis = "Sprzedaż towarów", PrzychodSprzedazTowarowIUslug = 1200.50m, PrzychodPozostale = 10m });
            _program.Repo.KsiegaPodatkowa.AddZapisKsiegowyKPIR(new ZapisKsiegowyKPiRDetails { DataZapisu = od.AddDays(5), DataZdarzenia = od.AddDays(5), NumerDowoduKsiegowego = "FZ/" + nr,
                KontrahentNazwa = "Dostawca", Opis = "Zakup towarów", ZakupyTowarow = 300m, Uwagi = "uwaga" });
            string plik = Plik();

            using (var form = new XtraFormKPIRExport())
            {
                var pkpir = new PKPIR();
                pkpir.Naglowek.DataOd = od;
                pkpir.Naglowek.DataDo = @do;
                pkpir.Naglowek.CelZlozenia = 1;
                var ekran = form.XtraUserControlKPIRExport;
                ekran.LoadData(pkpir, Firma());
                form.Show();
                Pump();
                Eksportuj(ekran, format, plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
            }

            var jpk = Zwalidowany(plik, format, ns);
            File.Delete(plik);
            XNamespace x = ns;
            Assert.Equal(format, (string)jpk.Root.Element(x + "Naglowek").Element(x + "KodFormularza").Attribute("kodSystemowy"));
            Assert.Equal(od.ToString("yyyy-MM-dd"), (string)jpk.Root.Element(x + "Naglowek").Element(x + "DataOd"));
            Assert.Equal("1471", (string)jpk.Root.Element(x + "Naglowek").Element(x + "KodUrzedu"));
            Assert.Equal("5260001246", (string)jpk.Root.Element(x + "Podmiot1").Element(x + "IdentyfikatorPodmiotu").Element(x + "NIP"));
            var wiersze = jpk.Root.Elements(x + "PKPIRWiersz").ToList();
            var sprzedaz = wiersze.Single(w => (string)w.Element(x + "K_3") == "FV/" + nr);
            Assert.Equal("1210.50", (string)sprzedaz.Element(x + "K_9"));
            Assert.Equal("300.00", (string)wiersze.Single(w => (string)w.Element(x + "K_3") == "FZ/" + nr).Element(x + "K_10"));
            // version 3 names the document's KSeF number and the contractor's NIP
            Assert.Equal(format == "JPK_PKPIR (3)" ? "1234563218" : null, (string)sprzedaz.Element(x + "K_4A"));
            var ctrl = jpk.Root.Element(x + "PKPIRCtrl");
            Assert.Equal(wiersze.Count, (int)ctrl.Element(x + "LiczbaWierszy"));
            Assert.Equal(wiersze.Sum(w => (decimal)w.Element(x + "K_9")), (decimal)ctrl.Element(x + "SumaPrzychodow"));
        }

        [Fact]
        public void KPiR_BezKoduUrzeduSkarbowegoEksportWstrzymany()
        {
            string plik = Plik();
            using (var form = new XtraFormKPIRExport())
            {
                var pkpir = new PKPIR();
                pkpir.Naglowek.DataOd = Okres(2019);
                pkpir.Naglowek.DataDo = pkpir.Naglowek.DataOd.AddMonths(1).AddDays(-1);
                var ekran = form.XtraUserControlKPIRExport;
                ekran.LoadData(pkpir, Firma(kodUS: ""));
                form.Show();
                Pump();
                Eksportuj(ekran, "JPK_PKPIR (3)", plik);

                // the subject's tab marks the missing tax-office code and nothing is written
                var podmiot = Field<XtraUserControlPodmiot>(ekran, "xtraUserControlPodmiot1");
                Assert.Equal("Podaj kod urzędu skarbowego", Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(podmiot, "dxErrorProvider1")
                    .GetError(Field<TextEdit>(podmiot, "textEditKodUS")));
                Assert.False(File.Exists(plik));
            }
        }

        [Theory]
        [InlineData("JPK_EWP (1)", "http://jpk.mf.gov.pl/wzor/2016/03/09/03097/", "K_10", "K_7")]
        [InlineData("JPK_EWP (2)", "http://jpk.mf.gov.pl/wzor/2021/01/25/01251/", "K_12", "K_9")]
        [InlineData("JPK_EWP (3)", "http://jpk.mf.gov.pl/wzor/2022/02/01/02011/", "K_14", "K_11")]
        [InlineData("JPK_EWP (4)", "http://jpk.mf.gov.pl/wzor/2024/10/30/10301/", "K_14", "K_11")]
        public void EwidencjaPrzychodow_EksportJPKZapisowOkresu(string format, string ns, string kolumnaRazem, string kolumna8_5)
        {
            DateTime od = Okres(2018), @do = od.AddMonths(1).AddDays(-1);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            _program.Repo.EwidencjaPrzychodow.AddZapisKsiegowyEwPrzychodow(new ZapisKsiegowyEwPrzychodowDetails { DataZapisu = od.AddDays(1), DataZdarzenia = od.AddDays(1),
                NumerDowoduKsiegowego = "R/1/" + nr, KontrahentNazwa = "Klient", PrzychodStawka8_50 = 1000m, PrzychodStawka3_00 = 200m });
            _program.Repo.EwidencjaPrzychodow.AddZapisKsiegowyEwPrzychodow(new ZapisKsiegowyEwPrzychodowDetails { DataZapisu = od.AddDays(3), DataZdarzenia = od.AddDays(3),
                NumerDowoduKsiegowego = "R/2/" + nr, KontrahentNazwa = "Klient", PrzychodStawka8_50 = 250.25m, Uwagi = "gotówka" });
            SrodekTrwaly("Maszyna " + nr, 12000m);
            string plik = Plik();

            using (var form = new XtraFormEwPrzychodowExport())
            {
                var ekran = EkranEwidencjiPrzychodow(form, od, @do, Firma());
                Field<CheckEdit>(ekran, "checkEditDolaczWykazST").Checked = true;
                Eksportuj(ekran, format, plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
            }

            var jpk = Zwalidowany(plik, format, ns);
            File.Delete(plik);
            XNamespace x = ns;
            Assert.Equal(format, (string)jpk.Root.Element(x + "Naglowek").Element(x + "KodFormularza").Attribute("kodSystemowy"));
            var wiersze = jpk.Root.Elements(x + "EWPWiersz").ToList();
            var pierwszy = wiersze.Single(w => (string)w.Element(x + "K_4") == "R/1/" + nr);
            // the 8.5 per cent revenue in its version's column, the row's total after the rates
            Assert.Equal("1000.00", (string)pierwszy.Element(x + kolumna8_5));
            Assert.Equal("1200.00", (string)pierwszy.Element(x + kolumnaRazem));
            var ctrl = jpk.Root.Element(x + "EWPCtrl");
            Assert.Equal(wiersze.Count, (int)ctrl.Element(x + "LiczbaWierszy"));
            Assert.Equal(wiersze.Sum(w => (decimal)w.Element(x + kolumnaRazem)), (decimal)ctrl.Element(x + "SumaPrzychodow"));
            // the fixed assets ("Dołącz wykaz środków trwałych") belong to version 3 only
            Assert.Equal(format == "JPK_EWP (3)", jpk.Root.Element(x + "STCtrl") != null);
        }

        [Fact]
        public void EwidencjaPrzychodow_NIPNiezgodnyZeSchematemEksportAnulowany()
        {
            string plik = Plik();
            using (var form = new XtraFormEwPrzychodowExport())
            {
                var ekran = EkranEwidencjiPrzychodow(form, Okres(2018), Okres(2018).AddMonths(1).AddDays(-1), Firma(nip: "NIP-526"));
                Eksportuj(ekran, "JPK_EWP (4)", plik);

                Assert.Equal("Eksport anulowany - wystąpiły błędy walidacji.", Status(ekran));
                Assert.Contains("NIP", Field<MemoEdit>(ekran, "memoEditWalidacjaXMLBledy").Text);
                Assert.False(File.Exists(plik));
            }
        }

        [Fact]
        public void EwidencjaPrzychodow_BezKoduWalutyEksportWstrzymany()
        {
            string plik = Plik();
            using (var form = new XtraFormEwPrzychodowExport())
            {
                var ekran = EkranEwidencjiPrzychodow(form, Okres(2018), Okres(2018).AddMonths(1).AddDays(-1), Firma());
                // "Kod waluty" cleared
                var waluta = Field<TextEdit>(ekran, "textEditDomyslnyKodWaluty");
                waluta.EditValue = "";
                Eksportuj(ekran, "JPK_EWP (4)", plik);

                Assert.Equal("Podaj kod lokalnej waluty.", Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(ekran, "dxErrorProvider1").GetError(waluta));
                Assert.False(File.Exists(plik));
            }
        }

        /// <summary>
        /// A VAT register entry as its details form saves it, with one item of the given rate.
        /// </summary>
        private void WpisVAT(string typRejestru, string przedmiot, DateTime data, string numer, string ksef, decimal netto, string stawka, string nip = null)
        {
            var wpis = new RejestrVATDetails { TypRejestru = typRejestru, DataZapisu = data, DataWystawieniaDokumentu = data, DataOtrzymaniaDokumentu = data, DataOperacjiGospodarczej = data,
                NumerDokumentu = numer, NumerKSeF = ksef, KontrahentNazwa = "Kontrahent " + numer, KontrahentNIP = nip,
                PrzedmiotOpodatkowaniaId = _program.SlownikId("REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA", przedmiot), KontahentAdres = new ORM.Models.Adresy.Adres() };
            wpis.Pozycje.Add(new ORM.Models.RejestrVAT.RejestrVATPozycja { StawkaVatId = _program.SlownikId("STAWKI_VAT", stawka), KwotaNetto = netto, PodatekVat = Math.Round(netto * decimal.Parse(stawka) / 100m, 2),
                KwotaBrutto = netto + Math.Round(netto * decimal.Parse(stawka) / 100m, 2) });
            _program.Repo.RejestrVAT.AddRejestrVAT(wpis);
        }

        [Theory]
        [InlineData("JPK_V7M (1)", "http://crd.gov.pl/wzor/2020/05/08/9393/")]
        [InlineData("JPK_V7M (2)", "http://crd.gov.pl/wzor/2021/12/27/11148/")]
        [InlineData("JPK_V7M (3)", "http://crd.gov.pl/wzor/2025/12/19/14090/")]
        public void RejestrVAT_EksportJPKV7MOtwieranyWEdytorzeDeklaracji(string format, string ns)
        {
            DateTime od = Okres(2021), @do = od.AddMonths(1).AddDays(-1);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            WpisVAT("S", "DTIU", od.AddDays(3), "FV/" + nr, "OFF", 1000m, "23", "1234563218");
            WpisVAT("Z", "NTIU", od.AddDays(4), "FZ/" + nr, "1234563218-" + od.ToString("yyyyMMdd") + "-" + nr, 200m, "8");
            string plik = Plik();

            using (var form = new XtraFormRejestrVATExport())
            {
                var ekran = EkranRejestruVAT(form, od, @do);
                Field<ComboBoxEdit>(ekran, "comboBoxEditFormat").EditValue = format;
                Field<ComboBoxEdit>(ekran, "comboBoxEditRok").EditValue = od.Year.ToString();
                Field<ComboBoxEdit>(ekran, "comboBoxEditMiesiac").EditValue = od.ToString("MM");
                var komunikat = AnswerNextMessageBox();
                Eksportuj(ekran, format, plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
                Assert.Contains("wymaga wypełnienia deklaracji VAT", MessageText(Assert.Single(komunikat)));
            }

            XNamespace x = ns;
            var jpk = XDocument.Load(plik).Root;
            Assert.Equal(x + "JPK", jpk.Name);
            var ewidencja = jpk.Element(x + "Ewidencja");
            var sprzedaz = ewidencja.Elements(x + "SprzedazWiersz").Single(w => (string)w.Element(x + "DowodSprzedazy") == "FV/" + nr);
            Assert.Equal("1234563218", (string)sprzedaz.Element(x + "NrKontrahenta"));
            Assert.Equal("1000.00", (string)sprzedaz.Element(x + "K_19"));
            Assert.Equal("230.00", (string)sprzedaz.Element(x + "K_20"));
            Assert.Equal(format == "JPK_V7M (3)", sprzedaz.Element(x + "OFF") != null);
            var zakup = ewidencja.Elements(x + "ZakupWiersz").Single(w => (string)w.Element(x + "DowodZakupu") == "FZ/" + nr);
            Assert.Equal("16.00", (string)zakup.Element(x + "K_43"));
            Assert.Equal(ewidencja.Elements(x + "SprzedazWiersz").Count(), (int)ewidencja.Element(x + "SprzedazCtrl").Element(x + "LiczbaWierszySprzedazy"));
            Assert.Equal(ewidencja.Elements(x + "SprzedazWiersz").Sum(w => (decimal?)w.Element(x + "K_20") ?? 0m),
                (decimal)ewidencja.Element(x + "SprzedazCtrl").Element(x + "PodatekNalezny"));
            Assert.Equal(ewidencja.Elements(x + "ZakupWiersz").Sum(w => (decimal?)w.Element(x + "K_43") ?? 0m),
                (decimal)ewidencja.Element(x + "ZakupCtrl").Element(x + "PodatekNaliczony"));
            var p = jpk.Element(x + "Deklaracja").Element(x + "PozycjeSzczegolowe");
            Assert.Equal((int)p.Element(x + "P_38") - (int)p.Element(x + "P_48"), (int)p.Element(x + "P_51") - (int)p.Element(x + "P_53"));

            // the declaration editor ("Podgląd / edycja deklaracji") opens the file with its preview page, the
            // declarations accepted there, and saves it in the format's shape
            var edytor = new JPKXMLFile();
            Assert.True(edytor.Create(plik));
            string html = edytor.GetHTMLContent();
            Assert.Contains("name=\"Pouczenia\"", html);
            Assert.Contains("name=\"P_54\"", html);
            Assert.True(edytor.CanBeSaved());
            edytor.ProcessJavaScriptMessage(new JPKJavascriptMessage { Event = "CHECKBOX_CLICK", Sender = "Pouczenia", Data = "true" }, out string akcja);
            Assert.Equal(JPK_ACTIONS.SET_POUCZENIA, akcja);
            Assert.True(edytor.ValidateJPK());
            edytor.MakeJPKXMLSchemaCompilant();
            edytor.Save(plik);
            var zapisany = XDocument.Load(plik).Root.Element(x + "Deklaracja");
            File.Delete(plik);
            Assert.Equal("1", (string)zapisany.Element(x + "Pouczenia"));
            Assert.Null(zapisany.Element(x + "PozycjeSzczegolowe").Element(x + "P_54"));
            Assert.Null(zapisany.Element(x + "PozycjeSzczegolowe").Element(x + "P_ORDZU"));
        }

        /// <summary>
        /// A file without a JPK header picked in the declaration editor: the editor says it doesn't know the format.
        /// </summary>
        [Fact]
        public void EdytorDeklaracji_PlikBezNaglowkaJPKNieZnanyFormat()
        {
            string plik = Plik();
            File.WriteAllText(plik, "<Faktura><Numer>FV/1</Numer></Faktura>");
            var komunikat = AnswerNextMessageBox();
            Assert.False(new JPKXMLFile().Create(plik));
            File.Delete(plik);
            Assert.Contains("Nieznany format pliku", MessageText(Assert.Single(komunikat)));
        }

        [Fact]
        public void RejestrVAT_WpisBezNumeruKSeFNieWchodziDoJPKV7M3()
        {
            DateTime od = Okres(2022);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            WpisVAT("S", "DTIU", od.AddDays(1), "FV/" + nr, "", 100m, "23");
            string plik = Plik();

            using (var form = new XtraFormRejestrVATExport())
            {
                var ekran = EkranRejestruVAT(form, od, od.AddMonths(1).AddDays(-1));
                Field<ComboBoxEdit>(ekran, "comboBoxEditFormat").EditValue = "JPK_V7M (3)";
                Field<ComboBoxEdit>(ekran, "comboBoxEditRok").EditValue = od.Year.ToString();
                Field<ComboBoxEdit>(ekran, "comboBoxEditMiesiac").EditValue = od.ToString("MM");
                var komunikat = AnswerNextMessageBox();
                Eksportuj(ekran, "JPK_V7M (3)", plik);

                Assert.Contains("bez podanego numeru KSeF", MessageText(Assert.Single(komunikat)));
                Assert.False(File.Exists(plik));
            }
        }

        [Theory]
        [InlineData("JPK_V7K (1)", "http://crd.gov.pl/wzor/2020/05/08/9394/", 2023)]
        [InlineData("JPK_V7K (2)", "http://crd.gov.pl/wzor/2021/12/27/11149/", 2025)]
        [InlineData("JPK_V7K (3)", "http://crd.gov.pl/wzor/2025/12/19/14089/", 2027)]
        public void RejestrVAT_EksportJPKV7KOstatniegoMiesiacaZDeklaracjaKwartalu(string format, string ns, int rok)
        {
            int kwartal = 2;
            DateTime poczatek = new DateTime(rok, kwartal * 3 - 2, 1), od = poczatek.AddMonths(2), @do = od.AddMonths(1).AddDays(-1);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            WpisVAT("S", "DTIU", poczatek.AddDays(3), "FV/1/" + nr, "OFF", 1000m, "23", "1234563218");
            WpisVAT("S", "DTIU", od.AddDays(3), "FV/3/" + nr, "OFF", 500m, "23", "1234563218");
            string plik = Plik();

            using (var form = new XtraFormRejestrVATExport())
            {
                var ekran = EkranRejestruVAT(form, od, @do);
                Field<ComboBoxEdit>(ekran, "comboBoxEditFormat").EditValue = format;
                Field<ComboBoxEdit>(ekran, "comboBoxEditRok").EditValue = rok.ToString();
                Field<ComboBoxEdit>(ekran, "comboBoxEditMiesiac").EditValue = od.ToString("MM");
                Field<ComboBoxEdit>(ekran, "comboBoxEditKwartal").EditValue = kwartal.ToString("00");
                var komunikat = AnswerNextMessageBox();
                Eksportuj(ekran, format, plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
                Assert.Contains("wymaga wypełnienia deklaracji VAT", MessageText(Assert.Single(komunikat)));
            }

            XNamespace x = ns;
            var jpk = XDocument.Load(plik).Root;
            Assert.Equal(x + "JPK", jpk.Name);
            Assert.Equal(od.Month, (int)jpk.Element(x + "Naglowek").Element(x + "Miesiac"));
            // the register holds the month, the declaration the quarter (the first month's sale too)
            var sprzedaz = jpk.Element(x + "Ewidencja").Elements(x + "SprzedazWiersz").ToList();
            Assert.Contains(sprzedaz, w => (string)w.Element(x + "DowodSprzedazy") == "FV/3/" + nr);
            Assert.DoesNotContain(sprzedaz, w => (string)w.Element(x + "DowodSprzedazy") == "FV/1/" + nr);
            var deklaracja = jpk.Element(x + "Deklaracja");
            Assert.Equal("VAT-7K", (string)deklaracja.Element(x + "Naglowek").Element(x + "KodFormularzaDekl"));
            Assert.True((decimal)deklaracja.Element(x + "PozycjeSzczegolowe").Element(x + "P_19") >= sprzedaz.Sum(w => (decimal?)w.Element(x + "K_19") ?? 0m) + 1000m);

            // "Podgląd / edycja deklaracji" opens the file with its preview page
            var edytor = new JPKXMLFile();
            Assert.True(edytor.Create(plik));
            Assert.Contains("name=\"Pouczenia\"", edytor.GetHTMLContent());
            File.Delete(plik);
        }

        [Fact]
        public void RejestrVAT_EksportJPKVAT3KorektyBezDeklaracji()
        {
            DateTime od = Okres(2020), @do = od.AddMonths(1).AddDays(-1);
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            WpisVAT("S", "DTIU", od.AddDays(3), "FV/" + nr, "", 1000m, "23", "1234563218");
            WpisVAT("Z", "NTIU", od.AddDays(4), "FZ/" + nr, "", 200m, "8");
            string plik = Plik();

            using (var form = new XtraFormRejestrVATExport())
            {
                var ekran = EkranRejestruVAT(form, od, @do);
                Field<ComboBoxEdit>(ekran, "comboBoxEditFormat").EditValue = "JPK_VAT (3)";
                Field<CheckEdit>(ekran, "checkEditKorekta").Checked = true;
                Field<ComboBoxEdit>(ekran, "comboBoxEditKorektaNumer").EditValue = "2";
                Eksportuj(ekran, "JPK_VAT (3)", plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
            }

            XNamespace x = "http://jpk.mf.gov.pl/wzor/2017/11/13/1113/";
            var jpk = XDocument.Load(plik).Root;
            File.Delete(plik);
            Assert.Equal(x + "JPK", jpk.Name);
            var naglowek = jpk.Element(x + "Naglowek");
            Assert.Equal("JPK_VAT (3)", (string)naglowek.Element(x + "KodFormularza").Attribute("kodSystemowy"));
            Assert.Equal("2", (string)naglowek.Element(x + "CelZlozenia"));
            Assert.Equal(od.ToString("yyyy-MM-dd"), (string)naglowek.Element(x + "DataOd"));
            Assert.Null(jpk.Element(x + "Deklaracja"));
            var sprzedaz = jpk.Elements(x + "SprzedazWiersz").Single(w => (string)w.Element(x + "DowodSprzedazy") == "FV/" + nr);
            Assert.Equal("1234563218", (string)sprzedaz.Element(x + "NrKontrahenta"));
            Assert.Equal("230.00", (string)sprzedaz.Element(x + "K_20"));
            var zakup = jpk.Elements(x + "ZakupWiersz").Single(w => (string)w.Element(x + "DowodZakupu") == "FZ/" + nr);
            Assert.Equal("200.00", (string)zakup.Element(x + "K_45"));
            Assert.Equal("16.00", (string)zakup.Element(x + "K_46"));
            Assert.Equal(jpk.Elements(x + "ZakupWiersz").Count(), (int)jpk.Element(x + "ZakupCtrl").Element(x + "LiczbaWierszyZakupow"));
            Assert.Equal(jpk.Elements(x + "ZakupWiersz").Sum(w => (decimal?)w.Element(x + "K_46") ?? 0m), (decimal)jpk.Element(x + "ZakupCtrl").Element(x + "PodatekNaliczony"));
        }

        /// <summary>
        /// A fixed asset as its details form saves it.
        /// </summary>
        private void SrodekTrwaly(string nazwa, decimal wartosc)
        {
            _program.Repo.WykazSrodkowTrwalych.AddWykazSrodkowTrwalych(new WykazSrodkowTrwalychDetails { Nazwa = nazwa, NrInwentarzowy = "INW/" + nazwa, Typ = "ST", SymbolKST = "491",
                DataNabycia = new DateTime(2024, 2, 1), DokumentNabycia = "FZ/" + nazwa, DokumentNabyciaRodzaj = "FV", WartoscNabycia = wartosc, WartoscPoczatkowa = wartosc,
                StawkaAmoryzacyjna = 20m, SumaOdpisowRoczna = 100m, SumaOdpisowNarastajaco = 100m });
        }

        [Fact]
        public void SrodkiTrwale_EksportJPKST()
        {
            // every asset of the register goes into the file, so each one states its acquisition document's kind
            foreach (var bez in _program.Repo.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychJPK().Where(w => string.IsNullOrEmpty(w.DokumentNabyciaRodzaj)))
            {
                var s = _program.Repo.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychById(bez.Id);
                s.DokumentNabyciaRodzaj = "FV";
                _program.Repo.WykazSrodkowTrwalych.UpdateWykazSrodkowTrwalych(s);
            }
            string nr = Guid.NewGuid().ToString("N").Substring(0, 8);
            SrodekTrwaly("Samochod " + nr, 85000m);
            SrodekTrwaly("Komputer " + nr, 6400.40m);
            string plik = Plik();

            using (var form = new XtraFormWykazSrodkowTrwalychExport())
            {
                var ekran = EkranWykazuSrodkowTrwalych(form);
                Eksportuj(ekran, "JPK_ST (1)", plik);
                Assert.Equal("Eksport zakończony.", Status(ekran));
            }

            const string ns = "http://jpk.mf.gov.pl/wzor/2024/11/26/11262/";
            var jpk = Zwalidowany(plik, "JPK_ST (1)", ns);
            File.Delete(plik);
            XNamespace x = ns;
            Assert.Equal("1", (string)jpk.Root.Element(x + "Naglowek").Element(x + "ZnacznikST"));
            var wiersze = jpk.Root.Elements(x + "STWiersz").ToList();
            var samochod = wiersze.Single(w => (string)w.Element(x + "Nazwa") == "Samochod " + nr);
            Assert.Equal("85000.00", (string)samochod.Element(x + "WartoscPoczatkowa"));
            Assert.Equal("2024-02-01", (string)samochod.Element(x + "DataNabycia"));
            var ctrl = jpk.Root.Element(x + "STCtrl");
            Assert.Equal(wiersze.Count, (int)ctrl.Element(x + "LiczbaWierszy"));
            Assert.Equal(wiersze.Sum(w => (decimal)w.Element(x + "WartoscPoczatkowa")), (decimal)ctrl.Element(x + "SumaWartosciPoczatkowej"));
        }

        [Fact]
        public void SrodkiTrwale_BezCeluZlozeniaEksportWstrzymany()
        {
            string plik = Plik();
            using (var form = new XtraFormWykazSrodkowTrwalychExport())
            {
                var ekran = EkranWykazuSrodkowTrwalych(form);
                // "Cel złożenia" cleared
                var cel = Field<LookUpEdit>(ekran, "lookUpEditCelZlozenia");
                cel.EditValue = null;
                Eksportuj(ekran, "JPK_ST (1)", plik);

                Assert.Equal("Wybierz cel złożenia.", Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(ekran, "dxErrorProvider1").GetError(cel));
                Assert.False(File.Exists(plik));
            }
        }
    }
}
