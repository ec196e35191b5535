/*
 * Edits one bank financial operation through a form whose editors are bound to Item via a binding
 * source, plus two chooser controls that are not bound. Item is a blank record from the
 * constructor unless LoadData replaces it; on Load the status dictionary is filled, the binding
 * source is pointed at Item, and constraints, defaults and the title are applied. Because binding
 * happens only in Load, LoadData (and SetReadOnly) should run before the control loads. SaveData
 * validates, with the Validating handler copying the choosers' ids into Item, then adds or updates
 * the record through the repository depending on IsNew.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
    public partial class XtraUserControlOperacjaFinansowaBankowaDetails : MyXtraUserControl
    {
        /// <summary>
        /// Set by SetReadOnly and read once in InitControls during Load, so the contractor
        /// chooser's add button depends on the value at load time.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Settlement status entries, sorted and with a null entry added, used as the lookup's
        /// rows.
        /// </summary>
        private List<Slownik> _slownikStatusRozliczono;

        public XtraUserControlOperacjaFinansowaBankowaDetails()
        {
            InitializeComponent();
            // A blank record lets Load bind and apply defaults even when LoadData is never called.
            Item = new OperacjaFinansowaBankowaDetails();
        }

        public OperacjaFinansowaBankowaDetails Item { get; private set; }

        private void XtraUserControlOperacjaFinansowaBankowaDetails_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                
                // Runs after FillSlowniki so the lookup already has its rows when the bound
                // Rozliczono value arrives.
                bindingSourceOperacjaFinansowaBankowaDetails.DataSource = Item;
                InitControls();
            }
        }

        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            // The layout's read-only flag covers its own editors; the two chooser user controls
            // are switched separately below.
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DefaultBoolean.True : DefaultBoolean.False;

            xtraUserControlRejestrFinansowyChooser1.SetReadOnly(readOnly);
            xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
        }

        private void InitControls()
        {
            SetConstraints();
            SetDefaults();

            if (!_readOnly)
            {
                xtraUserControlKontrahentChooser1.AddButtonShown = true;
            }

            xtraUserControlRejestrFinansowyChooser1.ShowRejestrFinansowyById(Item.RejestrFinansowyId);
            xtraUserControlRejestrFinansowyChooser1.EditButtonShown = true;

            // For example, an Item with RodzajOperacji "BP" shows "Operacja bankowa BP".
            labelControlOperacjaFinansowaTytul.Text = "Operacja bankowa " + Item.RodzajOperacji;
        }

        private void SetConstraints()
        {
            // Both date editors share the same configured range.
            dateEditDataOperacji.Properties.MinValue = dateEditDataKsiegowania.Properties.MinValue = AppConfiguration.MIN_DATETIME;
            dateEditDataOperacji.Properties.MaxValue = dateEditDataKsiegowania.Properties.MaxValue = AppConfiguration.MAX_DATETIME;

            textEditTytulem.Properties.MaxLength = 64;
            memoEditOpis.Properties.MaxLength = 4000;
        }

        private void SetDefaults()
        {
            // Only new records get today's dates and a numbering schema; existing records keep
            // their stored values.
            if (Item.IsNew)
            {
                Item.DataOperacji = Item.DataKsiegowania = DateTime.Today;

                // Stays empty for any RodzajOperacji other than KP, KW, BP or BW.
                string schema = "";
                switch (Item.RodzajOperacji)
                {
                    case "KP": 
                        schema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.KP;
                        break;
                    case "KW":
                        schema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.KW;
                        break;
                    case "BP":
                        schema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.BP;
                        break;
                    case "BW":
                        schema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.BW;
                        break;
                }
                string prefix = "";
                string numer = "";
                string suffix = "";
                // Splits the configured schema into the three parts written to the numbering
                // fields below.
                NumeracjaSchemat.GetPrefixSuffixNumerSchema(schema, out prefix, out numer, out suffix);

                Item.NumerWewnetrznyPrefix = prefix;
                Item.NumerWewnetrznyNumer = numer;
                Item.NumerWewnetrznySuffix = suffix;
            }
        }

        private void FillSlowniki()
        {
            // Sorted by display text; MakeNullable uses the same "(Nieokreślony)" text as the
            // lookup's NullText. ValueMember Kod is what binds to Rozliczono.
            _slownikStatusRozliczono = dorvaRelRepository.Instance.Slowniki.GetSlownikStatusRozliczeniaOperacjiFinansowej().OrderBy(o => o.Wartosc).ToList();
            SlownikHelper.MakeNullable(_slownikStatusRozliczono, "(Nieokreślony)");
            lookUpEditRozliczono.Properties.DataSource = _slownikStatusRozliczono;
            lookUpEditRozliczono.Properties.DisplayMember = "Wartosc";
            lookUpEditRozliczono.Properties.ValueMember = "Kod";
        }

        public void LoadData(OperacjaFinansowaBankowaDetails ofb)
        {
            Item = ofb;

            xtraUserControlRejestrFinansowyChooser1.ShowRejestrFinansowyById(ofb.RejestrFinansowyId);
            xtraUserControlKontrahentChooser1.ShowKontahentById(ofb.KontrahentId, false);
        }

        public void RefreshData()
        {
            // Makes the bound editors re-read Item after it was changed in code.
            bindingSourceOperacjaFinansowaBankowaDetails.ResetCurrentItem();
        }

        public bool ValidateData()
        {
            bool res = Validate();
            // The register chooser is not bound, so its selection is checked here; a missing one
            // fails validation and marks the chooser's lookup editor.
            if (xtraUserControlRejestrFinansowyChooser1.SelectedItem == null)
            {
                res = false;
                dxErrorProvider1.SetError(xtraUserControlRejestrFinansowyChooser1.LookUpEditRejestrFinansowy, "Wybierz rejestr finansowy.");
            }
            return res;
        }

        public bool SaveData()
        {
            // Nothing is written when validation fails; the caller gets false.
            if (ValidateData())
            {
                if (Item.IsNew)
                {
                    dorvaRelRepository.Instance.OperacjeFinansowe.AddOperacjaFinansowaBankowa(Item, true);
                }
                else
                {
                    dorvaRelRepository.Instance.OperacjeFinansowe.UpdateOperacjaFinansowaBankowa(Item, true);
                }
                return true;
            }
            return false;
        }

        private void XtraUserControlOperacjaFinansowaBankowaDetails_Validating(object sender, CancelEventArgs e)
        {
            // Choosers are outside the binding source, so their ids are copied into Item here; no
            // selection gives a null id.
            Item.RejestrFinansowyId = xtraUserControlRejestrFinansowyChooser1.SelectedItem?.Id;
            Item.KontrahentId = xtraUserControlKontrahentChooser1.SelectedItem?.Id;
        }

        private void checkEditBezDanychKontrahenta_CheckedChanged(object sender, EventArgs e)
        {
            // Checking clears the contractor from both Item and the chooser; unchecking only
            // re-enables the chooser and does not restore the earlier choice.
            if (checkEditBezDanychKontrahenta.Checked) 
            {
                Item.KontrahentId = null;
                xtraUserControlKontrahentChooser1.ClearData();
                xtraUserControlKontrahentChooser1.Enabled = false;
                return;
            }

            xtraUserControlKontrahentChooser1.Enabled = true;
        }

    }
}
