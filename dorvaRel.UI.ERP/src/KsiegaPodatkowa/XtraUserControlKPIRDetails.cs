/*
 * A DevExpress user control for editing one ZapisKsiegowyKPiRDetails entry held in Item. Item is
 * bound to the editors through a BindingSource, while the contractor, address and document
 * choosers are filled and read separately. LoadData or ImportFromDokument replace Item, and the
 * Load handler binds whichever Item is current at that moment. Load then fills the lookup
 * dictionaries and wires the chooser events. Picking a contractor, a document or an operation type
 * copies suggested values into both the editor and Item. SaveData runs the duplicate checks in
 * ValidateData and then adds or updates the entry through the repository.
 */
using DevExpress.XtraEditors;
using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Adresy;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.Kontrahenci;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    /// <summary>
    /// Pozycja księgi przychodów i rozchodów
    /// </summary>
    public partial class XtraUserControlKPIRDetails : MyXtraUserControl
    {
        /// <summary>
        /// Set by SetReadOnly. SaveData returns true without writing while it is set, and
        /// InitControls reads it at Load to decide whether to show the contractor add button.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Set only by ImportFromDokument, and nothing in this class resets it. While it is true,
        /// picking a contractor still narrows the document search, but it no longer overwrites
        /// name, NIP and address with database values.
        /// </summary>
        private bool _isImported = false;

        /// <summary>
        /// Starts with a fresh entry dated today, so the control can load even if LoadData is never
        /// called.
        /// </summary>
        public XtraUserControlKPIRDetails()
        {
            InitializeComponent();

            Item = new ZapisKsiegowyKPiRDetails();
            Item.DataZapisu = Item.DataZdarzenia = DateTime.Today;
        }

        #region Dane slowników

        /// <summary>
        /// Filled by FillSlowniki during Load. The NIP EU list and the operation-type list get an
        /// extra null entry; the default-description list feeds both the description combo and the
        /// description suggestions.
        /// </summary>
        private List<Slownik> _slownikNIPEU;
        private List<Slownik> _listSlownikTypOperacjiGospodarczej;
        private List<Slownik> _listSlownikOpisDomyslnyKPIR;
        #endregion

        /// <summary>
        /// The entry being edited. LoadData replaces it, and the host reads it back after editing
        /// or saving.
        /// </summary>
        public ZapisKsiegowyKPiRDetails Item { get; private set; }

        #region Funkcje zdarzeniowe

        /// <summary>
        /// Nothing runs in design mode, so the designer makes no repository calls. Dictionaries are
        /// filled before binding so the lookups already have data sources when the bound ids
        /// arrive.
        /// </summary>
        private void XtraUserControlKPIRDetails_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();

                if (Item.IsNew)
                {
                    // A new entry's address is marked new before the address control shows it.
                    Item.KontahentAdres.SetNew();
                }

                bindingSourceZapisKsiegowyKPiRDetails.DataSource = Item;

                xtraUserControlAdresKontrahenta.LoadData(Item.KontahentAdres);

                InitControls();
            }
        }

        /// <summary>
        /// The layout-wide read-only flag does not reach the three composite choosers, so each one
        /// is told separately.
        /// </summary>
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;

            layoutControlMain.OptionsView.IsReadOnly = (readOnly) ? DevExpress.Utils.DefaultBoolean.True
                                        : DevExpress.Utils.DefaultBoolean.False;

            xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);

            xtraUserControlAdresKontrahenta.SetReadOnly(readOnly);

            xtraUserControlDokumentChooser1.SetReadOnly(readOnly);
        }

        /// <summary>
        /// The dictionary-based suggestion runs first. The document-based one fills Opis only if it
        /// is still empty, so the dictionary text wins when both are available.
        /// </summary>
        private void lookUpEditRodzajOperacjiGospodarczej_EditValueChanged(object sender, EventArgs e)
        {
            SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej();

            if (ConfigurationManager.Instance.KsiegowoscSettings.PodpowiadajOpisKsiegowy)
            {
                SetUpDomyslnyOpisKsiegowyByDokumentPowiazany();
            }
        }

        /// <summary>
        /// Podpowiedź opisu zdarzenia gospodarczego na bazie wybranego zdarzenia gospodarczego w grupie słowników
        /// </summary>
        private void SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej()
        {
            // Acts only when a type is selected and both Item.Opis and the combo text are empty,
            // so a description the user typed is never replaced.
            if (string.IsNullOrEmpty(Item.Opis) && lookUpEditTypOperacjiGospodarczej.EditValue != null && string.IsNullOrEmpty(comboBoxOpisOperacji.EditValue as string))
            {
                var row = lookUpEditTypOperacjiGospodarczej.GetSelectedDataRow() as Slownik;
                if (row != null)
                {
                    // The selected type's link into OPISY_DOMYSLNE_KPIR gives a code fragment, and
                    // the first default description whose Kod contains it is used. Because this is
                    // a substring match, a fragment A1 would also match a code A12.
                    string powiazanie = row.GetPowiazanieWSlowniku("OPISY_DOMYSLNE_KPIR");
                    if (!string.IsNullOrEmpty(powiazanie))
                    {
                        var opisDomyslny = _listSlownikOpisDomyslnyKPIR.Where(w => (w.Kod.Contains(powiazanie))).FirstOrDefault();
                        if (opisDomyslny != null)
                        {
                            // Writing to both the editor and Item keeps them in step without
                            // waiting for the binding to push the value.
                            comboBoxOpisOperacji.EditValue = Item.Opis = opisDomyslny.Wartosc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Podpowiedź opisu ewidencji księgowej na podstawie wprowadzonych wartości
        /// </summary>
        private void SetUpDomyslnyOpisKsiegowyByDokumentPowiazany()
        {
            // Uses the repository's description suggestion for the linked document. It runs only
            // when Opis is empty and a linked document id exists, and it assigns the result as
            // returned.
            if (string.IsNullOrEmpty(Item.Opis))
            {
                if (Item.DokumentPowiazanyId.HasValue)
                {
                    var s = dorvaRelRepository.Instance.KsiegaPodatkowa.GetAutopodpowiedzOpisKsiegowy(Item.DokumentPowiazanyId.Value);
                    comboBoxOpisOperacji.EditValue = Item.Opis = s;
                }
            }
        }

        /// <summary>
        /// Fills the document number and KSeF number from the chosen document, but only into empty
        /// fields. The number used here is always NumerWewnetrzny.
        /// </summary>
        private void SetUpDaneDokumentuZBazy()
        {
            if (xtraUserControlDokumentChooser1.SelectedItem != null)
            {
                if (string.IsNullOrEmpty(textEditNumerDowoduKsiegowego.EditValue as string))
                {
                    textEditNumerDowoduKsiegowego.EditValue = Item.NumerDowoduKsiegowego = xtraUserControlDokumentChooser1.SelectedItem.NumerWewnetrzny;
                }

                if (string.IsNullOrEmpty(textEditNumerKSeF.EditValue as string))
                {
                    textEditNumerKSeF.EditValue = Item.NumerKSeF = xtraUserControlDokumentChooser1.SelectedItem.NumerKSeF;
                }
            }
        }

        private void SetUpDaneKontrahentaZBazy()
        {
            // A selected contractor restricts the document chooser to that contractor's documents;
            // clearing the selection lifts the restriction.
            var kh = xtraUserControlKontrahentChooser1.SelectedItem;
            if (kh != null)
            {
                xtraUserControlDokumentChooser1.SearchByKontrahentId = kh.Id;

                // jeżeli mamy zaimportowany dokument to nie nadpisujemy wartości
                if (!_isImported)
                {
                    var khDetail = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(kh.Id);
                    if (khDetail != null)
                    {
                        textEditKontrahentNazwa.EditValue = Item.KontrahentNazwa = khDetail.Nazwa;
                        lookUpEditKontrahentNIPEU.EditValue = Item.KontrahentNIPEU = khDetail.NipEU;
                        textEditKontrahentNIP.EditValue = Item.KontrahentNIP = khDetail.Nip;

                        // Only the address with TypAdresuKod "G" is copied; if there is none, the
                        // current address stays. Name, NIP EU and NIP are overwritten whatever
                        // they held before.
                        var ad = khDetail.Adresy.Where(w => w.TypAdresuKod == "G").FirstOrDefault();
                        if (ad != null)
                        {
                            Item.KontahentAdres.CopyFrom(ad);
                            xtraUserControlAdresKontrahenta.RefreshData();
                        }
                    }
                }
            }
            else
            {
                xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            }
        }

        #endregion

        /// <summary>
        /// The chooser handlers are attached only here, after binding. Chooser changes made by a
        /// LoadData call before Load therefore do not trigger the contractor or document copy
        /// steps.
        /// </summary>
        private void InitControls()
        {
            SetConstraints();

            SetDefaults();

            SetActiveTab();

            // The leading empty item lets the user clear the description from the list.
            comboBoxOpisOperacji.Properties.Items.Add("");
            comboBoxOpisOperacji.Properties.Items.AddRange(_listSlownikOpisDomyslnyKPIR.Select(s => s.Wartosc).ToArray());

            if (!_readOnly)
            {
                xtraUserControlKontrahentChooser1.AddButtonShown = true;
            }
            xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            xtraUserControlKontrahentChooser1.SelectedItemChanged += xtraUserControlKontrahentChooser1_KontrahentSelected;

            xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            xtraUserControlDokumentChooser1.SelectedItemChanged += XtraUserControlDokumentChooser1_SelectedItemChanged;
        }

        /// <summary>
        /// Text lengths are capped in the editors. Both dates are limited to the AppConfiguration
        /// minimum and maximum.
        /// </summary>
        private void SetConstraints()
        {
            textEditNumerDowoduKsiegowego.Properties.MaxLength = 4000;
            textEditNumerKSeF.Properties.MaxLength = 36;
            comboBoxOpisOperacji.Properties.MaxLength = 255;
            memoEditUwagi.Properties.MaxLength = 255;
            textEditKontrahentNazwa.Properties.MaxLength = 255;
            textEditKontrahentNIP.Properties.MaxLength = 14;
            textEditKosztyDzialalnosciBROpis.Properties.MaxLength = 255;
            dateEditDataZapisu.Properties.MinValue = dateEditDataZdarzenia.Properties.MinValue = AppConfiguration.MIN_DATETIME;
            dateEditDataZapisu.Properties.MaxValue = dateEditDataZdarzenia.Properties.MaxValue = AppConfiguration.MAX_DATETIME;
        }

        private void SetDefaults()
        {
            if (Item.IsNew)
            {
                Item.Lp = "@AUTO_R@";
                Item.DataZapisu = DateTime.Today;
            }
        }

        /// <summary>
        /// Opens the first amount tab whose value is nonzero, checked in column order 7, 8, 10, 11,
        /// 12, 13, 15, 16. For example, with columns 7, 8 and 10 at zero and ZakupyKosztyUboczne at
        /// 120.00, the Zakupy tab opens. If every amount is zero, the tab set in the designer stays
        /// selected.
        /// </summary>
        private void SetActiveTab()
        {
            if (Item.PrzychodSprzedazTowarowIUslug != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupPrzychody;
            }
            else if (Item.PrzychodPozostale != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupPrzychody;
            }
            else if (Item.ZakupyTowarow != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupZakupy;
            }
            else if (Item.ZakupyKosztyUboczne != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupZakupy;
            }
            else if (Item.WydatkiWynagrodzenia != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupWydatki;
            }
            else if (Item.WydatkiPozostale != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupWydatki;
            }
            else if (Item.Inne != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupInne;
            }
            else if (Item.KosztyDzialalnosciBR != 0)
            {
                tabbedControlTabGroupKwoty.SelectedTabPage = layoutControlTabGroupKoszty;
            }
        }

        /// <summary>
        /// NIP EU shows and stores Kod. The operation type shows Wartosc but stores Id, which
        /// matches the RodzajOperacjiGospodarczejId binding.
        /// </summary>
        private void FillSlowniki()
        {
            _slownikNIPEU = dorvaRelRepository.Instance.Slowniki.GetSlownikNIPEU();
            SlownikHelper.MakeNullable(_slownikNIPEU, "(Nieokreślony)");
            lookUpEditKontrahentNIPEU.Properties.DataSource = _slownikNIPEU;
            lookUpEditKontrahentNIPEU.Properties.DisplayMember = lookUpEditKontrahentNIPEU.Properties.ValueMember = "Kod";

            _listSlownikTypOperacjiGospodarczej = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_OPERACJI_GOSPODARCZYCH").OrderByPozycja(true);
            SlownikHelper.MakeNullable(_listSlownikTypOperacjiGospodarczej, "(Nieokreślony)");

            lookUpEditTypOperacjiGospodarczej.Properties.DataSource = _listSlownikTypOperacjiGospodarczej;
            lookUpEditTypOperacjiGospodarczej.Properties.DisplayMember = "Wartosc";
            lookUpEditTypOperacjiGospodarczej.Properties.ValueMember = "Id";

            _listSlownikOpisDomyslnyKPIR = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OPISY_DOMYSLNE_KPIR").OrderByPozycja(true);
        }

        #region Metody zewnętrzne

        /// <summary>
        /// ladowanie danych pozycji
        /// </summary>
        public void LoadData(ZapisKsiegowyKPiRDetails zk)
        {
            // The choosers and the address control are not tied to the BindingSource, so each one
            // is given the new entry's values here.
            Item = zk;

            xtraUserControlKontrahentChooser1.ShowKontahentById(zk.KontrahentId, false);

            xtraUserControlAdresKontrahenta.LoadData(zk.KontahentAdres);

            xtraUserControlDokumentChooser1.ShowDokumentById(zk.DokumentPowiazanyId);
            xtraUserControlDokumentChooser1.SearchByKontrahentId = zk.KontrahentId;
        }

        /// <summary>
        /// Tworzenie obiektu na bazie zaimportowanego dokumentu.
        /// </summary>
        public void ImportFromDokument(DokumentDetails dd)
        {
            // The flag is set first so the contractor step at the end keeps the contractor data
            // taken from the document.
            _isImported = true;
            decimal kwota = 0.0M, kwotaVat = 0.0M;

            // A null VAT-payer setting counts as false. Revenue columns receive kwota, and every
            // cost column receives kwotaVat.
            dd.GetKwotaZapisuKsiegowego(ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat ?? false, out kwota, out kwotaVat);

            // KsiegujNaPozycji selects the column. When it is null, both sales revenue and goods
            // purchase may be filled if their amount is nonzero. For example, null with kwota 100
            // and kwotaVat 0 gives sales 100 and purchase 0. For types FVZ, FVZK, FZ and FZK the
            // external number is used.
            var item = new ZapisKsiegowyKPiRDetails()
            {
                DataZapisu = DateTime.Today,
                DataZdarzenia = dd.DataOperacjiGospodarczej ?? DateTime.Today,
                KontrahentId = dd.KontrahentId,
                NumerDowoduKsiegowego = dd.TypDokumentuKod == "FVZ" || dd.TypDokumentuKod == "FVZK" || dd.TypDokumentuKod == "FZ" || dd.TypDokumentuKod == "FZK" ? dd.NumerZewnetrzny : dd.NumerWewnetrzny,
                NumerKSeF = dd.NumerKSeF,
                DokumentPowiazanyId = dd.Id,
                PrzychodSprzedazTowarowIUslug = ((!dd.KsiegujNaPozycji.HasValue || dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.PrzychodSprzedazTowarowIUslug) && kwota != 0.0M) ? kwota : 0.0M,
                PrzychodPozostale = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.PrzychodPozostale) ? kwota : 0.0M,
                ZakupyTowarow = ((!dd.KsiegujNaPozycji.HasValue || dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.ZakupTowaruHandlowego) && kwotaVat != 0.0M) ? kwotaVat : 0.0M,
                ZakupyKosztyUboczne = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.KosztyUboczneZakupu) ? kwotaVat : 0.0M,
                WydatkiWynagrodzenia = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.WydatkiWynagrodzenia) ? kwotaVat : 0.0M,
                WydatkiPozostale = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.WydatkiPozostale) ? kwotaVat : 0.0M,
                Inne = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.Inne) ? kwotaVat : 0.0M,
                KosztyDzialalnosciBR = (dd.KsiegujNaPozycji == (int)KpirKsiegowanieGrupa.KosztyDzialalnosciBR) ? kwotaVat : 0.0M,
                RodzajOperacjiGospodarczejId = dd.RodzajOperacjiGospodarczejId,
                KontrahentNazwa = dd.KontrahentNazwa,
                KontrahentNIPEU = dd.KontrahentNipEU,
                KontrahentNIP = dd.KontrahentNip,
            };

            if (dd.KontrahentAdres != null)
            {
                item.KontahentAdres.CopyFrom(dd.KontrahentAdres);
            }

            // The entry is loaded first, then the description is suggested, then the contractor
            // lookup runs on the loaded data.
            this.LoadData(item);

            SetUpDomyslnyOpisKsiegowyByRodzajOperacjiGospodarczej();

            SetUpDaneKontrahentaZBazy();
        }

        /// <summary>
        /// Rereads Item into the bound editors after Item was changed in code.
        /// </summary>
        public void RefreshData()
        {
            bindingSourceZapisKsiegowyKPiRDetails.ResetCurrentItem();
        }

        /// <summary>
        /// Starts from the result of Validate. Answering Yes to a duplicate prompt keeps that
        /// result; answering No makes the method return false.
        /// </summary>
        public bool ValidateData()
        {
            var ret = this.Validate();

            bool isDuplicated = false;

            // sprawdzanie czy dodawany dokument był już wcześniej zaksięgowany...
            isDuplicated = dorvaRelRepository.Instance.KsiegaPodatkowa.CzyWpisanoDokumentDoKPIR(Item);
            if (isDuplicated)
            {
                if (XtraMessageBox.Show("Podany dokument jest już wpisany do księgi podatkowej.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ret = false;
                }
            }
            else
            {
                // sprawdzenie czy numer dowodu księgowego istnieje w bazie
                // dla dokumentów, które nie były wcześniej dodane do ksiąg
                dorvaRelRepository.Instance.KsiegaPodatkowa.CheckUniqueNumerDowoduKsiegowego(Item, out isDuplicated);

                if (isDuplicated)
                {
                    if (XtraMessageBox.Show("Podany numer dokumentu księgowego już istnieje.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Zapisanie pozycji do bazy danych
        /// </summary>
        public bool SaveData()
        {
            // Read-only mode reports success without saving, so callers can close normally.
            if (_readOnly) return true;

            if (ValidateData())
            {
                if (Item.IsNew)
                {
                    dorvaRelRepository.Instance.KsiegaPodatkowa.AddZapisKsiegowyKPIR(Item);
                }
                else
                {
                    dorvaRelRepository.Instance.KsiegaPodatkowa.UpdateZapisKsiegowyKPIR(Item);
                }

                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// The choosers are not bound, so their selections are copied into the entry's ids here. An
        /// empty selection clears the id.
        /// </summary>
        private void XtraUserControlKPIRDetails_Validating(object sender, CancelEventArgs e)
        {
            Item.KontrahentId = xtraUserControlKontrahentChooser1.SelectedItem?.Id;
            Item.DokumentPowiazanyId = xtraUserControlDokumentChooser1.SelectedItem?.Id;
        }

        private void XtraUserControlDokumentChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            // Runs the document copy step when the document chooser's selection changes.
            SetUpDaneDokumentuZBazy();
        }

        private void xtraUserControlKontrahentChooser1_KontrahentSelected(object sender, EventArgs e)
        {
            // Runs the contractor copy step when the contractor chooser's selection changes.
            SetUpDaneKontrahentaZBazy();
        }

        private void lookUpEditTypOperacjiGospodarczej_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the type in both the editor and Item; Handled stops further processing
            // of the key.
            if (e.KeyCode == Keys.Delete)
            {
                lookUpEditTypOperacjiGospodarczej.EditValue = Item.RodzajOperacjiGospodarczejId = null;
                e.Handled = true;
            }
        }
    }
}
