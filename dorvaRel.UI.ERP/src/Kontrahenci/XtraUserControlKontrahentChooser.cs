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
using dorvaRel.ORM.Models.Kontrahenci;

namespace dorvaRel.UI.ERP.Kontrahenci
{
    public class XtraUserControlKontrahentChooser : MyXtraUserControl
    {
        private IContainer components;
        private LookUpEdit lookUpEditKontrahent;
        private BindingSource bindingSourceKontrahentChooser;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemKontrahent;

        #region Constructor(s) & Dispose
        public XtraUserControlKontrahentChooser()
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

        /// <summary>
        /// Positions of the buttons in the Buttons.AddRange call in InitializeComponent: Combo is 0,
        /// Ellipsis ("Pokaż") is 1, Plus ("Dodaj") is 2, Delete is 3.
        /// </summary>
        private const int SHOW_BUTTON_INDEX = 1;
        private const int ADD_BUTTON_INDEX = 2;

        private bool _readOnly;

        #region Base controls override
        private void XtraUserControlKontrahentChooser_Load(object sender, EventArgs e)
        {
            if (dorvaRelUI.IsDesignMode == false)
            {
                InitControls();
            }
        }

        private void InitControls()
        {
            layoutControlItemKontrahent.Text = ItemLabel ?? "Kontrahent";
        }

        public override void SetReadOnly(bool readOnly)
        {
            // Kept so the details form opened from the Ellipsis button has the same mode.
            _readOnly = readOnly;

            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DefaultBoolean.True : DefaultBoolean.False;
            if (readOnly)
            {
                // A read-only picker can at most open the details.
                lookUpEditKontrahent.Properties.Buttons.Cast<EditorButton>().Where(w => w.Kind != ButtonPredefines.Ellipsis || ShowButtonShown == false).ForEach(b =>
                {
                    b.Visible = false;
                });
            }
        }

        public bool ShowButtonShown
        {
            get => lookUpEditKontrahent.Properties.Buttons[SHOW_BUTTON_INDEX].Visible;
            set => lookUpEditKontrahent.Properties.Buttons[SHOW_BUTTON_INDEX].Visible = value;
        }

        public bool AddButtonShown
        {
            get => lookUpEditKontrahent.Properties.Buttons[ADD_BUTTON_INDEX].Visible;
            set => lookUpEditKontrahent.Properties.Buttons[ADD_BUTTON_INDEX].Visible = value;
        }
        #endregion

        #region Public methods
        public string ItemLabel
        {
            get => layoutControlItemKontrahent.Text;
            set => layoutControlItemKontrahent.Text = value;
        }

        public KontahentChooser SelectedItem { get; set; }

        public event EventHandler SelectedItemChanged;
        protected void OnSelectedItemChanged()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised before a new contractor is added, so the host can give the NIP it already knows.
        /// </summary>
        public class AddButtonClickEA : EventArgs
        {
            public string KontrahentNIPEU { get; set; }
            public string KontrahentNIP { get; set; }
        }
        public delegate void AddButtonClickEH(object sender, AddButtonClickEA e);
        public event AddButtonClickEH AddButtonClickEvent;

        public void LoadData(List<KontahentChooser> data)
        {
            bindingSourceKontrahentChooser.DataSource = data;
        }

        public void ClearData()
        {
            lookUpEditKontrahent.EditValue = null;
            bindingSourceKontrahentChooser.Clear();
        }

        /// <summary>
        /// Shows the contractor with the id. Only with loadUpatedData are the listeners of
        /// SelectedItemChanged told, so a stored record keeps the name and address it was saved with.
        /// </summary>
        public void ShowKontahentById(int? id, bool loadUpatedData = false)
        {
            if (id == null)
            {
                ClearData();
                return;
            }

            List<KontahentChooser> results = DoSearch(byId: true, id: (int)id);
            if (results.Count > 0)
            {
                _notify = loadUpatedData;
                try
                {
                    LoadData(results);
                    lookUpEditKontrahent.Properties.ForceInitialize();
                    lookUpEditKontrahent.EditValue = id.Value;
                    SelectedItem = results[0];
                }
                finally
                {
                    _notify = true;
                }
            }
        }

        private List<KontahentChooser> DoSearch(bool byId = false, int id = -1, string text = null)
        {
            List<KontahentChooser> results = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool byText = !byId;
                results = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentChooserListByParams(byId, id, byText, text, byText, text, byText, text);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }

            return results;
        }
        #endregion

        #region Events handling
        private bool _notify = true;

        private void lookUpEditKontrahent_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Typed text that matches no loaded item searches by name, code and NIP.
            string searchFor = e.DisplayValue.ToString().Trim();
            List<KontahentChooser> results = DoSearch(text: searchFor);

            LoadData(results);

