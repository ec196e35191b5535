/*
 * Edits one fixed-asset register entry through editors bound to a binding source. On Load it reads
 * dictionaries from the repository, gives three lookups their lists, binds the binding source to
 * Item, and then sets length limits and defaults for a new item. SaveData runs ValidateData and
 * then adds or updates Item through the repository. LoadData only replaces Item, so it has to be
 * called before Load for the editors to show that object. Choosing a Stan turns the disposal group
 * on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Helpers;

namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych {
    public partial class XtraUserControlWykazSrodkowTrwalychDetails : MyXtraUserControl {
        /// <summary>
        /// Filled on Load by FillSlowniki. Only the last three lists are attached to lookup editors
        /// in this control.
        /// </summary>
        private List<Slownik> _slownikSrodkiTrwaleTyp;
        private List<Slownik> _slownikSrodkiTrwaleStan;
        private List<Slownik> _slownikSrodkiTrwalePrzyczynaLikwidacji;
        private List<Slownik> _slownikSrodkiTrwaleDokumentNabyciaRodzaj;
        private List<Slownik> _slownikSrodkiTrwaleMetodaAmortyzacji;

        public XtraUserControlWykazSrodkowTrwalychDetails() {
            InitializeComponent();

            // Gives the control a fresh entry when LoadData is never called, so SetDefaults sees
            // IsNew on it.
            this.Item = new WykazSrodkowTrwalychDetails();
        }

        private void XtraUserControlWykazSrodkowTrwalychDetails_Load(object sender, EventArgs e) {
            // Keeps the form designer from calling the repository while it renders the control.
            if (!dorvaRelUI.IsDesignMode) {
                FillSlowniki();

                // ValueMember "Kod" means the bound property stores the code, while the popup
                // column and the text show "Wartosc".
                this.lookUpEditDokumentNabyciaRodzaj.Properties.DataSource = _slownikSrodkiTrwaleDokumentNabyciaRodzaj;
                this.lookUpEditDokumentNabyciaRodzaj.Properties.DisplayMember = "Wartosc";
                this.lookUpEditDokumentNabyciaRodzaj.Properties.ValueMember = "Kod";

                this.lookUpEditPrzyczynaWykreslenia.Properties.DataSource = _slownikSrodkiTrwalePrzyczynaLikwidacji;
                this.lookUpEditPrzyczynaWykreslenia.Properties.DisplayMember = "Wartosc";
                this.lookUpEditPrzyczynaWykreslenia.Properties.ValueMember = "Kod";

                this.lookUpEditMetodaAmortyzacji.Properties.DataSource = _slownikSrodkiTrwaleMetodaAmortyzacji;
                this.lookUpEditMetodaAmortyzacji.Properties.DisplayMember = "Wartosc";
                this.lookUpEditMetodaAmortyzacji.Properties.ValueMember = "Kod";

                // Binding happens here and not in the constructor, so it uses whatever Item holds
                // at Load time. A later LoadData does not rebind; RefreshData only re-reads the
                // current object.
                this.bindingSourceWykazSrodkowTrwalych.DataSource = this.Item;

                this.InitControls();
            }
        }

        private void FillSlowniki() {
            _slownikSrodkiTrwaleTyp = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychTyp();
            _slownikSrodkiTrwaleStan = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychStan();
            _slownikSrodkiTrwalePrzyczynaLikwidacji = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychPrzyczynaLikwidacji();
            SlownikHelper.MakeNullable(_slownikSrodkiTrwalePrzyczynaLikwidacji, "");
            _slownikSrodkiTrwaleDokumentNabyciaRodzaj = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychDokumentNabyciaRodzaj();
            SlownikHelper.MakeNullable(_slownikSrodkiTrwaleDokumentNabyciaRodzaj, "");
            _slownikSrodkiTrwaleMetodaAmortyzacji = dorvaRel.ORM.dorvaRelRepository.Instance.Slowniki.GetSlownikWykazSrodkowTrwalychMetodaAmortyzacji();
            SlownikHelper.MakeNullable(_slownikSrodkiTrwaleMetodaAmortyzacji, "");
        }

        private void InitControls() {
            this.SetConstraints();
            this.SetDefaults();

            // Puts the layout control first in this control's tab order.
            this.layoutControlMain.TabIndex = 0;
        }

        /// <summary>
        /// These limits act only while typing in the editors. ValidateData does not check lengths
        /// again.
        /// </summary>
        private void SetConstraints() {
            this.textEditNazwa.Properties.MaxLength = 255;
            this.textEditNrInwentarzowy.Properties.MaxLength = 60;
            this.textEditSymbolKST.Properties.MaxLength = 3;
            this.textEditDokumentNabycia.Properties.MaxLength = 64;
            this.textEditDokumentZbyciaLikwidacji.Properties.MaxLength = 64;
            this.textEditDokumentZbyciaNumerKSeF.Properties.MaxLength = 36;
            this.textEditPrzyczynaLikwidacji.Properties.MaxLength = 255;
        }

        private void SetDefaults() {
            // Entries loaded for editing keep their stored values. "@AUTO@", "ST" and "U" match
            // the combo item and the radio values defined in the designer.
            if (this.Item.IsNew) {
                this.Item.Lp = "@AUTO@";
                this.Item.Typ = "ST";
                this.Item.Stan = "U";
                this.Item.Nazwa = "";
                this.Item.NrInwentarzowy = "";
                this.Item.SymbolKST = "";
                this.Item.Opis = "";
            }
        }

        public override void SetReadOnly(bool readOnly) {
            this.layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }

        public WykazSrodkowTrwalychDetails Item { get; private set; }

        public void RefreshData() {
            // Pushes values changed directly on Item back into the bound editors.
            this.bindingSourceWykazSrodkowTrwalych.ResetCurrentItem();
        }

        public void LoadData(WykazSrodkowTrwalychDetails wykazST) {
            this.Item = wykazST;
        }

        /// <summary>
        /// Returns false and saves nothing when validation fails. IsNew decides between the add
        /// call and the update call.
        /// </summary>
        public bool SaveData() {
            if (this.ValidateData()) {
                if (this.Item.IsNew) {
                    dorvaRel.ORM.dorvaRelRepository.Instance.WykazSrodkowTrwalych.AddWykazSrodkowTrwalych(this.Item);
                } else {
                    dorvaRel.ORM.dorvaRelRepository.Instance.WykazSrodkowTrwalych.UpdateWykazSrodkowTrwalych(this.Item);
                }

                return true;
            } else {
                return false;
            }
        }

        private bool ValidateData() {
            // Starts from the container's own validation, and the checks below can only lower the
            // result to false. Each check clears its error marker when it passes, so a stale
            // marker does not remain.
            bool result = this.Validate();

            // The symbol is required only for type "ST". For example, type "WYP" with an empty
            // symbol passes.
            if (this.textEditSymbolKST.Enabled && ((this.radioGroupTyp.EditValue as string) ?? "") == "ST" && string.IsNullOrEmpty(this.textEditSymbolKST.Text)) {
                result = false;
                this.dxErrorProvider1.SetError(this.textEditSymbolKST, "Podaj symbol KŚT.");
            } else {
                this.dxErrorProvider1.SetError(this.textEditSymbolKST, String.Empty);
            }

            // An empty rate is allowed. The range is 0 to 100 inclusive, so 100 passes and 100.01
            // fails.
            if (this.spinEditStawkaAmortyzacji.Enabled && this.spinEditStawkaAmortyzacji.EditValue != null && (this.spinEditStawkaAmortyzacji.Value < 0 || this.spinEditStawkaAmortyzacji.Value > 100)) {
                result = false;
                this.dxErrorProvider1.SetError(this.spinEditStawkaAmortyzacji, "Niepoprawna stawka amortyzacji.");
            } else {
                this.dxErrorProvider1.SetError(this.spinEditStawkaAmortyzacji, String.Empty);
            }

            return result;
        }

        private void radioGroupStan_EditValueChanged(object sender, EventArgs e) {
            string stan = (this.radioGroupStan.EditValue as string) ?? "";

            // Only "Z" and "L" enable the disposal fields. "U" or no value disables them.
            if (stan == "Z" || stan == "L") {
                this.layoutControlGroupZbycieLikwidacja.Enabled = true;
            } else {
                this.layoutControlGroupZbycieLikwidacja.Enabled = false;
            }
        }
    }
}
