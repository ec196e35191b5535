/*
 * Edits company data records that each hold for a date range. On load, the control fills the
 * tax-office and country lookups from cached dictionaries, binds the current `_daneFirmy` record
 * and its address to the editors, and fills the history lookup. Picking a history entry swaps in
 * the stored record and rebinds; clearing the pick starts a blank record dated today. One button
 * saves the form as a new entry with the chosen dates, and the other updates the selected entry in
 * place. `ApplySettings` saves only the settings object given to the constructor, not
 * `_daneFirmy`.
 */
using DevExpress.XtraEditors;
using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Adresy;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.Settings;
using System;
using System.Collections.Generic;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;

namespace dorvaRel.Settings.UI
{
    /// <summary>
    /// Kontrolka konfigurowania danych firmycznych.
    /// </summary>
    public partial class XtraUserControlDaneFirmySettings : dorvaRel.UI.MyXtraUserControl, dorvaRel.UI.Settings.ISettingsApplyer
    {
        #region Fields
        private bool _erpSettings;
        /// <summary>
        /// Tax-office dictionary that backs `lookUpEditUrzadSkarbowy`; its `Id` is the value
        /// written to `UrzadSkarbowyId`.
        /// </summary>
        private List<Slownik> _slUrzedySkarbowe;
        /// <summary>
        /// Country dictionary that backs `lookUpEditAdresPanstwo`; its `Id` is the value written to
        /// the address's `PanstwoId`.
        /// </summary>
        private List<Slownik> _slPanstwa;
        /// <summary>
        /// Record the form edits. Selecting from history replaces the whole instance, so `LoadData`
        /// must run after each replacement or the editors keep editing the old object.
        /// </summary>
        private DaneFirmy _daneFirmy = new DaneFirmy();
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Tworzy kontrolkę.
        /// </summary>
        /// <param name="daneFirmy">Dane konfigurowa firmy.</param>
		/// <param name="erpSettings">Konfiguracja właciwa dla oprogramowania ERP.</param>
		public XtraUserControlDaneFirmySettings(DaneFirmySettings daneFirmy, bool erpSettings)
        {
            // Runs first so the binding sources and editors exist before anything is assigned to
            // them.
            InitializeComponent();

            _erpSettings = erpSettings;

            // Kept for `ApplySettings`; this object is never bound to the form's editors.
            this.DaneFirmy = daneFirmy;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Zwraca dane firmy.
        /// </summary>
        public DaneFirmySettings DaneFirmy
        { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Obsługa zdarzenia załadowania kontrolki.
        /// </summary>
        private void XtraUserControlDaneFirmy_Load(object sender, EventArgs e)
        {
            // Skips all repository access while the control is hosted in the designer.
            if (!dorvaRel.UI.dorvaRelUI.IsDesignMode)
            {
                #region Urząd skarbowy
                //Urząd skarbowy
                _slUrzedySkarbowe = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("URZEDY_SKARBOWE");
                lookUpEditUrzadSkarbowy.Properties.DataSource = _slUrzedySkarbowe;
                lookUpEditUrzadSkarbowy.Properties.DisplayMember = "Wartosc";
                lookUpEditUrzadSkarbowy.Properties.ValueMember = "Id";
                #endregion Urząd skarbowy

                //Państwa
                _slPanstwa = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("PANSTWA");
                // Replaces the designer's `slownikBindingSource` data source with the loaded
                // country list.
                lookUpEditAdresPanstwo.Properties.DataSource = _slPanstwa;
                lookUpEditAdresPanstwo.Properties.DisplayMember = "Wartosc";
                lookUpEditAdresPanstwo.Properties.ValueMember = "Id";

                //Dane formularza
                LoadData();

                //Województwa
                comboBoxEditAdresWojewodztwo.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikWojewodztwa());

                // Fills the history lookup after binding, so the lookup starts empty and the form
                // shows a blank record.
                FillDaneFirmyHistoria();
                SetConstraints();

                // The chained assignment sets both the editor and the model to today. The set
                // button is still enabled at this point, so the start-date change handler does
                // nothing here.
                dateEditDaneFirmyDataOd.EditValue = _daneFirmy.DataOd = DateTime.Today;
                // No history entry is selected yet, so there is nothing to update in place.
                simpleButtonZmienDane.Enabled = false;
            }
        }

        /// <summary>
        /// Wprowadza ograniczenia długości pół tekstowych.
        /// </summary>
        private void SetConstraints()
        {
            // Caps on input length, for example 2 characters for the EU prefix (enough for "PL")
            // and 10 for the tax number.
            textEditNazwa.Properties.MaxLength = 250;
            comboBoxEditNIPEU.Properties.MaxLength = 2;
            textEditNIP.Properties.MaxLength = 10;
            textEditREGON.Properties.MaxLength = 14;
            textEditRachunekBankowy.Properties.MaxLength = 50;
            memoEditAdresDoFaktury.Properties.MaxLength = 250;

            textEditImie.Properties.MaxLength = 30;
            textEditNazwisko.Properties.MaxLength = 81;
            textEditEmail.Properties.MaxLength = 255;
            textEditTelefon.Properties.MaxLength = 16;
            textEditBankNazwa.Properties.MaxLength = 255;
            textEditBankSWIFT.Properties.MaxLength = 11;

            comboBoxEditAdresWojewodztwo.Properties.MaxLength = 36;
            textEditAdresPowiat.Properties.MaxLength = 36;
            textEditAdresGmina.Properties.MaxLength = 36;
            textEditAdresMiejscowosc.Properties.MaxLength = 64;
            textEditAdresUlica.Properties.MaxLength = 64;
            textEditAdresNrDomu.Properties.MaxLength = 10;
            textEditAdresNrLokalu.Properties.MaxLength = 10;
            textEditAdresKodPocztowy.Properties.MaxLength = 10;
            textEditAdresPoczta.Properties.MaxLength = 64;
        }

        /// <summary>
        /// Załaduj dane do kontrolek komboboksa danych firmy.
        /// </summary>
        private void FillDaneFirmyHistoria()
        {
            // Detaches the old list before the fresh repository list is assigned, so the popup
            // shows the current entries.
            lookUpEditDaneFirmyHistoria.Properties.DataSource = null;
            lookUpEditDaneFirmyHistoria.Properties.DataSource = dorvaRelRepository.Instance.SystemRep.GetDaneFirmyList();
            lookUpEditDaneFirmyHistoria.Properties.DisplayMember = "DisplayMember";
            lookUpEditDaneFirmyHistoria.Properties.ValueMember = "Id";
        }

        /// <summary>
        /// Ładuje dane do formularza.
        /// </summary>
        private void LoadData()
        {
            // The record is bound first, then its `FirmaAdres`, so the address editors follow the
            // same instance as the main editors.
            bindingSourceDaneFirmy.DataSource = _daneFirmy;
            bindingSourceDaneFirmyFirmaAdres.DataSource = _daneFirmy.FirmaAdres;
        }

        /// <summary>
        /// Zapisuje ustawienia w bazie danych.
        /// </summary>
        public void ApplySettings()
        {
            // Saves the settings object under its fixed id; company records themselves are saved
            // only by the two buttons.
            ConfigurationManager.Instance.SaveSettings(DaneFirmySettings.SettingsId, DaneFirmy);
        }

        /// <summary>
        /// Zaktualizuj formularz na wybrane dane firmy.
        /// </summary>
        private void lookUpEditDaneFirmyHistoria_EditValueChanged(object sender, EventArgs e)
        {
            // The value is null when the user clears the selection and the "Lista zmian"
            // placeholder shows.
            if (lookUpEditDaneFirmyHistoria.EditValue != null)
            {
                // For an existing record, saving it as a new entry stays disabled until its start
                // date is changed; in-place update is enabled.
                simpleButtonSetDaneFirmy.Enabled = false;
                simpleButtonZmienDane.Enabled = true;
                // The value is an `Id`, because `Id` is the lookup's `ValueMember`.
                Int32 idx = (Int32)lookUpEditDaneFirmyHistoria.EditValue;
                _daneFirmy = dorvaRelRepository.Instance.SystemRep.GetDaneFirmyById(idx);
            }
            else
            {
                simpleButtonSetDaneFirmy.Enabled = true;
                simpleButtonZmienDane.Enabled = false;

                // A fresh record with today's start date gives the user a blank form to enter a
                // new entry.
                _daneFirmy = new DaneFirmy();

                _daneFirmy.DataOd = DateTime.Today;
            }

            // Rebinds the editors to whichever instance is now in `_daneFirmy`.
            LoadData();
        }

        /// <summary>
        /// Wprowadza dane firmy.
        /// </summary>
        private void simpleButtonSetDaneFirmy_Click(object sender, EventArgs e)
        {
            // A cleared bound editor may hold `DBNull` instead of null, so both are rejected.
            if ((dateEditDaneFirmyDataOd.EditValue == null) ||
                (dateEditDaneFirmyDataOd.EditValue == DBNull.Value))
            {
                ErrorSink.Instance.ShowWarning("Podaj datę początkową danych firmy.");
                return;
            }

            DateTime dateTimeDaneFirmyDataOd = (DateTime)dateEditDaneFirmyDataOd.EditValue;
            // Stays null when the end-date editor is empty.
            DateTime? dateTimeDaneFirmyDataDo = null;

            if ((dateEditDaneFirmyDataDo.EditValue != null) &&
                (dateEditDaneFirmyDataDo.EditValue != DBNull.Value))
            {
                dateTimeDaneFirmyDataDo = (DateTime)dateEditDaneFirmyDataDo.EditValue;
            }

            // The dates are read from the editors, not from the model's own date properties.
            dorvaRelRepository.Instance.SystemRep.SetDaneFirmy(_daneFirmy, dateTimeDaneFirmyDataOd, dateTimeDaneFirmyDataDo);

            ErrorSink.Instance.ShowInformation("Dane firmy zostały wprowadzone.");

            // Reloads the history so the entry just written can be selected.
            FillDaneFirmyHistoria();
        }

        /// <summary>
        /// Zmienia dane firmy.
        /// </summary>
        private void simpleButtonZmienDane_Click(object sender, EventArgs e)
        {
            // An in-place update is allowed only if no document references this record's `Id`.
            // Otherwise the user must save a new entry instead.
            if (!dorvaRelRepository.Instance.Dokumenty.CzyDaneFirmyUzytoNaDokumencie(_daneFirmy.Id))
            {
                dorvaRelRepository.Instance.SystemRep.UpdateDaneFirmy(_daneFirmy);

                ErrorSink.Instance.ShowInformation("Dane firmy zostały zmienione.");

                // Refreshes the history so the popup shows the changed values.
                FillDaneFirmyHistoria();
            }
            else
            {
                ErrorSink.Instance.ShowWarning("Nie można zmienić danych firmy, gdyż wystawiono już dokumenty handlowe.");
            }
        }

        /// <summary>
        /// Zmienil się zakres czasu dla danych firmy.
        /// </summary>
        private void dateEditDaneFirmyDataOd_EditValueChanged(object sender, EventArgs e)
        {
            // Applies only while an existing record is loaded, which is when the set button is
            // disabled. For example, moving that record's start date to a day that differs from
            // the stored `DataOd` re-enables saving it as a new entry.
            if (!simpleButtonSetDaneFirmy.Enabled &&
                dateEditDaneFirmyDataOd.EditValue != null &&
                dateEditDaneFirmyDataOd.EditValue != DBNull.Value &&
                (DateTime)dateEditDaneFirmyDataOd.EditValue != _daneFirmy.DataOd)
            {
                simpleButtonSetDaneFirmy.Enabled = true;
            }
        }
        #endregion Methods
    }
}
