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

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
    public class XtraUserControlRejestrFinansowyChooser : MyXtraUserControl
    {
        private IContainer components;
        private LookUpEdit lookUpEditRejestrFinansowy;
        private BindingSource bindingSourceRejestrFinansowyChooser;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemRejestrFinansowy;

        #region Constructor(s) & Dispose
        public XtraUserControlRejestrFinansowyChooser()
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
        /// Ellipsis ("Edytuj") is 1, Plus ("Dodaj") is 2.
        /// </summary>
        private const int EDIT_BUTTON_INDEX = 1;
        private const int ADD_BUTTON_INDEX = 2;

        #region Base controls override
        private void XtraUserControlRejestrFinansowyChooser_Load(object sender, EventArgs e)
        {
            if (dorvaRelUI.IsDesignMode == false)
            {
                // Registers are few, so the whole list is offered at once.
                LoadData(dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserList());
            }
        }

        public override void SetReadOnly(bool readOnly)
        {
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DefaultBoolean.True : DefaultBoolean.False;
            if (readOnly)
            {
                AddButtonShown = EditButtonShown = false;
            }
        }

        public bool EditButtonShown
        {
            get => lookUpEditRejestrFinansowy.Properties.Buttons[EDIT_BUTTON_INDEX].Visible;
            set => lookUpEditRejestrFinansowy.Properties.Buttons[EDIT_BUTTON_INDEX].Visible = value;
        }

        public bool AddButtonShown
        {
            get => lookUpEditRejestrFinansowy.Properties.Buttons[ADD_BUTTON_INDEX].Visible;
            set => lookUpEditRejestrFinansowy.Properties.Buttons[ADD_BUTTON_INDEX].Visible = value;
        }
        #endregion

        #region Public methods
        public string ItemLabel
        {
            get => layoutControlItemRejestrFinansowy.Text;
            set => layoutControlItemRejestrFinansowy.Text = value;
        }

        /// <summary>
        /// The editor itself, so a host can mark it with a validation error.
        /// </summary>
        public LookUpEdit LookUpEditRejestrFinansowy
        {
            get => lookUpEditRejestrFinansowy;
        }

        public RejestrFinansowyChooser SelectedItem { get; set; }

        public void LoadData(List<RejestrFinansowyChooser> data)
        {
            bindingSourceRejestrFinansowyChooser.DataSource = data;
        }

        public void ShowRejestrFinansowyById(int? id)
        {
            if (id == null)
            {
                lookUpEditRejestrFinansowy.EditValue = null;
                return;
            }

            List<RejestrFinansowyChooser> results = dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserListByParams(byId: true, id: id.Value);
            if (results.Count > 0)
            {
                // The register is added to the offered list when it is not there yet.
                var data = bindingSourceRejestrFinansowyChooser.DataSource as List<RejestrFinansowyChooser> ?? new List<RejestrFinansowyChooser>();
                if (!data.Any(r => r.Id == id.Value))
                    data.Add(results[0]);
                LoadData(data);
                lookUpEditRejestrFinansowy.Properties.ForceInitialize();
                lookUpEditRejestrFinansowy.EditValue = id.Value;
            }
        }
        #endregion

        #region Events handling
        private void lookUpEditRejestrFinansowy_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            string searchFor = e.DisplayValue.ToString().Trim();
            LoadData(dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserListByParams(byNazwa: true, nazwa: searchFor, byKod: true, kod: searchFor));
            if (lookUpEditRejestrFinansowy.ContainsFocus)
                lookUpEditRejestrFinansowy.ShowPopup();
        }

        private void lookUpEditRejestrFinansowy_EditValueChanged(object sender, EventArgs e)
        {
            SelectedItem = lookUpEditRejestrFinansowy.GetSelectedDataRow() as RejestrFinansowyChooser;
        }

        private void lookUpEditRejestrFinansowy_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis && SelectedItem != null)
            {
                using (var form = new XtraFormRejestrFinansowyDetails())
                {
                    int id = SelectedItem.Id;
                    form.XtraUserControlRejestrFinansowyDetails.LoadData(dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyById(id));
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        LoadData(dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserList());
                        ShowRejestrFinansowyById(id);
                    }
                }
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                using (var form = new XtraFormRejestrFinansowyDetails())
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        LoadData(dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyChooserList());
                        ShowRejestrFinansowyById(form.XtraUserControlRejestrFinansowyDetails.Item.Id);
                    }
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
            lookUpEditRejestrFinansowy = new LookUpEdit();
            bindingSourceRejestrFinansowyChooser = new BindingSource(components);
            layoutControlMain = new LayoutControl();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemRejestrFinansowy = new LayoutControlItem();
            ((ISupportInitialize)lookUpEditRejestrFinansowy.Properties).BeginInit();
            ((ISupportInitialize)bindingSourceRejestrFinansowyChooser).BeginInit();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)layoutControlItemRejestrFinansowy).BeginInit();
            SuspendLayout();
            // 
            // lookUpEditRejestrFinansowy
            // 
            lookUpEditRejestrFinansowy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lookUpEditRejestrFinansowy.Location = new System.Drawing.Point(2, 2);
            lookUpEditRejestrFinansowy.Margin = new Padding(0);
            lookUpEditRejestrFinansowy.Name = "lookUpEditRejestrFinansowy";
            lookUpEditRejestrFinansowy.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Ellipsis, "Edytuj", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceEllipsis, appearanceEllipsisHovered, appearanceEllipsisPressed, appearanceEllipsisDisabled, "", null, null, true),
                new EditorButton(ButtonPredefines.Plus, "Dodaj", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearancePlus, appearancePlusHovered, appearancePlusPressed, appearancePlusDisabled, "", null, null, true)
            });
            lookUpEditRejestrFinansowy.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("Kod", "Kod", 60, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Nazwa", "Nazwa", 160, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Numer", "Numer", 160, FormatType.None, "", true, HorzAlignment.Near)
            });
            lookUpEditRejestrFinansowy.Properties.DataSource = bindingSourceRejestrFinansowyChooser;
            lookUpEditRejestrFinansowy.Properties.DisplayMember = "Nazwa";
            lookUpEditRejestrFinansowy.Properties.NullText = "";
            lookUpEditRejestrFinansowy.Properties.NullValuePrompt = "Wpisz fragment i naciśnij Enter";
            lookUpEditRejestrFinansowy.Properties.PopupWidth = 560;
            lookUpEditRejestrFinansowy.Properties.SearchMode = SearchMode.OnlyInPopup;
            lookUpEditRejestrFinansowy.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditRejestrFinansowy.Properties.ValueMember = "Id";
            lookUpEditRejestrFinansowy.Properties.ButtonClick += new ButtonPressedEventHandler(lookUpEditRejestrFinansowy_Properties_ButtonClick);
            lookUpEditRejestrFinansowy.Size = new System.Drawing.Size(281, 20);
            lookUpEditRejestrFinansowy.StyleController = layoutControlMain;
            lookUpEditRejestrFinansowy.TabIndex = 0;
            lookUpEditRejestrFinansowy.ProcessNewValue += new ProcessNewValueEventHandler(lookUpEditRejestrFinansowy_ProcessNewValue);
            lookUpEditRejestrFinansowy.EditValueChanged += new EventHandler(lookUpEditRejestrFinansowy_EditValueChanged);
            // 
            // bindingSourceRejestrFinansowyChooser
            // 
            bindingSourceRejestrFinansowyChooser.DataSource = typeof(RejestrFinansowyChooser);
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(lookUpEditRejestrFinansowy);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(285, 25);
            layoutControlMain.TabIndex = 1;
            layoutControlMain.Text = "Rejestr finansowy";
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemRejestrFinansowy });
            layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupMain.Size = new System.Drawing.Size(285, 25);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemRejestrFinansowy
            // 
            layoutControlItemRejestrFinansowy.Control = lookUpEditRejestrFinansowy;
            layoutControlItemRejestrFinansowy.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItemRejestrFinansowy.CustomizationFormText = "Rejestr finansowy";
            layoutControlItemRejestrFinansowy.Location = new System.Drawing.Point(0, 0);
            layoutControlItemRejestrFinansowy.Name = "layoutControlItemRejestrFinansowy";
            layoutControlItemRejestrFinansowy.Size = new System.Drawing.Size(285, 25);
            layoutControlItemRejestrFinansowy.Text = "Rejestr finansowy";
            layoutControlItemRejestrFinansowy.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemRejestrFinansowy.TextVisible = false;
            // 
            // XtraUserControlRejestrFinansowyChooser
            // 
            Controls.Add(layoutControlMain);
            Margin = new Padding(0);
            Name = "XtraUserControlRejestrFinansowyChooser";
            Size = new System.Drawing.Size(285, 25);
            Load += new EventHandler(XtraUserControlRejestrFinansowyChooser_Load);
            ((ISupportInitialize)lookUpEditRejestrFinansowy.Properties).EndInit();
            ((ISupportInitialize)bindingSourceRejestrFinansowyChooser).EndInit();
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroupMain).EndInit();
            ((ISupportInitialize)layoutControlItemRejestrFinansowy).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
