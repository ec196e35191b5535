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
using dorvaRel.ORM.Models.Asortyment;

namespace dorvaRel.UI.ERP.Magazyn
{
    public class XtraUserControlAsortymentChooser : MyXtraUserControl
    {
        private IContainer components;
        private LookUpEdit lookUpEditAsortyment;
        private BindingSource bindingSourceAsortymentChooser;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemAsortyment;

        #region Constructor(s) & Dispose
        public XtraUserControlAsortymentChooser()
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
        /// Position of the Plus ("Dodaj") button in the Buttons.AddRange call in InitializeComponent.
        /// </summary>
        private const int ADD_BUTTON_INDEX = 1;

        #region Base controls override
        private void XtraUserControlAsortymentChooser_Load(object sender, EventArgs e)
        {
        }

        public override void SetReadOnly(bool readOnly)
        {
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DefaultBoolean.True : DefaultBoolean.False;
            if (readOnly)
            {
                lookUpEditAsortyment.Properties.Buttons.Cast<EditorButton>().ForEach(b =>
                {
                    b.Visible = false;
                });
            }
        }

        public bool ShowAddButton
        {
            get => lookUpEditAsortyment.Properties.Buttons[ADD_BUTTON_INDEX].Visible;
            set => lookUpEditAsortyment.Properties.Buttons[ADD_BUTTON_INDEX].Visible = value;
        }
        #endregion

        #region Public methods
        public AsortymentChooser Asortyment { get; set; }

        /// <summary>
        /// The text shown in the editor: the chosen item's name or what the user typed.
        /// </summary>
        public string AsortymentDisplayText
        {
            get => lookUpEditAsortyment.Text;
        }

        public event EventHandler AsortymentSelected;

        public void LoadData(List<AsortymentChooser> data)
        {
            bindingSourceAsortymentChooser.DataSource = data;
        }

        public void ClearData()
        {
            lookUpEditAsortyment.EditValue = null;
            bindingSourceAsortymentChooser.Clear();
        }

        private void ShowAsortymentById(int id)
        {
            List<AsortymentChooser> results = DoSearch(byId: true, id: id);
            if (results.Count > 0)
            {
                LoadData(results);
                lookUpEditAsortyment.Properties.ForceInitialize();
                lookUpEditAsortyment.EditValue = id;
            }
        }

        private List<AsortymentChooser> DoSearch(bool byId = false, int id = -1, string text = null)
        {
            List<AsortymentChooser> results = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                results = dorvaRelRepository.Instance.Asortyment.GetAsortymentChooserListByParams(byId, id, !byId, text, !byId, text);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }

            return results;
        }
        #endregion

        #region Events handling
        private void lookUpEditAsortyment_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Typed text that matches no loaded item searches by name and symbol.
            string searchFor = e.DisplayValue.ToString().Trim();
            List<AsortymentChooser> results = DoSearch(text: searchFor);

            LoadData(results);

