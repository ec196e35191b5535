using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI.ERP.Dokumenty;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.ErpServices
{
    /// <summary>
    /// 083 (dorvaRel.UI.ERP.JPK): the documents' JPK export as the document list's "Eksport" button opens it, with the
    /// firm's JPK subject in 083's XtraUserControlPodmiot. The program started as ExportFileProgram starts it.
    /// </summary>
    public class ErpServicesTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpServicesTests(ExportFile.ExportFileProgram program) : base(program) { }

        private void AddFaktura(DateTime data, string nabywca)
        {
            var faktura = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", "FVS"), TypDokumentuKod = "FVS", DataWystawieniaDokumentu = data, DataOperacjiGospodarczej = data, KontrahentNazwa = nabywca };
            var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Usługa", Ilosc = 1, CenaNetto = 100m, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"), StawkaVatId = _program.SlownikId("STAWKI_VAT", "23"), StawkaVat = 23m };
            pozycja.CalcVatOdCenyNetto();
            faktura.Pozycje.Add(pozycja);
            _program.Repo.Dokumenty.AddDokument(faktura);
        }

        /// <summary>
        /// The document list's export button past its licence check (an unregistered copy stops there): the dialog
        /// loaded with the documents and the firm's JPK subject, the format and file picked, the export button.
        /// Returns the subject panel (083's XtraUserControlPodmiot).
        /// </summary>
        private static Control Eksportuj(List<DokumentList> dokumenty, string format, string file)
        {
            using (var dialog = new XtraFormDokumentListExport())
            {
                var export = dialog.XtraUserControlDokumentyExport;
                export.LoadData(new ORM.Models.JPK.FA { Details = dokumenty }, AppConfiguration.Instance.PodmiotJPK);
                dialog.Show();
                Pump(500);
                Field<DevExpress.XtraEditors.ComboBoxEdit>(export, "comboBoxEditFormat").EditValue = format;
                Field<DevExpress.XtraEditors.ButtonEdit>(export, "buttonEditOutputFile").EditValue = file;
                Call(export, "simpleButtonExport_Click", export, EventArgs.Empty);
                return Field<Control>(export, "xtraUserControlPodmiot1");
            }
        }

        /// <summary>
        /// The file exported for a period holds the firm's subject (from the subject panel) and that period's documents only.
        /// The built-in "XML" format (JPK_FA (4) through its stylesheet: tests/ExportTemplatesDocuments).
        /// </summary>
        [Fact]
        public void EksportJPK_PlikZawieraFirmeIDokumentyOkresu()
        {
            string tag = DateTime.Now.Ticks.ToString();
            _program.UstawFirme("Firma " + tag, "1471");

            AddFaktura(new DateTime(2031, 5, 10), "Maj A " + tag);
            AddFaktura(new DateTime(2031, 5, 28), "Maj B " + tag);
            AddFaktura(new DateTime(2031, 6, 2), "Czerwiec " + tag);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            // the document list as the ribbon opens it, filtered to May 2031 by document date
            using (var form = new XtraFormDokumentList())
            {
                form.Show();
                Pump(500);
                var lista = Find<XtraUserControlDokumentList>(form, "xtraUserControlDokumentList1");
                Field<DevExpress.XtraEditors.CheckEdit>(lista, "checkEditByDataDokumentu").Checked = true;
                Field<DevExpress.XtraEditors.DateEdit>(lista, "dateEditFilterDateSince").EditValue = new DateTime(2031, 5, 1);
                Field<DevExpress.XtraEditors.DateEdit>(lista, "dateEditFilterDateTo").EditValue = new DateTime(2031, 5, 31);

                Eksportuj((List<DokumentList>)Call(lista, "GetDataFromDatabase", true), "XML", file);
            }

            var xml = XDocument.Load(file).Root;
            File.Delete(file);
            Assert.Equal("Dokumenty", xml.Name.LocalName);
            var podmiot = xml.Element("Podmiot");
            Assert.Equal("Firma " + tag, (string)podmiot.Element("Nazwa"));
            Assert.Equal("5260250274", (string)podmiot.Element("NIP"));
            Assert.Equal("1471", (string)podmiot.Element("UrzadSkarbowyKod"));
            Assert.Equal(new DateTime(2031, 5, 10), DateTime.Parse((string)xml.Element("Naglowek").Element("DataOd")));
            var nabywcy = xml.Element("Lista").Elements("Dokument").Select(d => (string)d.Element("KontrahentNazwa")).Where(n => n.EndsWith(tag));
            Assert.Equal(new[] { "Maj A " + tag, "Maj B " + tag }, nabywcy.OrderBy(n => n));
        }

        /// <summary>
        /// A JPK_FA file needs the firm's tax office: without it the subject panel refuses the export and no file is written.
        /// </summary>
        [Fact]
        public void EksportJPK_FA_BezKoduUrzeduSkarbowegoNieZapisujePliku()
        {
            _program.UstawFirme("Firma bez urzędu", null);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            var podmiot = Eksportuj(new List<DokumentList>(), "JPK_FA (4)", file);

            Assert.False(File.Exists(file));
            var bledy = Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(podmiot, "dxErrorProvider1");
            Assert.Equal("Podaj kod urzędu skarbowego", bledy.GetError(Field<Control>(podmiot, "textEditKodUS")));
        }
    }
}
