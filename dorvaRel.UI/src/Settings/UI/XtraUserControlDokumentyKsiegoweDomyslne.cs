/*
 * Settings page for the default values of sale and purchase documents. On Load, unless in design
 * mode, it fetches dictionary lists from the repository and binds them to the lookups, which show
 * Wartosc and hold Kod. It then fills every editor from the settings object passed to the
 * constructor. ApplySettings writes the editor values back into that same object and saves it
 * through ConfigurationManager. If ApplySettings runs before Load, the editors still hold their
 * designer defaults, and those are what get saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.Settings;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlDokumentyKsiegoweDomyslne : dorvaRel.UI.MyXtraUserControl, ISettingsApplyer
    {
        /// <summary>
        /// Dictionary lists loaded in Load. The payment-form, price-list and warehouse lists are
        /// each shared by a sale lookup and a purchase lookup.
        /// </summary>
        private List<Slownik> _slOznaczenie;
        private List<Slownik> _slownikProceduraMarzy;
        private List<Slownik> _slFormyPlatnosci;
        private List<Slownik> _slCenniki;
        private List<Slownik> _slMagazyny;

        /// <summary>
        /// Only the reference is kept here. The editors read its values later, in Load, so changes
        /// made to the object before the control loads still show up.
        /// </summary>
        public XtraUserControlDokumentyKsiegoweDomyslne(DokumentyKsiegoweDomyslneSettings dokumentyKsiegoweDomyslne)
        {
            InitializeComponent();

            this.DokumentyKsiegoweDomyslne = dokumentyKsiegoweDomyslne;
        }

        /// <summary>
        /// The same instance is changed by ApplySettings and then saved, so the caller's reference
        /// sees the new values.
        /// </summary>
        public DokumentyKsiegoweDomyslneSettings DokumentyKsiegoweDomyslne { get; private set; }

        private void XtraUserControlDokumentyKsiegoweDomyslne_Load(object sender, EventArgs e)
        {
            // Skips repository access when the control is opened in the designer.
            if (!dorvaRel.UI.dorvaRelUI.IsDesignMode)
            {
                // Takes the cached OZNACZENIA_FAKTUR entries except the eight codes listed, so
                // none of those can be picked as a default.
                _slOznaczenie = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OZNACZENIA_FAKTUR")
                    .Where(w => w.Kod != "ZW" && w.Kod != "MK" && w.Kod != "OO" && w.Kod != "SF" &&w.Kod != "MA" &&w.Kod != "MS" &&w.Kod != "MT" && w.Kod != "MU").ToList();
                // The list returned by MakeNullable replaces the field, and that returned list is
                // what the lookup binds to.
                _slOznaczenie = _slOznaczenie.MakeNullable("");

                _slownikProceduraMarzy = dorvaRelRepository.Instance.Slowniki.GetSlownikProceduryMarzy();
                _slownikProceduraMarzy.MakeNullable("");

                _slFormyPlatnosci = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("FORMY_PLATNOSCI");
                _slFormyPlatnosci = _slFormyPlatnosci.MakeNullable("");

                _slCenniki = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("CENNIKI");
                _slCenniki = _slCenniki.MakeNullable("");

                _slMagazyny = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("MAGAZYNY");
                _slMagazyny = _slMagazyny.MakeNullable("");


                // ustawienia sprzedaż

                lookUpEditOznaczenieSprzedaz.Properties.DataSource = _slOznaczenie;
                // DisplayMember shows Wartosc while ValueMember makes EditValue the Kod string,
                // which ApplySettings reads back with "as string".
                lookUpEditOznaczenieSprzedaz.Properties.DisplayMember = "Wartosc";
                lookUpEditOznaczenieSprzedaz.Properties.ValueMember = "Kod";
                lookUpEditOznaczenieSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.OznaczenieKodSprzedaz;

                // The designer sets AllowGrayed, so a null value shows the grayed state. This
                // third state, next to true and false, survives the round trip through
                // ApplySettings.
                checkEditZwolnienieZVAT.EditValue = this.DokumentyKsiegoweDomyslne.ZwolnienieZVAT;

                // The combo's suggested items come from the repository. ApplySettings reads Text,
                // not the selected item, so typed text is kept too.
                comboBoxEditAdnotacjaPrawnaSprzedaz.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikAdnotacjePrawne());
                // A null setting is shown as an empty string.
                comboBoxEditAdnotacjaPrawnaSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.AdnotacjaPrawnaSprzedaz ?? "";

                lookUpEditProceduraMarza.Properties.DataSource = _slownikProceduraMarzy;
                lookUpEditProceduraMarza.Properties.DisplayMember = "Wartosc";
                lookUpEditProceduraMarza.Properties.ValueMember = "Kod";
                lookUpEditProceduraMarza.EditValue = this.DokumentyKsiegoweDomyslne.ProceduraMarzy;

                lookUpEditFormaPlatnosciSprzedaz.Properties.DataSource = _slFormyPlatnosci;
                lookUpEditFormaPlatnosciSprzedaz.Properties.DisplayMember = "Wartosc";
                lookUpEditFormaPlatnosciSprzedaz.Properties.ValueMember = "Kod";
                lookUpEditFormaPlatnosciSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.FormaPlatnosciKodSprzedaz;

                // Binds to the same list as the sale payment-form lookup.
                lookUpEditFormaPlatnosciZakup.Properties.DataSource = _slFormyPlatnosci;
                lookUpEditFormaPlatnosciZakup.Properties.DisplayMember = "Wartosc";
                lookUpEditFormaPlatnosciZakup.Properties.ValueMember = "Kod";
                lookUpEditFormaPlatnosciZakup.EditValue = this.DokumentyKsiegoweDomyslne.FormaPlatnosciKodZakup;

                // The designer sets IsFloatValue to false, the mask to N00 and AllowNullInput to
                // true, so this shows whole days or nothing.
                spinEditTerminPlatnosciSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.TerminPlatnosciDniSprzedaz;

                lookUpEditCennikSprzedaz.Properties.DataSource = _slCenniki;
                lookUpEditCennikSprzedaz.Properties.DisplayMember = "Wartosc";
                lookUpEditCennikSprzedaz.Properties.ValueMember = "Kod";
                lookUpEditCennikSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.CennikKodSprzedaz;

                lookUpEditCennikZakup.Properties.DataSource = _slCenniki;
                lookUpEditCennikZakup.Properties.DisplayMember = "Wartosc";
                lookUpEditCennikZakup.Properties.ValueMember = "Kod";
                lookUpEditCennikZakup.EditValue = this.DokumentyKsiegoweDomyslne.CennikKodZakup;

                lookUpEditMagazynSprzedaz.Properties.DataSource = _slMagazyny;
                lookUpEditMagazynSprzedaz.Properties.DisplayMember = "Wartosc";
                lookUpEditMagazynSprzedaz.Properties.ValueMember = "Kod";
                lookUpEditMagazynSprzedaz.EditValue = this.DokumentyKsiegoweDomyslne.MagazynKodSprzedaz;

                lookUpEditMagazynZakup.Properties.DataSource = _slMagazyny;
                lookUpEditMagazynZakup.Properties.DisplayMember = "Wartosc";
                lookUpEditMagazynZakup.Properties.ValueMember = "Kod";
                lookUpEditMagazynZakup.EditValue = this.DokumentyKsiegoweDomyslne.MagazynKodZakup;
            }
        }

        public void ApplySettings()
        {
            // "as string" stores null for a null or non-string EditValue, so a cleared lookup
            // leaves the code unset.
            this.DokumentyKsiegoweDomyslne.OznaczenieKodSprzedaz = lookUpEditOznaczenieSprzedaz.EditValue as string;
            this.DokumentyKsiegoweDomyslne.ZwolnienieZVAT = checkEditZwolnienieZVAT.EditValue as bool?;
            this.DokumentyKsiegoweDomyslne.AdnotacjaPrawnaSprzedaz = comboBoxEditAdnotacjaPrawnaSprzedaz.Text ?? "";
            this.DokumentyKsiegoweDomyslne.ProceduraMarzy = lookUpEditProceduraMarza.EditValue as string;
            this.DokumentyKsiegoweDomyslne.FormaPlatnosciKodSprzedaz = lookUpEditFormaPlatnosciSprzedaz.EditValue as string;
            this.DokumentyKsiegoweDomyslne.FormaPlatnosciKodZakup = lookUpEditFormaPlatnosciZakup.EditValue as string;
            // A null value keeps the setting null instead of converting it. Otherwise the decimal
            // from the spin edit becomes an int, for example 14m becomes 14.
            if (spinEditTerminPlatnosciSprzedaz.EditValue != null)
                this.DokumentyKsiegoweDomyslne.TerminPlatnosciDniSprzedaz = Convert.ToInt32(spinEditTerminPlatnosciSprzedaz.EditValue);
            else
                this.DokumentyKsiegoweDomyslne.TerminPlatnosciDniSprzedaz = null;
            this.DokumentyKsiegoweDomyslne.CennikKodSprzedaz = lookUpEditCennikSprzedaz.EditValue as string;
            this.DokumentyKsiegoweDomyslne.CennikKodZakup = lookUpEditCennikZakup.EditValue as string;
            this.DokumentyKsiegoweDomyslne.MagazynKodSprzedaz = lookUpEditMagazynSprzedaz.EditValue as string;
            this.DokumentyKsiegoweDomyslne.MagazynKodZakup = lookUpEditMagazynZakup.EditValue as string;

            // Saves only after every property above has been copied, so the stored settings match
            // the editors as one snapshot.
            ConfigurationManager.Instance.SaveSettings(DokumentyKsiegoweDomyslneSettings.SettingsId, this.DokumentyKsiegoweDomyslne);
        }
    }
}
