/*
 * Edits the firm's details held in a settings object that the constructor receives and exposes
 * through MojaFirmaSettings. On Load the editors are filled from that object, with the tax-office
 * lookup and voivodeship list first loaded from dictionaries. ApplySettings writes every editor
 * value back into the same object and then saves it through ConfigurationManager. Until
 * ApplySettings runs, edits stay in the controls and the object is unchanged. In design mode Load
 * does nothing, so the editors keep their designer defaults.
 */
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI;
using dorvaRel.UI.Settings;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlMojaFirmaSettings : MyXtraUserControl, ISettingsApplyer
    {
        private bool _erpSettings;
        /// <summary>
        /// Cached tax-office dictionary used as the lookup's data source; each entry's Kod is the
        /// stored value and its Wartosc is the text shown.
        /// </summary>
        List<Slownik> _slUrzedySkarbowe;
        /// <summary>
        /// InitializeComponent must run first so the editors exist before the Load handler fills
        /// them from the settings object kept here.
        /// </summary>
        public XtraUserControlMojaFirmaSettings(dorvaRel.Configuration.Settings.MojaFirmaSettings mojaFirma, bool erpSettings) : base()
        {
            InitializeComponent();
            _erpSettings = erpSettings;

            MojaFirmaSettings = mojaFirma;
        }
        public MojaFirmaSettings MojaFirmaSettings { get; private set; }
        /// <summary>
        /// Copies each settings value into its editor, so whatever is shown when Load finishes is
        /// what ApplySettings will later read back unless the user changes it.
        /// </summary>
        private void XtraUserControlMojaFirma_Load(object sender, System.EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                // The lookup editor's value is the office code, which matches how UrzadSkarbowyKod
                // is stored and read back.
                _slUrzedySkarbowe = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("URZEDY_SKARBOWE");
                lookUpEditUrzadSkarbowy.Properties.DataSource = _slUrzedySkarbowe;
                lookUpEditUrzadSkarbowy.Properties.DisplayMember = "Wartosc";
                lookUpEditUrzadSkarbowy.Properties.ValueMember = "Kod";
                lookUpEditUrzadSkarbowy.EditValue = MojaFirmaSettings.UrzadSkarbowyKod;

                // The voivodeship combo starts with no designer items, so its choices come only
                // from this dictionary call.
                comboBoxEditAdresWojewodztwo.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikWojewodztwa());

                textEditNazwa.Text = MojaFirmaSettings.Nazwa;
                comboBoxEditNIPEU.Text = MojaFirmaSettings.NIPEU;
                textEditNIP.Text = MojaFirmaSettings.NIP;
                textEditREGON.Text = MojaFirmaSettings.REGON;
                textEditEmail.Text = MojaFirmaSettings.Email;

                textEditImie.Text = MojaFirmaSettings.Imie;
                textEditNazwisko.Text = MojaFirmaSettings.Nazwisko;
                dateEditDataUrodzenia.EditValue = MojaFirmaSettings.DataUrodzenia;

                comboBoxEditAdresWojewodztwo.Text = MojaFirmaSettings.AdresFirmy.Wojewodztwo;
                textEditAdresPowiat.Text = MojaFirmaSettings.AdresFirmy.Powiat;
                textEditAdresGmina.Text = MojaFirmaSettings.AdresFirmy.Gmina;
                textEditAdresMiejscowosc.Text = MojaFirmaSettings.AdresFirmy.Miejscowosc;
                textEditAdresUlica.Text = MojaFirmaSettings.AdresFirmy.Ulica;
                textEditAdresNrDomu.Text = MojaFirmaSettings.AdresFirmy.NumerDomu;
                textEditAdresNrLokalu.Text = MojaFirmaSettings.AdresFirmy.NumerLokalu;
                textEditAdresKodPocztowy.Text = MojaFirmaSettings.AdresFirmy.KodPocztowy;
                textEditAdresPoczta.Text = MojaFirmaSettings.AdresFirmy.Poczta;

                // Runs only at runtime, since it is called inside the design-mode check.
                SetConstraints();
            }
        }
        /// <summary>
        /// Caps address field lengths at runtime: 36 characters for voivodeship, district and
        /// commune, 64 for locality, street and post office, and 10 for house number, flat number
        /// and postal code.
        /// </summary>
        private void SetConstraints()
        {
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
        public void ApplySettings()
        {
            MojaFirmaSettings.Nazwa = textEditNazwa.Text;
            MojaFirmaSettings.NIPEU = comboBoxEditNIPEU.Text;
            MojaFirmaSettings.NIP = textEditNIP.Text;
            MojaFirmaSettings.REGON = textEditREGON.Text;
            MojaFirmaSettings.Email = textEditEmail.Text;

            MojaFirmaSettings.Imie = textEditImie.Text;
            MojaFirmaSettings.Nazwisko = textEditNazwisko.Text;
            // An empty date editor, or any value that is not a DateTime, becomes null here, so
            // clearing the date stores no date.
            MojaFirmaSettings.DataUrodzenia = dateEditDataUrodzenia.EditValue as DateTime?;

            // When nothing is chosen in the lookup, the null value is stored as an empty string
            // instead.
            MojaFirmaSettings.UrzadSkarbowyKod = (string)lookUpEditUrzadSkarbowy.EditValue ?? "";

            MojaFirmaSettings.AdresFirmy.Wojewodztwo = comboBoxEditAdresWojewodztwo.Text;
            MojaFirmaSettings.AdresFirmy.Powiat = textEditAdresPowiat.Text;
            MojaFirmaSettings.AdresFirmy.Gmina = textEditAdresGmina.Text;
            MojaFirmaSettings.AdresFirmy.Miejscowosc = textEditAdresMiejscowosc.Text;
            MojaFirmaSettings.AdresFirmy.Ulica = textEditAdresUlica.Text;
            MojaFirmaSettings.AdresFirmy.NumerDomu = textEditAdresNrDomu.Text;
            MojaFirmaSettings.AdresFirmy.NumerLokalu = textEditAdresNrLokalu.Text;
            MojaFirmaSettings.AdresFirmy.KodPocztowy = textEditAdresKodPocztowy.Text;
            MojaFirmaSettings.AdresFirmy.Poczta = textEditAdresPoczta.Text;

            // Saves under the object's own SettingsId, so every field above must already be copied
            // before this call.
            ConfigurationManager.Instance.SaveSettings(MojaFirmaSettings.SettingsId, MojaFirmaSettings);
        }
    }
}
