/*
 * Edits one Adres through editors bound to a BindingSource and split over two tabs: a full address
 * and a simplified two-line address. On Load, outside design mode, it fills the country and
 * voivodeship lists, sets input lengths and picks the tab from Item. Callers bind an address with
 * LoadData, check it with Save, re-read it with RefreshData, or copy another address into the
 * editors with PasteAdres. The tab-change handler keeps Item.Uproszczony equal to the selected
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    using ORM;
    using ORM.Helpers;
    using ORM.Models.Adresy;
    using UI;
    using Adres = dorvaRel.ORM.Models.Adresy.Adres;

    public partial class XtraUserControlAdres : MyXtraUserControl
    {
        public XtraUserControlAdres()
        {
            InitializeComponent();
         }

        private void XtraUserControlAdres_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                InitControls();
            }
        }

        private void FillSlowniki()
        {
            // The country lookup shows Wartosc and stores Id, which matches the editor's binding
            // to PanstwoId.
            var wartosci = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("PANSTWA");
            SlownikHelper.MakeNullable(wartosci, "(Nieokreślony)");
            lookUpEditKraj.Properties.DataSource = wartosci;
            lookUpEditKraj.Properties.DisplayMember = "Wartosc";
            lookUpEditKraj.Properties.ValueMember = "Id";

            comboBoxEditWojewodztwo.Properties.Items.AddRange(dorvaRelRepository.Instance.Slowniki.GetSlownikWojewodztwa());
        }
        
        private void InitControls()
        {
            SetConstraints();
            SetDefaults();
            // If LoadData ran before Load, this selects the tab for that address; with no Item it
            // shows the full tab.
            SetActiveTab(this.Item);
        }

        /// <summary>
        /// These limits cap what can be typed into each editor.
        /// </summary>
        private void SetConstraints()
        {
            //Regon
            this.comboBoxEditWojewodztwo.Properties.MaxLength = 36;
            this.textEditPowiat.Properties.MaxLength = 36;
            this.textEditGmina.Properties.MaxLength = 36;
            //Adres
            this.textEditMiejscowosc.Properties.MaxLength = 64;
            this.textEditPoczta.Properties.MaxLength = 64;
            this.textEditKodPocztowy.Properties.MaxLength = 10;
            this.textEditUlica.Properties.MaxLength = 64;
            this.textEditNrDomu.Properties.MaxLength = 10;
            this.textEditNrLokalu.Properties.MaxLength = 10;
            //Adres uproszczony
            this.memoEditAdresUprLinia1.Properties.MaxLength = 256;
            this.memoEditAdresUprLinia2.Properties.MaxLength = 256;
        }

        private void SetDefaults()
        { 
        }

        public override void SetReadOnly(bool readOnly)
        {
            // The single layout-wide switch makes every editor on both tabs read-only or editable
            // together.
            this.layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }

        private void SetActiveTab(Adres adres)
        {
            // A null address, or one that is not simplified, shows the full tab.
            if (adres != null && adres.Uproszczony)
                tabbedControlGroupFormatAdresu.SelectedTabPage = layoutControlGroupAdresUproszczony;
            else
                tabbedControlGroupFormatAdresu.SelectedTabPage = layoutControlGroupAdresPelny;
        }

        private void tabbedControlGroupFormatAdresu_SelectedPageChanged(object sender, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            // Runs on every tab switch, including the ones SetActiveTab triggers, so the selected
            // tab is what decides Item.Uproszczony. While Item is not set, a switch changes no
            // flag.
            if (Item == null)
                return;
            if (tabbedControlGroupFormatAdresu.SelectedTabPage == layoutControlGroupAdresUproszczony)
                Item.Uproszczony = true;
            else
                Item.Uproszczony = false;
        }

        public Adres Item { get; set; }

        public void LoadData(Adres adres)
        {
            this.Item = adres;
            adresBindingSource.DataSource = adres;
            // Makes the editors re-read the values of the newly bound object.
            adresBindingSource.ResetCurrentItem();
            // Selecting the tab fires the change handler, which sets Item.Uproszczony to the same
            // value it already holds.
            SetActiveTab(adres);
        }

        public bool Save()
        {
            // Returns the result of running validation on the control; nothing is stored here.
            return this.Validate();
        }

        public void RefreshData()
        {
            this.adresBindingSource.ResetCurrentItem();
        }

        public void PasteAdres(Adres adres)
        {
            // Values are written into the editors, not into Item, so they reach Item only through
            // the editor bindings.
            this.lookUpEditKraj.EditValue = adres.PanstwoId;
            this.textEditMiejscowosc.EditValue = adres.Miejscowosc;
            this.textEditKodPocztowy.EditValue = adres.KodPocztowy;
            this.textEditPoczta.EditValue = adres.Poczta;
            this.textEditUlica.EditValue = adres.Ulica;
            this.textEditNrDomu.EditValue = adres.NumerDomu;
            this.textEditNrLokalu.EditValue = adres.NumerLokalu;
            this.comboBoxEditWojewodztwo.EditValue = adres.Wojewodztwo;
            this.textEditPowiat.EditValue = adres.Powiat;
            this.textEditGmina.EditValue = adres.Gmina;
            this.memoEditAdresUprLinia1.EditValue = adres.AdresUprLinia1;
            this.memoEditAdresUprLinia2.EditValue = adres.AdresUprLinia2;
            // Switching the tab makes the handler copy the pasted address's simplified flag onto
            // Item, when Item is set.
            SetActiveTab(adres);
        }
    }
}
