/*
 * Lets the user pick one document in a lookup editor. Typing text and pressing Enter searches the
 * repository by document number, optionally narrowed to one contractor, fills the binding source
 * and opens the popup. Choosing a row sets SelectedItem and raises SelectedItemChanged. The Glyph
 * button shows the selected document's details, or when nothing is selected offers a document list
 * form (message only when read-only). The Delete button clears both the value and the list.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Dokumenty;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentChooser : MyXtraUserControl
    {
        #region Properties

        /// <summary>
        /// Set by SetReadOnly; decides whether the details form opens read-only and whether the
        /// Glyph button with no selection shows a message instead of the list form.
        /// </summary>
        private bool _readOnly;

        #endregion

        #region Constructors

        public XtraUserControlDokumentChooser()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected & Private Methods

        private void XtraUserControlDokumentChooser_Load(object sender, EventArgs e)
        {
            // In design mode the label is left as the designer set it.
            if (!dorvaRelUI.IsDesignMode)
            {
                InitControls();
            }
        }

        private void InitControls()
        {
            // ItemLabel reads the same Text it writes, so this only replaces the text when it is
            // null; a label set before Load is kept.
            layoutControlItemDokument.Text = ItemLabel ?? "Dokument powiązany";
        }
       
        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            
            // Hides Combo and Delete, and hides the Glyph button too unless DetailsButtonShown is
            // already true.
            if (readOnly)
            { 
                ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)lookUpEditDokument.Properties)
                    .Buttons
                    .Cast<DevExpress.XtraEditors.Controls.EditorButton>()
                    .Where(w => w.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph || DetailsButtonShown == false)
                    .ForEach(b => b.Visible = false);
            }
        }

        /// <summary>
        /// Matches the designer's button order Combo, Glyph, Delete; reordering those buttons
        /// breaks DetailsButtonShown.
        /// </summary>
        const int DETAILS_BUTTON_INDEX = 1;    //przycisk Pokaż

        public bool DetailsButtonShown
        {
            get => lookUpEditDokument.Properties.Buttons[DETAILS_BUTTON_INDEX].Visible;
            set => lookUpEditDokument.Properties.Buttons[DETAILS_BUTTON_INDEX].Visible = value;
        }       

        public string ItemLabel
        {
            get => layoutControlItemDokument.Text;
            set => layoutControlItemDokument.Text = value;
        }

        /// <summary>
        /// zwraca dokument wybrany w combo
        /// </summary>
        public DokumentChooser SelectedItem { get; set; }

        /// <summary>
        /// informuje, że zmieniłeś wybrany dokument w środku, tak aby obsłużył to nadrzędny kontrol
        /// </summary>
        public event EventHandler SelectedItemChanged;
        /// <summary>
        /// informuje, że wybrałeś w combo dokument
        /// </summary>        
        protected void OnSelectedItemChanged()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// zawęzi wyszukiwanie do określonego kontrahenta
        /// </summary>
        public int? SearchByKontrahentId { get; set; }


        public void LoadData(List<DokumentChooser> data)
        {
            // Replaces the whole list; EditValue is not touched here.
            bindingSourceDokumentChooser.DataSource = data; 
        }

        public void ClearData()
        {
            // Clearing the value first fires EditValueChanged, so SelectedItem becomes null and
            // subscribers are notified before the list is emptied.
            lookUpEditDokument.EditValue = null;
            bindingSourceDokumentChooser.Clear();            
        }

        public void ShowDokumentById(int? id)
        {
            if (id.HasValue)
            {
                // Searches by id alone, ignoring SearchByKontrahentId; when nothing is found the
                // current value and list stay as they were.
                var data = DoSearch(byId: true, id: id.Value, byKontrahent: false);
                if (data.Count > 0)
                {
                    LoadData(data);
                    // Makes the editor take in the new data source before EditValue is set, so it
                    // can find the row whose Id matches and show its NumerDokumentu.
                    lookUpEditDokument.Properties.ForceInitialize();
                    lookUpEditDokument.EditValue = id.Value;
                }
            }
        }

        /// <summary>
        /// Each by* flag switches on one filter in the repository query; id goes to dokButPosId.
        /// </summary>
        private List<DokumentChooser> DoSearch(bool byId = false, int id = -1, bool byKontrahent = false, int? kontrahentId = null, bool byNumerDokumentu = false, string numerDokumentu = null)
        {
            List<DokumentChooser> result = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                result =
                    dorvaRelRepository.Instance.Dokumenty.GetDokumentChooserListByParams(
                    byId: byId,
                    dokButPosId: id,
                    byKontrahent: byKontrahent,
                    kontrahentId: kontrahentId,                    
                    byNumerDokumentu: byNumerDokumentu,
                    numerDokumentu:  numerDokumentu);
            }
            finally
            {                
                // Runs even when the repository throws, so the wait cursor never stays; the
                // exception still propagates.
                Cursor.Current = Cursors.Arrow;
            }
            return result;
        }

        /// <summary>
        /// wyszukuje dokumenty po wpisanym numerze
        /// </summary>
        private void lookUpEditDokument_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            string text = e.DisplayValue.ToString().Trim();
            // Surrounding spaces are removed, so " FV/1 " searches for "FV/1".
            SearchForText(text);
        }

        private void SearchForText(string searchFor)
        {
            // An empty result still replaces the list, so earlier results disappear.
            var data = DoSearch(byKontrahent: SearchByKontrahentId.HasValue, kontrahentId: SearchByKontrahentId, byNumerDokumentu: true, numerDokumentu: searchFor);
            LoadData(data);

            // The popup opens only when something was found and the editor still has focus.
            if (data.Count > 0 && lookUpEditDokument.ContainsFocus)
                lookUpEditDokument.ShowPopup();
        }

        private void lookUpEditDokument_EditValueChanged(object sender, EventArgs e)
        {
            // The as-cast yields null when no row matches the value, e.g. after ClearData; the
            // event is raised on every change, including to null.
            SelectedItem = lookUpEditDokument.GetSelectedDataRow() as DokumentChooser;
            OnSelectedItemChanged();
        }

        private void lookUpEditDokument_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                // The popup is closed before its data source is emptied.
                lookUpEditDokument.ClosePopup();
                ClearData();
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                PokazLubWybierzDokument();
            }
        }

        private void PokazLubWybierzDokument()
        {
            if (SelectedItem != null)    //jeżeli wybrano już dokument
            {
                using (var f = new XtraFormDokumentDetails())
                {
                    f.SetReadOnly(_readOnly);
                    // The details form gets the full document fetched by the selected Id, not the
                    // chooser row.
                    DokumentDetails dokument = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(SelectedItem.Id);
                    f.XtraUserControlDokumentDetails.LoadData(dokument);
                    f.ShowDialog();
                }                
            }
            else
            {
                if (_readOnly == true)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                    text: $"Brak powiązania z dokumentem handlowym.",
                    caption: dorvaRelUI.MainFormAppName,
                    buttons: MessageBoxButtons.OK,
                    icon: MessageBoxIcon.Asterisk);
                }
                else
                {
                    using (var f = new XtraFormDokumentList())
                    {
                        f.ShowChooseButton = true;
                        // Only OK with a chosen item loads it; ShowDokumentById sets EditValue,
                        // which updates SelectedItem through EditValueChanged.
                        if (f.ShowDialog() == DialogResult.OK)
                            if (f.ChooseItem != null)
                                ShowDokumentById(f.ChooseItem.Id);
                    }
                }
            }
        }

        #endregion


    }
}