            if (results.Count > 0 && lookUpEditKontrahent.ContainsFocus)
            {
                lookUpEditKontrahent.ShowPopup();
            }
        }

        private void lookUpEditKontrahent_EditValueChanged(object sender, EventArgs e)
        {
            SelectedItem = lookUpEditKontrahent.GetSelectedDataRow() as KontahentChooser;
            if (_notify)
                OnSelectedItemChanged();
        }

        private void lookUpEditKontrahent_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                lookUpEditKontrahent.ClosePopup();
                ClearData();
            }
            else if (e.Button.Kind == ButtonPredefines.Ellipsis && SelectedItem != null)
            {
                using (var form = new XtraFormKontrahentDetails())
                {
                    form.SetReadOnly(_readOnly);
                    form.XtraUserControlKontrahentDetails.LoadData(dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(SelectedItem.Id));
                    if (form.ShowDialog() == DialogResult.OK && !_readOnly)
                        ShowKontahentById(SelectedItem.Id, true);
                }
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                var ea = new AddButtonClickEA { KontrahentNIPEU = "", KontrahentNIP = "" };
                AddButtonClickEvent?.Invoke(this, ea);

                using (var form = new XtraFormKontrahentDetails())
                {
                    if (!string.IsNullOrEmpty(ea.KontrahentNIP))
                        form.XtraUserControlKontrahentDetails.SetKontrahentNIP(string.IsNullOrEmpty(ea.KontrahentNIPEU) ? null : ea.KontrahentNIPEU, ea.KontrahentNIP);
                    if (form.ShowDialog() == DialogResult.OK)
                        ShowKontahentById(form.XtraUserControlKontrahentDetails.Kontrahent.Id, true);
                }
            }
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new Container();
            SerializableAppearanceObject appearanceEllipsis = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceEllipsisHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceEllipsisPressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceEllipsisDisabled = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlus = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusPressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusDisabled = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDelete = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeleteHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeletePressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeleteDisabled = new SerializableAppearanceObject();
            lookUpEditKontrahent = new LookUpEdit();
            bindingSourceKontrahentChooser = new BindingSource(components);
            layoutControlMain = new LayoutControl();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemKontrahent = new LayoutControlItem();
            ((ISupportInitialize)lookUpEditKontrahent.Properties).BeginInit();
            ((ISupportInitialize)bindingSourceKontrahentChooser).BeginInit();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)layoutControlItemKontrahent).BeginInit();
            SuspendLayout();
            // 
            // lookUpEditKontrahent
            // 
            lookUpEditKontrahent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditKontrahent.Location = new System.Drawing.Point(2, 2);
            lookUpEditKontrahent.Margin = new Padding(0);
            lookUpEditKontrahent.Name = "lookUpEditKontrahent";
            lookUpEditKontrahent.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Ellipsis, "Pokaż", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceEllipsis, appearanceEllipsisHovered, appearanceEllipsisPressed, appearanceEllipsisDisabled, "", null, null, true),
                new EditorButton(ButtonPredefines.Plus, "Dodaj", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearancePlus, appearancePlusHovered, appearancePlusPressed, appearancePlusDisabled, "", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "Wyczyść", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceDelete, appearanceDeleteHovered, appearanceDeletePressed, appearanceDeleteDisabled, "", null, null, true)
            });
            lookUpEditKontrahent.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("Kod", "Kod", 60, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Nazwa", "Nazwa", 160, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Nip", "NIP", 80, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Miejscowosc", "Miejscowość", 100, FormatType.None, "", true, HorzAlignment.Near)
            });
            lookUpEditKontrahent.Properties.DataSource = bindingSourceKontrahentChooser;
            lookUpEditKontrahent.Properties.DisplayMember = "Nazwa";
            lookUpEditKontrahent.Properties.NullText = "";
            lookUpEditKontrahent.Properties.NullValuePrompt = "Wpisz fragment i naciśnij Enter";
            lookUpEditKontrahent.Properties.PopupWidth = 560;
            lookUpEditKontrahent.Properties.SearchMode = SearchMode.OnlyInPopup;
            lookUpEditKontrahent.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditKontrahent.Properties.ValueMember = "Id";
            lookUpEditKontrahent.Properties.ButtonClick += new ButtonPressedEventHandler(lookUpEditKontrahent_Properties_ButtonClick);
            lookUpEditKontrahent.Size = new System.Drawing.Size(281, 20);
            lookUpEditKontrahent.StyleController = layoutControlMain;
            lookUpEditKontrahent.TabIndex = 0;
            lookUpEditKontrahent.ProcessNewValue += new ProcessNewValueEventHandler(lookUpEditKontrahent_ProcessNewValue);
            lookUpEditKontrahent.EditValueChanged += new EventHandler(lookUpEditKontrahent_EditValueChanged);
            // 
            // bindingSourceKontrahentChooser
            // 
            bindingSourceKontrahentChooser.DataSource = typeof(KontahentChooser);
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(lookUpEditKontrahent);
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
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemKontrahent });
            layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupMain.Size = new System.Drawing.Size(285, 25);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemKontrahent
            // 
            layoutControlItemKontrahent.Control = lookUpEditKontrahent;
            layoutControlItemKontrahent.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemKontrahent.CustomizationFormText = "Kontrahent";
            layoutControlItemKontrahent.Location = new System.Drawing.Point(0, 0);
            layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            layoutControlItemKontrahent.Size = new System.Drawing.Size(285, 25);
            layoutControlItemKontrahent.Text = "Kontrahent";
            layoutControlItemKontrahent.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemKontrahent.TextVisible = false;
            // 
            // XtraUserControlKontrahentChooser
            // 
            Controls.Add(layoutControlMain);
            Margin = new Padding(0);
            Name = "XtraUserControlKontrahentChooser";
            Size = new System.Drawing.Size(285, 25);
            Load += new EventHandler(XtraUserControlKontrahentChooser_Load);
            ((ISupportInitialize)lookUpEditKontrahent.Properties).EndInit();
            ((ISupportInitialize)bindingSourceKontrahentChooser).EndInit();
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupMain).EndInit();
            ((ISupportInitialize)layoutControlItemKontrahent).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
