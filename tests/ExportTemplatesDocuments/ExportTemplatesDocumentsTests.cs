using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.Services.KSeF;
using dorvaRel.UI.ERP.Dokumenty;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.ExportTemplatesDocuments
{
    /// <summary>
    /// The export templates shipped under the program's Xslt folder, run by the screens that read them: the
    /// transactions' "Eksportuj operacje do pliku" (Xslt/WB), the document list's "Eksport" (Xslt/FA, JPK_FA (4))
    /// and a document's e-invoice image and view (Xslt/KSeF). The program started as ExportFileProgram starts it
    /// (an unregistered copy): the ERP exports begin behind the list's licence check, at the dialog it opens.
    /// </summary>
    public class ExportTemplatesDocumentsTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ExportTemplatesDocumentsTests(ExportFile.ExportFileProgram program) : base(program) { }

        private static string Xslt(params string[] path)
        {
            return Path.Combine(new[] { AppConfiguration.Instance.GetAppXsltPath }.Concat(path).ToArray());
        }

        private static XmlSchemaSet Schema(string ns, string xsd)
        {
            var set = new XmlSchemaSet();
            set.Add(ns, Xslt("XSD", xsd));
            return set;
        }

        private static List<string> Validate(XDocument doc, XmlSchemaSet schema)
        {
            var errors = new List<string>();
            doc.Validate(schema, (s, e) => errors.Add(e.Message));
            return errors;
        }

        #region Operacje (Xslt/WB)

        private dorvaRel.Classes.Account Rachunek()
        {
            var row = new ORM.Models.MojeRachunki.Account { AccountName = "Eksport szablonów", AccountNumber = "61109010140000071219812874", AccountProviderId = 1, AccountCurrency = "PLN" };
            _program.Repo.AccountRep.AddAccount(row);
            _program.Repo.AccountRep.AddAccountSettings(row.AccountId, new ORM.Models.MojeRachunki.AccountSettings(), null);
            _program.Repo.AccountRep.AddSecurityUserAccount(new ORM.Models.MojeRachunki.SecurityUserAccount { AccountId = row.AccountId, SecurityUserId = _program.Repo.DefaultSzefId });
            return dorvaRelApp.AccountsManager.AddAccount(row.AccountId, 1);
        }

        /// <summary>
        /// The transaction list's rows, newest first as the list orders them.
        /// </summary>
        private static List<TransactionList> Operacje(dorvaRel.Classes.Account account)
        {
            return new List<TransactionList>
            {
                new TransactionList { TransactionAccountId = account.AccountId, TransactionBookingDate = new DateTime(2024, 3, 6), TransactionOperationDate = new DateTime(2024, 3, 6),
                    TransactionAmount = 2500.50m, TransactionBalance = 3350.50m, TransactionDescription = "WYNAGRODZENIE 02/2024", TransactionPaymentDetails = "Lista plac 02/2024", TransactionPartnerName = "FIRMA \"ALFA\" & SYN", AccountName = account.AccountName },
                new TransactionList { TransactionAccountId = account.AccountId, TransactionBookingDate = new DateTime(2024, 3, 5), TransactionOperationDate = new DateTime(2024, 3, 4),
                    TransactionAmount = -150.00m, TransactionBalance = 850.00m, TransactionDescription = "Faktura FV/1/2024", TransactionPaymentDetails = "Faktura FV-1", TransactionPartnerName = "JAN KOWALSKI", AccountName = account.AccountName },
            };
        }

        /// <summary>
        /// "Eksportuj operacje do pliku...": the dialog loaded as the main window loads it, the format picked from the
        /// templates it lists, the balances calculated by its button, the export button. Returns the file's text.
        /// </summary>
        private string EksportujOperacje(dorvaRel.Classes.Account account, string format)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            TransactionExporter.ExportCompletedEA completed = null;
            using (var form = new XtraFormTransactionExportFile())
            {
                var c = form.XtraUserControlTransactionExportFile;
                c.LoadData(account, Operacje(account), ORM.Models.JPK.Podmiot.ToJPKPodmiot(ConfigurationManager.Instance.MojaFirmaSettings));
                c.ExportCompleted += (s, e) => completed = e;
                form.Show();

                var formaty = Field<DevExpress.XtraEditors.ComboBoxEdit>(c, "comboBoxEditFormat");
                formaty.SelectedIndex = formaty.Properties.Items.IndexOf(format);
                Assert.Equal(format, c.ExporterName);
                Click(c, "simpleButtonCalcStartEndBalance_Click");
                Field<DevExpress.XtraEditors.ButtonEdit>(c, "buttonEditOutputFile").EditValue = file;
                Click(form, "simpleButtonExport_Click");
                PumpUntil(() => completed != null);
            }
            Assert.NotNull(completed);
            Assert.Null(completed.Exception);
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        /// <summary>
        /// CSV, TXT and HTML, which an unregistered copy may write: each template listed by the dialog writes the two
        /// operations oldest first, in its own form, the title ("Tytułem") and the description under their own headers.
        /// </summary>
        [Fact]
        public void Operacje_CsvTxtHtml_ZapisaneZOknaEksportu()
        {
            var account = Rachunek();

            // lines end in the writer's new line (CRLF on Windows)
            var csv = EksportujOperacje(account, "CSV").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, csv.Length);
            Assert.Equal("Data księgowania;Data operacji;Kwota;Saldo;Waluta;Kontrahent;Rachunek kontrahenta;Tytuł;Opis;Typ operacji", csv[0]);
            Assert.Equal("2024-03-05;2024-03-04;-150,00;850,00;PLN;\"JAN KOWALSKI\";\"\";\"Faktura FV-1\";\"Faktura FV/1/2024\";\"\"", csv[1]);
            Assert.StartsWith("2024-03-06;2024-03-06;2500,50;3350,50;PLN;\"FIRMA \"\"ALFA\"\" & SYN\";", csv[2]);

            var txt = EksportujOperacje(account, "TXT");
            Assert.Contains("Rachunek: 61109010140000071219812874 (Eksport szablonów)", txt);
            Assert.Contains("Saldo początkowe: 1000,00 PLN", txt);
            Assert.Contains("Saldo końcowe: 3350,50 PLN", txt);
            Assert.Contains("\tKontrahent\tRachunek kontrahenta\tTytuł\tOpis", txt);
            Assert.Contains("2024-03-05\t2024-03-04\t-150,00\t850,00\tJAN KOWALSKI\t\tFaktura FV-1\tFaktura FV/1/2024", txt);

            var html = XDocument.Parse(EksportujOperacje(account, "HTML"));
            Assert.Equal(new[] { "Lp.", "Data księgowania", "Data operacji", "Kontrahent", "Tytuł", "Opis", "Kwota", "Saldo" }, html.Descendants("tr").First().Elements("th").Select(th => th.Value));
            var wiersze = html.Descendants("tr").Select(tr => tr.Elements("td").Select(td => td.Value.Trim('\u00a0', ' ')).ToList()).Where(r => r.Count == 8).ToList();
            Assert.Equal(new[] { "1", "2024-03-05", "2024-03-04", "JAN KOWALSKI", "Faktura FV-1", "Faktura FV/1/2024", "-150,00", "850,00" }, wiersze[0]);
            Assert.Equal("FIRMA \"ALFA\" & SYN", wiersze[1][3]);
        }

        /// <summary>
        /// MT940 and JPK_WB are refused in an unregistered copy by the exporter the dialog uses, which recognises
        /// each format in the template's output; the XML that exporter built, run through the same templates, is a
        /// statement with its balances and a JPK_WB with its rows and control sums.
        /// </summary>
        [Fact]
        public void Operacje_Mt940IJpkWb_OdmowioneBezLicencji_SzablonyPiszaFormat()
        {
            _program.UstawFirme("Firma WB", "1471");
            var account = Rachunek();
            Assert.False(ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion);

            var wyniki = new Dictionary<string, string>();
            foreach (var format in new[] { "MT940", "JPK_WB (1)" })
            {
                // the exporter as the dialog starts it: rows oldest first, the balances its button calculates
                var exporter = new TransactionExporter();
                TransactionExporter.ExportCompletedEA completed = null;
                exporter.ExportCompleted += (s, e) => completed = e;
                var rows = Operacje(account);
                rows.Reverse();
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                exporter.StartExport(account, account.AccountNumber, rows, "20240306", new DateTime(2024, 3, 5), new DateTime(2024, 3, 6), 1000m, 3350.50m,
                    AppConfiguration.Instance.PodmiotJPK, file, Xslt("WB", format + ".xslt"), Encoding.UTF8, false, ",");
                PumpUntil(() => completed != null);

                Assert.Contains("Brak stosownej licencji", completed.Exception.Message);
                Assert.False(File.Exists(file));
                wyniki[format] = XMLExporter.TransformXML(Field<XmlDocument>(exporter, "_xmlDoc"), Xslt("WB", format + ".xslt"), true, Encoding.UTF8);
            }

            var mt940 = wyniki["MT940"].Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { ":20:20240306", ":25:61109010140000071219812874", ":28C:66", ":60F:C240305PLN1000,00",
                ":61:2403040305D150,00NTRFNONREF", ":86:JAN KOWALSKI Faktura FV/1/2024",
                ":61:2403060306C2500,50NTRFNONREF", ":86:FIRMA \"ALFA\" & SYN WYNAGRODZENIE 02/2024", ":62F:C240306PLN3350,50", "-" }, mt940);

            XNamespace wb = "http://jpk.mf.gov.pl/wzor/2016/03/09/03092/";
            var jpk = XDocument.Parse(wyniki["JPK_WB (1)"]).Root;
            Assert.Equal(wb + "JPK", jpk.Name);
            Assert.Equal("1471", (string)jpk.Element(wb + "Naglowek").Element(wb + "KodUrzedu"));
            Assert.Equal("2024-03-05", (string)jpk.Element(wb + "Naglowek").Element(wb + "DataOd"));
            Assert.Equal("5260250274", (string)jpk.Element(wb + "Podmiot1").Element(wb + "IdentyfikatorPodmiotu").Element(wb + "NIP"));
            Assert.Equal(new[] { "-150.00", "2500.50" }, jpk.Elements(wb + "WyciagWiersz").Select(w => (string)w.Element(wb + "KwotaOperacji")));
            var ctrl = jpk.Element(wb + "WyciagCtrl");
            Assert.Equal(new[] { "2", "150.00", "2500.50" }, ctrl.Elements().Select(e => e.Value));
        }

        #endregion

        #region Dokumenty (Xslt/FA)

        private void AddFaktura(DateTime data, string nabywca, string nip, params (decimal netto, string stawka)[] pozycje)
        {
            var faktura = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = data, DataOperacjiGospodarczej = data,
                KontrahentNazwa = nabywca, KontrahentNip = nip, NumerWewnetrznyPrefix = "FA/", NumerWewnetrznyNumer = "@AUTO@", NumerWewnetrznySuffix = "/RRRR" };
            foreach (var p in pozycje)
            {
                var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Usługa " + p.stawka, Ilosc = 2, CenaNetto = p.netto / 2, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"),
                    StawkaVatId = _program.SlownikId("STAWKI_VAT", p.stawka), StawkaVat = decimal.Parse(p.stawka) };
                pozycja.CalcVatOdCenyNetto();
                faktura.Pozycje.Add(pozycja);
            }
            faktura.WartoscNetto = faktura.Pozycje.Sum(p => p.WartoscNetto);
            faktura.WartoscBrutto = faktura.Pozycje.Sum(p => p.WartoscBrutto);
            _program.Repo.Dokumenty.AddDokument(faktura);
        }

        /// <summary>
        /// The document list's "Eksport" past its licence check: the list's documents of the period (as its button
        /// reads them) with this test's buyers, the dialog loaded with them and the firm's JPK subject, the format,
        /// validation ticked, the export button. Returns the dialog's status and validation text.
        /// </summary>
        private (string status, string bledy) EksportujDokumenty(DateTime od, DateTime @do, string tag, string file)
        {
            List<DokumentList> dokumenty;
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                PumpUntil(() => false, 1);
                var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                Field<DevExpress.XtraEditors.CheckEdit>(lista, "checkEditByDataDokumentu").Checked = true;
                Field<DevExpress.XtraEditors.DateEdit>(lista, "dateEditFilterDateSince").EditValue = od;
                Field<DevExpress.XtraEditors.DateEdit>(lista, "dateEditFilterDateTo").EditValue = @do;
                dokumenty = ((List<DokumentList>)Call(lista, "GetDataFromDatabase", true))
                    .Where(d => d.KontrahentNazwa.EndsWith(tag)).ToList();
            }

            using (var dialog = new XtraFormDokumentListExport())
            {
                var export = dialog.XtraUserControlDokumentyExport;
                export.LoadData(new ORM.Models.JPK.FA { Details = dokumenty }, AppConfiguration.Instance.PodmiotJPK);
                dialog.Show();
                PumpUntil(() => false, 1);
                Field<DevExpress.XtraEditors.ComboBoxEdit>(export, "comboBoxEditFormat").EditValue = "JPK_FA (4)";
                Field<DevExpress.XtraEditors.CheckEdit>(export, "checkEditWalidacjaXML").Checked = true;
                Field<DevExpress.XtraEditors.ButtonEdit>(export, "buttonEditOutputFile").EditValue = file;
                Click(export, "simpleButtonExport_Click");
                return (Field<DevExpress.XtraLayout.SimpleLabelItem>(export, "simpleLabelItemStatus").Text,
                    Field<DevExpress.XtraEditors.MemoEdit>(export, "memoEditWalidacjaXMLBledy").Text);
            }
        }

        /// <summary>
        /// JPK_FA (4): two invoices of the period give the firm's header, both invoices with their sums per rate,
        /// their rows and the control sums, and the file passes the schema the dialog validated it with.
        /// </summary>
        [Fact]
        public void Dokumenty_JPK_FA_ZapisanyIZgodnyZeSchematem()
        {
            string tag = DateTime.Now.Ticks.ToString();
            _program.UstawFirme("Firma FA " + tag, "1471");
            AddFaktura(new DateTime(2032, 4, 10), "Nabywca A " + tag, "7740001454", (100m, "23"), (50m, "8"));
            AddFaktura(new DateTime(2032, 4, 20), "Nabywca B " + tag, null, (200m, "23"));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            var (status, bledy) = EksportujDokumenty(new DateTime(2032, 4, 1), new DateTime(2032, 4, 30), tag, file);
            Assert.True(status == "Eksport zakończony.", status + ": " + bledy);

            var doc = XDocument.Load(file);
            File.Delete(file);
            XNamespace t = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/";
            Assert.Empty(Validate(doc, Schema(t.NamespaceName, "JPK_FA (4).xsd")));
            var jpk = doc.Root;
            Assert.Equal("1471", (string)jpk.Element(t + "Naglowek").Element(t + "KodUrzedu"));
            Assert.Equal("2032-04-10", (string)jpk.Element(t + "Naglowek").Element(t + "DataOd"));
            Assert.Equal("Firma FA " + tag, (string)jpk.Element(t + "Podmiot1").Element(t + "IdentyfikatorPodmiotu").Element(t + "PelnaNazwa"));
            var a = jpk.Elements(t + "Faktura").Single(f => (string)f.Element(t + "P_3A") == "Nabywca A " + tag);
            Assert.Equal(new[] { "100.00", "23.00", "50.00", "4.00", "177.00" },
                new[] { "P_13_1", "P_14_1", "P_13_2", "P_14_2", "P_15" }.Select(p => (string)a.Element(t + p)));
            Assert.Equal("7740001454", (string)a.Element(t + "P_5B"));
            Assert.Equal(new[] { "2", "423.00" }, jpk.Element(t + "FakturaCtrl").Elements().Select(e => e.Value));
            Assert.Equal(new[] { "3", "350.00" }, jpk.Element(t + "FakturaWierszCtrl").Elements().Select(e => e.Value));
        }

        /// <summary>
        /// An invoice without a buyer's name is refused by the JPK_FA schema: the dialog writes no file, says that
        /// the export was cancelled and lists the validation error.
        /// </summary>
        [Fact]
        public void Dokumenty_JPK_FA_FakturaBezNabywcyOdrzuconaPrzezSchemat()
        {
            string tag = DateTime.Now.Ticks.ToString();
            _program.UstawFirme("Firma FA " + tag, "1471");
            AddFaktura(new DateTime(2032, 7, 3), "Nabywca " + tag, null, (100m, "23"));
            AddFaktura(new DateTime(2032, 7, 4), "", null, (100m, "23"));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            // every invoice of July 2032: the nameless one carries no tag to pick it by
            var (status, bledy) = EksportujDokumenty(new DateTime(2032, 7, 1), new DateTime(2032, 7, 31), "", file);

            Assert.Equal("Eksport anulowany - wystąpiły błędy walidacji.", status);
            Assert.Contains("P_3A", bledy);
            Assert.False(File.Exists(file));
        }

        #endregion

        #region KSeF (Xslt/KSeF)

        /// <summary>
        /// A sales invoice saved as the document form saves it (with the firm's data of its date) and read back as the
        /// list's "send to KSeF" reads it.
        /// </summary>
        private DokumentDetails FakturaKSeF(string nabywcaNip)
        {
            var data = new DateTime(2040, 1, 1).AddDays(new Random().Next(0, 5000));
            var firma = new ORM.Models.Ogolne.DaneFirmy { NazwaFirmy = "Sprzedawca KSeF", NIP = "5260250274", RachunekBankowy = "61109010140000071219812874",
                FirmaAdres = new ORM.Models.Adresy.Adres { Miejscowosc = "Kraków", Ulica = "Długa", NumerDomu = "5", KodPocztowy = "31-001" } };
            _program.Repo.SystemRep.SetDaneFirmy(firma, data, data);

            var d = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = data, DataOperacjiGospodarczej = data,
                KontrahentNazwa = "Nabywca KSeF", KontrahentNip = nabywcaNip, NumerWewnetrznyPrefix = "KS/", NumerWewnetrznyNumer = "@AUTO@", NumerWewnetrznySuffix = "/RRRR", DaneFirmyId = firma.Id, TerminPlatnosci = data.AddDays(14) };
            d.KontrahentAdres.Miejscowosc = "Gdańsk";
            d.KontrahentAdres.Ulica = "Morska";
            d.KontrahentAdres.NumerDomu = "7";
            d.KontrahentAdres.KodPocztowy = "80-001";
            foreach (var (netto, stawka) in new[] { (300m, "23"), (100m, "ZW") })
            {
                var p = new DokumentPozycja { Id = -1, Nazwa = "Pozycja " + stawka, Ilosc = 1, CenaNetto = netto, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"),
                    StawkaVatId = _program.SlownikId("STAWKI_VAT", stawka), StawkaVat = stawka == "ZW" ? (decimal?)null : decimal.Parse(stawka) };
                p.CalcVatOdCenyNetto();
                d.Pozycje.Add(p);
            }
            d.WartoscNetto = d.Pozycje.Sum(p => p.WartoscNetto);
            d.WartoscBrutto = d.Pozycje.Sum(p => p.WartoscBrutto);
            _program.Repo.Dokumenty.AddDokument(d);
            return _program.Repo.Dokumenty.GetDokumentById(d.Id);
        }

        /// <summary>
        /// The e-invoice image as the document's save and the list's send build it, in both schema versions: it
        /// passes the schema the code validates it with and holds the seller, buyer, sums and rows; the invoice's
        /// view (styl.xsl, as the preview window transforms it) shows it.
        /// </summary>
        [Fact]
        public void KSeF_ObrazEFakturyFA2IFA3IPodglad()
        {
            var faktura = FakturaKSeF("7740001454");
            string schemat = KSeFService.Instance.FASchema;
            try
            {
                foreach (var (wersja, ns) in new[] { ("FA (2)", "http://crd.gov.pl/wzor/2023/06/29/12648/"), ("FA (3)", "http://crd.gov.pl/wzor/2025/06/25/13775/") })
                {
                    KSeFService.Instance.FASchema = wersja;
                    string obraz = XtraUserControlDokumentDetails.CreateObrazXMLKSeFFA(faktura);

                    var doc = XDocument.Parse(obraz);
                    Assert.Empty(Validate(doc, Schema(ns, wersja + ".xsd")));
                    XNamespace t = ns;
                    var fa = doc.Root.Element(t + "Fa");
                    Assert.Equal(wersja, (string)doc.Root.Element(t + "Naglowek").Element(t + "KodFormularza").Attribute("kodSystemowy"));
                    Assert.Equal("5260250274", (string)doc.Root.Element(t + "Podmiot1").Element(t + "DaneIdentyfikacyjne").Element(t + "NIP"));
                    Assert.Equal("Morska 7", (string)doc.Root.Element(t + "Podmiot2").Element(t + "Adres").Element(t + "AdresL1"));
                    Assert.Equal(faktura.NumerWewnetrzny, (string)fa.Element(t + "P_2"));
                    Assert.Equal(new[] { "300.00", "69.00", "100.00", "469.00" }, new[] { "P_13_1", "P_14_1", "P_13_7", "P_15" }.Select(p => (string)fa.Element(t + p)));
                    Assert.Equal(new[] { "23", "zw" }, fa.Elements(t + "FaWiersz").Select(w => (string)w.Element(t + "P_12")));
                    Assert.Equal(wersja == "FA (3)", doc.Root.Element(t + "Podmiot2").Element(t + "JST") != null);

                    var xml = new XmlDocument();
                    xml.LoadXml(obraz);
                    var html = XMLExporter.TransformXML(xml, Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "KSeF", "styl.xsl"), true, Encoding.UTF8);
                    Assert.Contains(faktura.NumerWewnetrzny, html);
                    Assert.Contains("Nabywca KSeF", html);
                    Assert.Contains("469.00", html);
                }
            }
            finally
            {
                KSeFService.Instance.FASchema = schemat;
            }
        }

        /// <summary>
        /// A buyer's NIP that is not a NIP is refused by the schema: the image is not made and the error names the
        /// document and the validation failure.
        /// </summary>
        [Fact]
        public void KSeF_BlednyNIPNabywcyOdrzuconyPrzezSchemat()
        {
            var faktura = FakturaKSeF("123");

            var ex = Assert.Throws<Exception>(() => XtraUserControlDokumentDetails.CreateObrazXMLKSeFFA(faktura));
            Assert.StartsWith("Generowanie obrazu e-Faktury dla dokumentu '" + faktura.NumerWewnetrzny + "' zakończone błędem.", ex.Message);
            Assert.Contains("NIP", ex.Message);
        }

        /// <summary>
        /// The firm's settings ("Edytuj ustawienia firmy") closed with OK on their first tab keep the KSeF schema
        /// version of the tab that was never opened, so the e-invoice image still finds its stylesheet.
        /// </summary>
        [Fact]
        public void KSeF_UstawieniaFirmyZapisaneBezZakladkiKSeFZachowujaSchemat()
        {
            try
            {
                using (var form = new XtraFormSystemSettings(true))
                {
                    form.RegisterSettingsObject("Moja firma - podmiot JPK", ConfigurationManager.Instance.MojaFirmaSettings);
                    form.RegisterSettingsObject("KSeF - Krajowy System e-Faktur", ConfigurationManager.Instance.KSeFSettings);
                    form.Show();
                    PumpUntil(() => false, 1);
                    Click(form, "simpleButtonOK_Click");
                }

                ConfigurationManager.Instance.LoadConfiguration();
                Assert.Equal("FA (3)", ConfigurationManager.Instance.KSeFSettings.FASchema);
                Assert.Equal("FA (3)", KSeFService.Instance.FASchema);
            }
            finally
            {
                ConfigurationManager.Instance.SaveSettings(Configuration.Settings.KSeFSettings.SettingsName, new Configuration.Settings.KSeFSettings());
                ConfigurationManager.Instance.LoadConfiguration();
            }
        }

        #endregion
    }
}
