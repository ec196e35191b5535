namespace dorvaRel.UI.ERP.Dokumenty
{
    partial class XtraUserControlDokumentChooser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lookUpEditDokument = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceDokumentChooser = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDokument = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDokument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentChooser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokument)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEditDokument
            // 
            this.lookUpEditDokument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditDokument.Location = new System.Drawing.Point(2, 2);
            this.lookUpEditDokument.Margin = new System.Windows.Forms.Padding(0);
            this.lookUpEditDokument.Name = "lookUpEditDokument";
            this.lookUpEditDokument.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Pokaż", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Wyczyść", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, true)});
            this.lookUpEditDokument.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NumerDokumentu", 80, "Numer dokumentu"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NumerWewnetrzny", "Numer wewnętrzny", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NumerZewnetrzny", "Numer zewnętrzny", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("KontrahentNazwa", 120, "Kontrahent"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DataWystawieniaDokumentu", "Data dokumentu", 80, DevExpress.Utils.FormatType.DateTime, "d", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("WartoscNetto", "Wartość netto", 80, DevExpress.Utils.FormatType.Numeric, "N2", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("WartoscBrutto", "Wartość brutto", 80, DevExpress.Utils.FormatType.Numeric, "N2", true, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEditDokument.Properties.DataSource = this.bindingSourceDokumentChooser;
            this.lookUpEditDokument.Properties.DisplayMember = "NumerDokumentu";
            this.lookUpEditDokument.Properties.NullText = "";
            this.lookUpEditDokument.Properties.NullValuePrompt = "Wpisz fragment i naciśnij Enter";
            this.lookUpEditDokument.Properties.PopupWidth = 560;
            this.lookUpEditDokument.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.lookUpEditDokument.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditDokument.Properties.ValueMember = "Id";
            this.lookUpEditDokument.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEditDokument_Properties_ButtonClick);
            this.lookUpEditDokument.Size = new System.Drawing.Size(281, 20);
            this.lookUpEditDokument.StyleController = this.layoutControlMain;
            this.lookUpEditDokument.TabIndex = 0;
            this.lookUpEditDokument.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditDokument_ProcessNewValue);
            this.lookUpEditDokument.EditValueChanged += new System.EventHandler(this.lookUpEditDokument_EditValueChanged);
            // 
            // bindingSourceDokumentChooser
            // 
            this.bindingSourceDokumentChooser.DataSource = typeof(dorvaRel.ORM.Models.Dokumenty.DokumentChooser);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.lookUpEditDokument);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(285, 25);
            this.layoutControlMain.TabIndex = 1;
            this.layoutControlMain.Text = "Kontrahent";
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDokument});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(285, 25);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemDokument
            // 
            this.layoutControlItemDokument.Control = this.lookUpEditDokument;
            this.layoutControlItemDokument.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.layoutControlItemDokument.CustomizationFormText = "Kontrahent";
            this.layoutControlItemDokument.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDokument.Name = "layoutControlItemDokument";
            this.layoutControlItemDokument.Size = new System.Drawing.Size(285, 25);
            this.layoutControlItemDokument.Text = "Kontrahent";
            this.layoutControlItemDokument.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDokument.TextVisible = false;
            // 
            // XtraUserControlDokumentChooser
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XtraUserControlDokumentChooser";
            this.Size = new System.Drawing.Size(285, 25);
            this.Load += new System.EventHandler(this.XtraUserControlDokumentChooser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDokument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDokumentChooser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokument)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit lookUpEditDokument;
        private System.Windows.Forms.BindingSource bindingSourceDokumentChooser;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokument;
    }
}