            if (results.Count > 0 && lookUpEditAsortyment.ContainsFocus)
            {
                lookUpEditAsortyment.ShowPopup();
            }
        }

        private void lookUpEditAsortyment_EditValueChanged(object sender, EventArgs e)
        {
            Asortyment = lookUpEditAsortyment.GetSelectedDataRow() as AsortymentChooser;
            AsortymentSelected?.Invoke(this, EventArgs.Empty);
        }

        private void lookUpEditAsortyment_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                lookUpEditAsortyment.ClosePopup();
                ClearData();
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                using (var form = new XtraFormAsortymentDetails())
                {
                    if (form.ShowDialog() == DialogResult.OK)
                        ShowAsortymentById(form.XtraUserControlAsortymentDetails.Item.Id);
                }
            }
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new Container();
            SerializableAppearanceObject appearancePlus = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusPressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearancePlusDisabled = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDelete = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeleteHovered = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeletePressed = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceDeleteDisabled = new SerializableAppearanceObject();
            lookUpEditAsortyment = new LookUpEdit();
            bindingSourceAsortymentChooser = new BindingSource(components);
            layoutControlMain = new LayoutControl();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemAsortyment = new LayoutControlItem();
            ((ISupportInitialize)lookUpEditAsortyment.Properties).BeginInit();
            ((ISupportInitialize)bindingSourceAsortymentChooser).BeginInit();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)layoutControlItemAsortyment).BeginInit();
            SuspendLayout();
            // 
            // lookUpEditAsortyment
            // 
            lookUpEditAsortyment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditAsortyment.Location = new System.Drawing.Point(2, 2);
            lookUpEditAsortyment.Margin = new Padding(0);
            lookUpEditAsortyment.Name = "lookUpEditAsortyment";
            lookUpEditAsortyment.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Plus, "Dodaj", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearancePlus, appearancePlusHovered, appearancePlusPressed, appearancePlusDisabled, "", null, null, true),
                new EditorButton(ButtonPredefines.Delete, "Wyczyść", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceDelete, appearanceDeleteHovered, appearanceDeletePressed, appearanceDeleteDisabled, "", null, null, true)
            });
            lookUpEditAsortyment.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("Symbol", "Symbol", 80, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Nazwa", "Nazwa", 200, FormatType.None, "", true, HorzAlignment.Near)
            });
            lookUpEditAsortyment.Properties.DataSource = bindingSourceAsortymentChooser;
            lookUpEditAsortyment.Properties.DisplayMember = "Nazwa";
            lookUpEditAsortyment.Properties.NullText = "";
            lookUpEditAsortyment.Properties.NullValuePrompt = "Wpisz fragment i naciśnij Enter";
            lookUpEditAsortyment.Properties.PopupWidth = 560;
            lookUpEditAsortyment.Properties.SearchMode = SearchMode.OnlyInPopup;
            lookUpEditAsortyment.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditAsortyment.Properties.ValueMember = "Id";
            lookUpEditAsortyment.Properties.ButtonClick += new ButtonPressedEventHandler(lookUpEditAsortyment_Properties_ButtonClick);
            lookUpEditAsortyment.Size = new System.Drawing.Size(281, 20);
            lookUpEditAsortyment.StyleController = layoutControlMain;
            lookUpEditAsortyment.TabIndex = 0;
            lookUpEditAsortyment.ProcessNewValue += new ProcessNewValueEventHandler(lookUpEditAsortyment_ProcessNewValue);
            lookUpEditAsortyment.EditValueChanged += new EventHandler(lookUpEditAsortyment_EditValueChanged);
            // 
            // bindingSourceAsortymentChooser
            // 
            bindingSourceAsortymentChooser.DataSource = typeof(AsortymentChooser);
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(lookUpEditAsortyment);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(285, 25);
            layoutControlMain.TabIndex = 1;
            layoutControlMain.Text = "Asortyment";
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemAsortyment });
            layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupMain.Size = new System.Drawing.Size(285, 25);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemAsortyment
            // 
            layoutControlItemAsortyment.Control = lookUpEditAsortyment;
            layoutControlItemAsortyment.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemAsortyment.CustomizationFormText = "Asortyment";
            layoutControlItemAsortyment.Location = new System.Drawing.Point(0, 0);
            layoutControlItemAsortyment.Name = "layoutControlItemAsortyment";
            layoutControlItemAsortyment.Size = new System.Drawing.Size(285, 25);
            layoutControlItemAsortyment.Text = "Asortyment";
            layoutControlItemAsortyment.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAsortyment.TextVisible = false;
            // 
            // XtraUserControlAsortymentChooser
            // 
            Controls.Add(layoutControlMain);
            Margin = new Padding(0);
            Name = "XtraUserControlAsortymentChooser";
            Size = new System.Drawing.Size(285, 25);
            Load += new EventHandler(XtraUserControlAsortymentChooser_Load);
            ((ISupportInitialize)lookUpEditAsortyment.Properties).EndInit();
            ((ISupportInitialize)bindingSourceAsortymentChooser).EndInit();
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupMain).EndInit();
            ((ISupportInitialize)layoutControlItemAsortyment).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
