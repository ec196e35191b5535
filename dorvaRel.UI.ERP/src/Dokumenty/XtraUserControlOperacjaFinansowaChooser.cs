/*
 * Provides a lookup box for picking a financial operation, filled on demand from the repository
 * rather than up front. Typed text is searched by internal number, optionally limited to one
 * contractor, and the results replace the list. ShowOperacjaFinansowaById loads a single record by
 * id. Every change of the edit value refreshes SelectedItem and raises SelectedItemChanged. The
 * ellipsis button opens a bank or cash details dialog, chosen by the operation kind, and passes on
 * the read-only state stored by SetReadOnly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using dorvaRel.Base.Helpers;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.UI.ERP.OperacjeFinansowe;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public class XtraUserControlOperacjaFinansowaChooser : MyXtraUserControl
    {
        /// <summary>
        /// Index into the editor's Buttons collection as built in InitializeComponent: 0 is Combo,
        /// 1 is Ellipsis (details), 2 is Delete (clear).
        /// </summary>
        private const int DETAILS_BUTTON_INDEX = 1;

        /// <summary>
        /// Remembered so that details dialogs opened later get the same read-only state.
        /// </summary>
        private bool _readOnly;

        private IContainer components;
        private LookUpEdit lookUpEditOperacjaFinansowa;
        private BindingSource bindingSourceOperacjaFinansowaChooser;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemOperacjaFinansowa;

        #region Constructor(s) & Dispose
        /// <inheritdoc />
        public XtraUserControlOperacjaFinansowaChooser()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Base controls override
        private void XtraUserControlOperacjaFinansowaChooser_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so no runtime setup runs there.
            if (dorvaRelUI.IsDesignMode == false)
            {
                InitControls();
            }
        }

        private void InitControls()
        {
            // Falls back to the default label only when the layout item's Text is null; the
            // designer sets it to "Kontrahent" with TextVisible false.
            layoutControlItemOperacjaFinansowa.Text = ItemLabel ?? "Operacja finansowa";
        }

        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DefaultBoolean.True : DefaultBoolean.False;
            if (readOnly)
            {
                // Hides every button except the ellipsis, and hides the ellipsis too when
                // DetailsButtonShown is false. For example, with details shown, Combo and Delete
                // disappear and "Pokaż" stays.
                lookUpEditOperacjaFinansowa.Properties.Buttons.Cast<EditorButton>().Where(w=> w.Kind != ButtonPredefines.Ellipsis||DetailsButtonShown==false).ForEach(b =>
                {
                    b.Visible = false;
                });
            }
        }

        public bool DetailsButtonShown
        {
            // Reads and writes the visibility of the ellipsis button at index 1.
            get => lookUpEditOperacjaFinansowa.Properties.Buttons[DETAILS_BUTTON_INDEX].Visible;
            set => lookUpEditOperacjaFinansowa.Properties.Buttons[DETAILS_BUTTON_INDEX].Visible = value;
        }
        #endregion

        #region Public methods
        public string ItemLabel
        {
            get => layoutControlItemOperacjaFinansowa.Text;
            set => layoutControlItemOperacjaFinansowa.Text = value;
        }

        public OperacjaFinansowaChooser SelectedItem { get; set; }

        public event EventHandler SelectedItemChanged;
        protected void OnSelectedItemChanged()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// When set, text searches are restricted to this contractor; when null, no contractor
        /// filter is applied.
        /// </summary>
        public int? SearchByKontrahentId { get; set; }
        public void LoadData(List<OperacjaFinansowaChooser> data)
        {
            bindingSourceOperacjaFinansowaChooser.DataSource = data;
        }

        public void ClearData()
        {
            lookUpEditOperacjaFinansowa.EditValue = null;
            // Setting EditValue to null first raises EditValueChanged, so SelectedItem becomes
            // null before the list is emptied.
            bindingSourceOperacjaFinansowaChooser.Clear();
        }

        public void ShowOperacjaFinansowaById(int? id)
        {
            if (id != null)
            {
                // Loads only the matching record. If nothing is found, the current list and value
                // are left as they were.
                List<OperacjaFinansowaChooser> results = DoSearch(byId: true, id: (int)id);
                if (results.Count > 0)
                {
                    LoadData(results);
                    // Makes the editor apply the newly loaded data source before the value is set,
                    // so that Id resolves to a row. Setting EditValue then triggers
                    // EditValueChanged and updates SelectedItem.
                    lookUpEditOperacjaFinansowa.Properties.ForceInitialize();
                    lookUpEditOperacjaFinansowa.EditValue = id.Value;
                }
            }
        }

        private List<OperacjaFinansowaChooser> DoSearch(bool byId = false, int id = -1, bool byKontrahent = false, int? kontrahentId = null, bool byNumerWewnetrzny = false, string numerWewnetrzny = null)
        {
            List<OperacjaFinansowaChooser> results = null;
            try
            {
                // The cursor is reset to Arrow in finally, so a repository exception does not
                // leave the wait cursor showing.
                Cursor.Current = Cursors.WaitCursor;
                results = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaChooserListByParams(byId, id, byKontrahent, kontrahentId, byNumerWewnetrzny, numerWewnetrzny, false, null, null);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }

            return results;
        }

        #endregion

        #region Events handling
        private void lookUpEditOperacjaFinansowa_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Runs when the typed text matches no loaded row, which SearchMode OnlyInPopup with a
            // standard text box allows. Surrounding spaces are dropped before searching.
            string searchFor = e.DisplayValue.ToString().Trim();
            SearchForText(searchFor);
        }

        private void SearchForText(string searchFor)
        {
            // The contractor filter is switched on only when SearchByKontrahentId has a value.
            List<OperacjaFinansowaChooser> results = DoSearch(byNumerWewnetrzny: true, numerWewnetrzny: searchFor, byKontrahent: SearchByKontrahentId.HasValue, kontrahentId: SearchByKontrahentId);

            LoadData(results);

            // The popup opens only if something was found and the editor still has focus, so
            // results that arrive after focus has moved do not pop up.
            if (results.Count > 0 && lookUpEditOperacjaFinansowa.ContainsFocus)
            {
                lookUpEditOperacjaFinansowa.ShowPopup();
            }
        }

        private void lookUpEditOperacjaFinansowa_EditValueChanged(object sender, EventArgs e)
        {
            // The cast gives null when the value is cleared or has no matching row, and the event
            // still fires in that case.
            SelectedItem = lookUpEditOperacjaFinansowa.GetSelectedDataRow() as OperacjaFinansowaChooser;
            OnSelectedItemChanged();
        }

        private void lookUpEditOperacjaFinansowa_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                lookUpEditOperacjaFinansowa.ClosePopup();
                ClearData();
            }
            else
            {
                // The ellipsis does nothing while no operation is selected. Combo clicks fall
                // through this branch unhandled.
                if (e.Button.Kind == ButtonPredefines.Ellipsis && SelectedItem != null)
                {
                    // "BP"/"BW" open the bank details dialog and "KP"/"KW" open the cash details
                    // dialog. Any other kind opens nothing. The full record is fetched again by
                    // Id.
                    if (SelectedItem.RodzajOperacji == "BP" || SelectedItem.RodzajOperacji == "BW")
                    {
                        OperacjaFinansowaBankowaDetails details = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaBankowaById(SelectedItem.Id);
                        using (var form = new XtraFormOperacjaFinansowaBankowaDetails())
                        {
                            form.SetReadOnly(_readOnly);
                            form.XtraUserControlOperacjaFinansowaBankowaDetails.LoadData(details);
                            form.ShowDialog();
                        }
                    }
                    else
                        if (SelectedItem.RodzajOperacji == "KP" || SelectedItem.RodzajOperacji == "KW")
                    {
                        OperacjaFinansowaKasowaDetails details = dorvaRelRepository.Instance.OperacjeFinansowe.GetOperacjaFinansowaKasowaById(SelectedItem.Id);
                        using (var form = new XtraFormOperacjaFinansowaKasowaDetails())
                        {
                            form.SetReadOnly(_readOnly);
                            form.XtraUserControlOperacjaFinansowaKasowaDetails.LoadData(details);
                            form.ShowDialog();
                        }
                    }
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// ValueMember "Id" is what lets ShowOperacjaFinansowaById assign an int id as EditValue,
        /// and DisplayMember "NumerWewnetrzny" matches the field that text searches query.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SerializableAppearanceObject appearanceShow = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceShowHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceShowPressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceShowDisabled = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceClear = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceClearHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceClearPressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceClearDisabled = new SerializableAppearanceObject();
            lookUpEditOperacjaFinansowa = new LookUpEdit();
            bindingSourceOperacjaFinansowaChooser = new BindingSource(components);
            layoutControlMain = new LayoutControl();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemOperacjaFinansowa = new LayoutControlItem();
            ((ISupportInitialize)lookUpEditOperacjaFinansowa.Properties).BeginInit();
            ((ISupportInitialize)bindingSourceOperacjaFinansowaChooser).BeginInit();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)layoutControlItemOperacjaFinansowa).BeginInit();
            SuspendLayout();
            // 
            // lookUpEditOperacjaFinansowa
            // 
            lookUpEditOperacjaFinansowa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditOperacjaFinansowa.Location = new System.Drawing.Point(2, 2);
            lookUpEditOperacjaFinansowa.Margin = new Padding(0);
            lookUpEditOperacjaFinansowa.Name = "lookUpEditOperacjaFinansowa";
            lookUpEditOperacjaFinansowa.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Ellipsis, "Pokaż", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceShow, appearanceShowHovered, appearanceShowPressed, appearanceShowDisabled, "", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "Wyczyść", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceClear, appearanceClearHovered, appearanceClearPressed, appearanceClearDisabled, "", null, null, true)
            });
            lookUpEditOperacjaFinansowa.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("NumerWewnetrzny", "Numer wewnętrzny", 80, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("DataOperacji", "Data operacji", 80, FormatType.DateTime, "d", true, HorzAlignment.Near),
                new LookUpColumnInfo("DataKsiegowania", "Data księgowania", 80, FormatType.DateTime, "d", true, HorzAlignment.Near),
                new LookUpColumnInfo("KontrahentNazwa", 120, "Kontrahent"),
                new LookUpColumnInfo("Kwota", "Kwota", 80, FormatType.Numeric, "N2", true, HorzAlignment.Default),
                new LookUpColumnInfo("KwotaVAT", "Kwota VAT", 80, FormatType.Numeric, "N2", true, HorzAlignment.Default)
            });
            lookUpEditOperacjaFinansowa.Properties.DataSource = bindingSourceOperacjaFinansowaChooser;
            lookUpEditOperacjaFinansowa.Properties.DisplayMember = "NumerWewnetrzny";
            lookUpEditOperacjaFinansowa.Properties.NullText = "";
            lookUpEditOperacjaFinansowa.Properties.NullValuePrompt = "Wpisz fragment i naciśnij Enter";
            lookUpEditOperacjaFinansowa.Properties.PopupWidth = 560;
            lookUpEditOperacjaFinansowa.Properties.SearchMode = SearchMode.OnlyInPopup;
            lookUpEditOperacjaFinansowa.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditOperacjaFinansowa.Properties.ValueMember = "Id";
            lookUpEditOperacjaFinansowa.Properties.ButtonClick += new ButtonPressedEventHandler(lookUpEditOperacjaFinansowa_Properties_ButtonClick);
            lookUpEditOperacjaFinansowa.Size = new System.Drawing.Size(281, 20);
            lookUpEditOperacjaFinansowa.StyleController = layoutControlMain;
            lookUpEditOperacjaFinansowa.TabIndex = 0;
            lookUpEditOperacjaFinansowa.ProcessNewValue += new ProcessNewValueEventHandler(lookUpEditOperacjaFinansowa_ProcessNewValue);
            lookUpEditOperacjaFinansowa.EditValueChanged += new EventHandler(lookUpEditOperacjaFinansowa_EditValueChanged);
            // 
            // bindingSourceOperacjaFinansowaChooser
            // 
            bindingSourceOperacjaFinansowaChooser.DataSource = typeof(OperacjaFinansowaChooser);
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(lookUpEditOperacjaFinansowa);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(285, 25);
            layoutControlMain.TabIndex = 1;
            layoutControlMain.Text = "Kontrahent";
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemOperacjaFinansowa });
            layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupMain.Size = new System.Drawing.Size(285, 25);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemOperacjaFinansowa
            // 
            layoutControlItemOperacjaFinansowa.Control = lookUpEditOperacjaFinansowa;
            layoutControlItemOperacjaFinansowa.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemOperacjaFinansowa.CustomizationFormText = "Kontrahent";
            layoutControlItemOperacjaFinansowa.Location = new System.Drawing.Point(0, 0);
            layoutControlItemOperacjaFinansowa.Name = "layoutControlItemOperacjaFinansowa";
            layoutControlItemOperacjaFinansowa.Size = new System.Drawing.Size(285, 25);
            layoutControlItemOperacjaFinansowa.Text = "Kontrahent";
            layoutControlItemOperacjaFinansowa.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemOperacjaFinansowa.TextVisible = false;
            // 
            // XtraUserControlOperacjaFinansowaChooser
            // 
            Controls.Add(layoutControlMain);
            Margin = new Padding(0);
            Name = "XtraUserControlOperacjaFinansowaChooser";
            Size = new System.Drawing.Size(285, 25);
            Load += new EventHandler(XtraUserControlOperacjaFinansowaChooser_Load);
            ((ISupportInitialize)lookUpEditOperacjaFinansowa.Properties).EndInit();
            ((ISupportInitialize)bindingSourceOperacjaFinansowaChooser).EndInit();
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupMain).EndInit();
            ((ISupportInitialize)layoutControlItemOperacjaFinansowa).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
