/*
 * Checks how saved documents reach the tax book, the revenue register and the VAT registers.
 * SavedDokument writes an invoice with lines whose VAT is computed, then reads it back. Zaksieguj
 * feeds it to a register's details form and presses OK. ListRows opens that register's list and
 * returns the rows it holds, optionally after changing the filter and searching again. Some tests
 * change the shared company profile in ConfigurationManager, such as the VAT-payer flag or the
 * lump-sum rate, and restore the old values afterwards. Every other test sees the same singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.EwidencjaPrzychodow;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using dorvaRel.ORM.Models.RejestrVAT;
using dorvaRel.UI.ERP.EwidencjaPrzychodow;
using dorvaRel.UI.ERP.KsiegaPodatkowa;
using dorvaRel.UI.ERP.RejestrVAT;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using DokumentPozycja = dorvaRel.ORM.Models.Dokumenty.DokumentPozycja;

namespace dorvaRel.Tests.ErpRegisters
{
    /// <summary>
    /// The tax book (KPiR), the revenue register and the VAT registers as the main window joins them: a saved document
    /// is booked through the register's details form (XtraFormMain.ImportToKPIR / ImportToEWP / ImportToRejestrVAT:
    /// the document read back by id, the form's ImportFromDokument, its OK button), then the register's list form
    /// (the ribbon's "Księga przychodów i rozchodów", "Ewidencja przychodów", "Rejestr VAT sprzedaży / zakupu")
    /// loads its rows for its default period, the current month.
    /// </summary>
    public class ErpRegistersTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public ErpRegistersTests(ExportFile.ExportFileProgram program) : base(program) { }

        /// <summary>
        /// A document saved as the document form saves it, read back as the main window's import reads it.
        /// </summary>
        private DokumentDetails SavedDokument(string typ, params (decimal netto, string stawka)[] pozycje)
        {
            // Ten hex digits of a new GUID make the external number unique. The number is also
            // built into the contractor name, so documents left by earlier runs do not collide.
            string numer = typ + "/" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var d = new DokumentDetails { TypDokumentuId = _program.SlownikId("TYPY_DOKUMENTOW", typ), TypDokumentuKod = typ, DataWystawieniaDokumentu = DateTime.Today,
                DataOperacjiGospodarczej = DateTime.Today, KontrahentNazwa = "Kontrahent " + numer, NumerZewnetrzny = numer };
            foreach (var p in pozycje)
            {
                // Each tuple becomes one line of quantity 1. The rate text, for example "23",
                // serves both as the dictionary code and, parsed, as the numeric rate 23.
                var pozycja = new DokumentPozycja { Id = -1, Nazwa = "Pozycja " + p.stawka, Ilosc = 1, CenaNetto = p.netto, JednostkaMiaryId = _program.SlownikId("JEDNOSTKI_MIARY", "szt"),
                    StawkaVatId = _program.SlownikId("STAWKI_VAT", p.stawka), StawkaVat = decimal.Parse(p.stawka) };
                // VAT is worked out from the net price before the save, so the stored line carries
                // its tax. A 200 net line at 23 holds 46 of VAT.
                pozycja.CalcVatOdCenyNetto();
                d.Pozycje.Add(pozycja);
            }
            _program.Repo.Dokumenty.AddDokument(d);
            // Read back by id, so the import sees what the database holds, including the internal
            // number assigned on save that one test compares against.
            return _program.Repo.Dokumenty.GetDokumentById(d.Id);
        }

        /// <summary>
        /// The details form as ShowImportFromDokument fills it, shown, and its OK button pressed.
        /// </summary>
        private static void Zaksieguj(Form form, Action import, Action edit = null)
        {
            import();
            form.Show();
            Pump();
            // The optional edit runs after the form is shown and pumped, so its bound editors
            // exist when the test changes them.
            edit?.Invoke();
            Click(form, "simpleButtonOK_Click");
            // A form that refuses the entry does not end with DialogResult.OK, so a rejected
            // booking fails the test here.
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        /// <summary>
        /// The rows the list form loads when it opens (its default period: the current month).
        /// </summary>
        private static List<T> ListRows<T>(Form form, string listControl, Action<Control> beforeSearch = null)
        {
            form.Show();
            Pump();
            // Find with true searches nested controls. Indexing [0] throws if the named list
            // control is not there.
            var list = form.Controls.Find(listControl, true)[0];
            if (beforeSearch != null)
            {
                beforeSearch(list);
                // Search runs again only when the filter was changed. Otherwise the rows are those
                // loaded when the form opened.
                Click(list, "simpleButtonSearch_Click");
            }
            return Field<List<T>>(list, "_data");
        }

        [Fact]
        public void KPiR_FakturaZakupuWpisanaDoKsiegiZKwotaNetto()
        {
            // ProfilFirmySettings is the shared singleton. PodatnikVat is forced to true for the
            // import and its old value is put back once the details form is closed, before the
            // list is read.
            var profil = ConfigurationManager.Instance.ProfilFirmySettings;
            bool? podatnikVat = profil.PodatnikVat;
            profil.PodatnikVat = true;
            var faktura = SavedDokument("FVZ", (200m, "23"));

            int id;
            using (var form = new XtraFormKPIRDetails())
            {
                // a VAT payer books the net amount, in the purchase column by default
                Zaksieguj(form, () => form.XtraUserControlKPIRDetails.ImportFromDokument(faktura));
                id = form.XtraUserControlKPIRDetails.Item.Id;
            }
            profil.PodatnikVat = podatnikVat;

            using (var form = new XtraFormKPIRList())
            {
                // Other entries of the current month can be in the list, so the row is picked by
                // the id the form saved.
                var zapis = ListRows<ZapisKsiegowyKPiRList>(form, "xtraUserControlKPIRList1").Single(z => z.Id == id);
                Assert.Equal(faktura.NumerZewnetrzny, zapis.NumerDowoduKsiegowego);
                // Only the net 200 is booked, without the 46 of VAT, and it appears both in goods
                // purchases and in the purchase total.
                Assert.Equal(200m, zapis.ZakupyTowarow);
                Assert.Equal(200m, zapis.ZakupyRazem);
                Assert.Equal(0m, zapis.PrzychodRazem);
            }
        }

        [Fact]
        public void KPiR_OkresKsiegiObejmujeOstatniDzienMiesiacaBezPierwszegoNastepnego()
        {
            // The boundary pair is the last day of the previous month and the first day of the
            // current one.
            DateTime pierwszyTegoMiesiaca = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var ids = new List<int>();
            foreach (DateTime data in new[] { pierwszyTegoMiesiaca.AddDays(-1), pierwszyTegoMiesiaca })
            {
                // an entry typed in through "Dodaj wpis do księgi"
                using (var form = new XtraFormKPIRDetails())
                {
                    var details = form.XtraUserControlKPIRDetails;
                    Zaksieguj(form, () =>
                    {
                        details.Item.NumerDowoduKsiegowego = "R/" + Guid.NewGuid().ToString("N").Substring(0, 10);
                        details.Item.KontrahentNazwa = "Odbiorca";
                        details.Item.PrzychodSprzedazTowarowIUslug = 50m;
                    }, () =>
                    {
                        // the date typed into the entry-date field, which hands it to the entry as it is left
                        var dataZapisu = Field<DevExpress.XtraEditors.DateEdit>(details, "dateEditDataZapisu");
                        // Setting EditValue alone does not reach Item. WriteValue pushes it
                        // through the binding the way leaving the field would, before OK saves the
                        // entry.
                        dataZapisu.EditValue = data;
                        dataZapisu.DataBindings["EditValue"].WriteValue();
                    });
                    // The stored date is checked first, so the list assertions below rest on what
                    // was actually saved.
                    Assert.Equal(data, _program.Repo.KsiegaPodatkowa.GetZapisKsiegowyKPIRyId(details.Item.Id).DataZapisu);
                    ids.Add(details.Item.Id);
                }
            }

            // the previous month chosen in the list's period filter, then "Szukaj"
            using (var form = new XtraFormKPIRList())
            {
                var rows = ListRows<ZapisKsiegowyKPiRList>(form, "xtraUserControlKPIRList1", list =>
                {
                    // The filter runs from the first to the last day of the previous month. The
                    // first entry lies on that last day, and the second lies one day past it.
                    Field<DevExpress.XtraEditors.DateEdit>(list, "dateEditFilterDateSince").EditValue = pierwszyTegoMiesiaca.AddMonths(-1);
                    Field<DevExpress.XtraEditors.DateEdit>(list, "dateEditFilterDateTo").EditValue = pierwszyTegoMiesiaca.AddDays(-1);
                });
                Assert.Contains(ids[0], rows.Select(r => r.Id));
                Assert.DoesNotContain(ids[1], rows.Select(r => r.Id));
                // Every returned row must fall before the current month, so the upper bound is
                // inclusive of the last day and stops there.
                Assert.All(rows, r => Assert.True(r.DataZapisu < pierwszyTegoMiesiaca));
            }
        }

        [Fact]
        public void EwidencjaPrzychodow_FakturaSprzedazyWpisanaZPrzychodemWStawceRyczaltu()
        {
            var profil = ConfigurationManager.Instance.ProfilFirmySettings;
            string stawka = profil.StawkaRyczaltuKod;
            bool? podatnikVat = profil.PodatnikVat;
            // A non-VAT taxpayer is set with the rate code "8_50", which the assertions match to
            // the PrzychodStawka8_50 column. Both old values are restored in the finally block.
            profil.PodatnikVat = false;
            profil.StawkaRyczaltuKod = "8_50";
            try
            {
                var faktura = SavedDokument("FVS", (1000m, "23"));

                int id;
                using (var form = new XtraFormEwPrzychodowDetails())
                {
                    Zaksieguj(form, () => form.XtraUserControlEwPrzychodowDetails.ImportFromDokument(faktura));
                    id = form.XtraUserControlEwPrzychodowDetails.Item.Id;
                }

                using (var form = new XtraFormEwPrzychodowList())
                {
                    var zapis = ListRows<ZapisKsiegowyEwPrzychodowList>(form, "xtraUserControlEwPrzychodowList1").Single(z => z.Id == id);
                    // The revenue register takes the document's internal number, whereas the
                    // tax-book test expects the external one.
                    Assert.Equal(faktura.NumerWewnetrzny, zapis.NumerDowoduKsiegowego);
                    // a taxpayer outside VAT books the gross amount, all of it at the firm's lump-sum rate
                    Assert.Equal(1230m, zapis.PrzychodStawka8_50);
                    // 1000 net plus 230 of VAT at 23 gives 1230, all of it in the one rate column
                    // and in the total.
                    Assert.Equal(1230m, zapis.PrzychodOgolem);
                }
            }
            finally
            {
                profil.StawkaRyczaltuKod = stawka;
                profil.PodatnikVat = podatnikVat;
            }
        }

        [Fact]
        public void RejestrVAT_FakturaSprzedazyWRejestrzeSprzedazyZSumamiStawek()
        {
            var faktura = SavedDokument("FVS", (100m, "23"), (50m, "8"));

            int id;
            using (var form = new XtraFormRejestrVATDetails())
            {
                Zaksieguj(form, () => form.XtraUserControlRejestrVATDetails.ImportFromDokument(faktura));
                id = form.XtraUserControlRejestrVATDetails.Item.Id;
            }

            using (var form = new XtraFormRejestrVATList())
            {
                var wpis = ListRows<RejestrVATList>(form, "xtraUserControlRejestrVATList1").Single(z => z.Id == id);
                // A sales invoice lands in the sales register, "S".
                Assert.Equal("S", wpis.TypRejestru);
                // Net 100 + 50 = 150. The tax is 23 at 23% and 4 at 8% (50 × 0.08), so the gross
                // is 150 + 27 = 177.
                Assert.Equal(150m, wpis.SumaNetto);
                Assert.Equal(100m, wpis.NaleznyVat23SumaNetto);
                Assert.Equal(23m, wpis.NaleznyVat23SumaPodatek);
                Assert.Equal(4m, wpis.NaleznyVat8SumaPodatek);
                Assert.Equal(177m, wpis.SumaBrutto);
            }
        }

        [Fact]
        public void RejestrVAT_InnyKontrahentWybranyPrzyImporcieZapisanyZJegoDanymi()
        {
            var faktura = SavedDokument("FVS", (100m, "23"));
            // "52" followed by the unique suffix padded to eight digits gives a ten-character NIP
            // when the suffix has no more than eight characters.
            string nip = "52" + Unique().PadLeft(8, '0');
            var inny = new ORM.Models.Kontrahenci.KontrahentDetails { Kod = "R" + Unique(), Nazwa = "Odbiorca " + nip, Nip = nip, TypKontrahentaId = _program.SlownikId("TYPY_KONTRAHENTOW", "PG") };
            _program.Repo.Kontrahenci.AddKontrahent(inny);

            int id;
            using (var form = new XtraFormRejestrVATDetails())
            {
                // "Kontrahent" changed to another contractor after the import, before OK
                Zaksieguj(form, () => form.XtraUserControlRejestrVATDetails.ImportFromDokument(faktura),
                    () => Field<UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser>(form.XtraUserControlRejestrVATDetails, "xtraUserControlKontrahentChooser1").ShowKontahentById(inny.Id, true));
                id = form.XtraUserControlRejestrVATDetails.Item.Id;
            }

            // Read straight from the repository by id, since only the stored contractor fields are
            // checked.
            var wpis = _program.Repo.RejestrVAT.GetRejestrVATById(id);
            Assert.Equal(inny.Nazwa, wpis.KontrahentNazwa);
            Assert.Equal(nip, wpis.KontrahentNIP);
        }

        [Fact]
        public void RejestrVAT_FakturaZakupuTylkoWRejestrzeZakupuJakoPodatekNaliczony()
        {
            var faktura = SavedDokument("FVZ", (300m, "23"));

            int id;
            using (var form = new XtraFormRejestrVATDetails())
            {
                Zaksieguj(form, () => form.XtraUserControlRejestrVATDetails.ImportFromDokument(faktura));
                id = form.XtraUserControlRejestrVATDetails.Item.Id;
            }

            using (var form = new XtraFormRejestrVATList())
            {
                // With no filter change the list shows the sales register, so the purchase entry
                // must be missing from it.
                var sprzedaz = ListRows<RejestrVATList>(form, "xtraUserControlRejestrVATList1");
                Assert.DoesNotContain(id, sprzedaz.Select(r => r.Id));

                // "Rejestr zakupu" chosen in the list's register filter, then "Szukaj"
                var zakup = ListRows<RejestrVATList>(form, "xtraUserControlRejestrVATList1",
                    list => Field<DevExpress.XtraEditors.RadioGroup>(list, "radioGroupFilterTypRejestru").EditValue = "Z");
                var wpis = zakup.Single(r => r.Id == id);
                Assert.Equal(faktura.NumerZewnetrzny, wpis.NumerDokumentu);
                // 300 × 0.23 = 69, booked as input VAT, with nothing on the output side.
                Assert.Equal(69m, wpis.NaliczonyVat23SumaPodatek);
                Assert.Equal(0m, wpis.NaleznyVat23SumaPodatek);
            }
        }
    }
}
