namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlPSPLinksSettings
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditMaskURL = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSandboxMode = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonSetDefaultPSP = new DevExpress.XtraEditors.SimpleButton();
            this.xtraUserControlPSPConfigParams1 = new emSzmalPSPLinks.UI.XtraUserControlPSPConfigParams();
            this.lookUpEditProviders = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemConfigParams = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProviders = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDefaultPSPId = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSandboxMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMaskURL = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaskURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSandboxMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProviders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfigParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProviders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultPSPId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSandboxMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMaskURL)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditMaskURL);
            this.layoutControlMain.Controls.Add(this.checkEditSandboxMode);
            this.layoutControlMain.Controls.Add(this.simpleButtonSetDefaultPSP);
            this.layoutControlMain.Controls.Add(this.xtraUserControlPSPConfigParams1);
            this.layoutControlMain.Controls.Add(this.lookUpEditProviders);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(399, 357);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // checkEditMaskURL
            // 
            this.checkEditMaskURL.Location = new System.Drawing.Point(16, 321);
            this.checkEditMaskURL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditMaskURL.Name = "checkEditMaskURL";
            this.checkEditMaskURL.Properties.Caption = "Maskuj adres URL płatności";
            this.checkEditMaskURL.Size = new System.Drawing.Size(367, 20);
            this.checkEditMaskURL.StyleController = this.layoutControlMain;
            this.checkEditMaskURL.TabIndex = 8;
            // 
            // checkEditSandboxMode
            // 
            this.checkEditSandboxMode.Location = new System.Drawing.Point(16, 295);
            this.checkEditSandboxMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditSandboxMode.Name = "checkEditSandboxMode";
            this.checkEditSandboxMode.Properties.Caption = "Tryb testowy (sandbox)";
            this.checkEditSandboxMode.Size = new System.Drawing.Size(367, 20);
            this.checkEditSandboxMode.StyleController = this.layoutControlMain;
            this.checkEditSandboxMode.TabIndex = 7;
            // 
            // simpleButtonSetDefaultPSP
            // 
            this.simpleButtonSetDefaultPSP.Location = new System.Drawing.Point(16, 262);
            this.simpleButtonSetDefaultPSP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonSetDefaultPSP.Name = "simpleButtonSetDefaultPSP";
            this.simpleButtonSetDefaultPSP.Size = new System.Drawing.Size(367, 27);
            this.simpleButtonSetDefaultPSP.StyleController = this.layoutControlMain;
            this.simpleButtonSetDefaultPSP.TabIndex = 6;
            this.simpleButtonSetDefaultPSP.Text = "Ustaw jako domyślny (aktywny)";
            this.simpleButtonSetDefaultPSP.Click += new System.EventHandler(this.simpleButtonSetDefaultPSP_Click);
            // 
            // xtraUserControlPSPConfigParams1
            // 
            this.xtraUserControlPSPConfigParams1.Location = new System.Drawing.Point(16, 63);
            this.xtraUserControlPSPConfigParams1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.xtraUserControlPSPConfigParams1.Name = "xtraUserControlPSPConfigParams1";
            this.xtraUserControlPSPConfigParams1.Size = new System.Drawing.Size(367, 193);
            this.xtraUserControlPSPConfigParams1.TabIndex = 4;
            // 
            // lookUpEditProviders
            // 
            this.lookUpEditProviders.Location = new System.Drawing.Point(16, 35);
            this.lookUpEditProviders.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditProviders.Name = "lookUpEditProviders";
            this.lookUpEditProviders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditProviders.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Item2", "Bramka płatnicza", 240, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditProviders.Properties.NullText = "";
            this.lookUpEditProviders.Properties.PopupSizeable = false;
            this.lookUpEditProviders.Size = new System.Drawing.Size(367, 22);
            this.lookUpEditProviders.StyleController = this.layoutControlMain;
            this.lookUpEditProviders.TabIndex = 5;
            this.lookUpEditProviders.EditValueChanged += new System.EventHandler(this.lookUpEditProviders_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemConfigParams,
            this.layoutControlItemProviders,
            this.layoutControlItemDefaultPSPId,
            this.layoutControlItemSandboxMode,
            this.layoutControlItemMaskURL});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(399, 357);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemConfigParams
            // 
            this.layoutControlItemConfigParams.Control = this.xtraUserControlPSPConfigParams1;
            this.layoutControlItemConfigParams.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemConfigParams.Name = "layoutControlItemConfigParams";
            this.layoutControlItemConfigParams.Size = new System.Drawing.Size(373, 199);
            this.layoutControlItemConfigParams.Text = "Parametry konfiguracji";
            this.layoutControlItemConfigParams.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConfigParams.TextVisible = false;
            // 
            // layoutControlItemProviders
            // 
            this.layoutControlItemProviders.Control = this.lookUpEditProviders;
            this.layoutControlItemProviders.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemProviders.Name = "layoutControlItemProviders";
            this.layoutControlItemProviders.Size = new System.Drawing.Size(373, 47);
            this.layoutControlItemProviders.Text = "Dostawca płatności internetowych";
            this.layoutControlItemProviders.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemProviders.TextSize = new System.Drawing.Size(194, 16);
            // 
            // layoutControlItemDefaultPSPId
            // 
            this.layoutControlItemDefaultPSPId.Control = this.simpleButtonSetDefaultPSP;
            this.layoutControlItemDefaultPSPId.Location = new System.Drawing.Point(0, 246);
            this.layoutControlItemDefaultPSPId.Name = "layoutControlItemDefaultPSPId";
            this.layoutControlItemDefaultPSPId.Size = new System.Drawing.Size(373, 33);
            this.layoutControlItemDefaultPSPId.Text = "Ustaw jako domyślny";
            this.layoutControlItemDefaultPSPId.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDefaultPSPId.TextVisible = false;
            // 
            // layoutControlItemSandboxMode
            // 
            this.layoutControlItemSandboxMode.Control = this.checkEditSandboxMode;
            this.layoutControlItemSandboxMode.Location = new System.Drawing.Point(0, 279);
            this.layoutControlItemSandboxMode.Name = "layoutControlItemSandboxMode";
            this.layoutControlItemSandboxMode.Size = new System.Drawing.Size(373, 26);
            this.layoutControlItemSandboxMode.Text = "Tryb testowy";
            this.layoutControlItemSandboxMode.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSandboxMode.TextVisible = false;
            // 
            // layoutControlItemMaskURL
            // 
            this.layoutControlItemMaskURL.Control = this.checkEditMaskURL;
            this.layoutControlItemMaskURL.CustomizationFormText = "Maskuj adres URL płatności";
            this.layoutControlItemMaskURL.Location = new System.Drawing.Point(0, 305);
            this.layoutControlItemMaskURL.Name = "layoutControlItemMaskURL";
            this.layoutControlItemMaskURL.Size = new System.Drawing.Size(373, 26);
            this.layoutControlItemMaskURL.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMaskURL.TextVisible = false;
            // 
            // XtraUserControlPSPLinksSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlPSPLinksSettings";
            this.Size = new System.Drawing.Size(399, 357);
            this.Load += new System.EventHandler(this.XtraUserControlPSPLinksSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaskURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSandboxMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProviders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfigParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProviders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultPSPId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSandboxMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMaskURL)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private emSzmalPSPLinks.UI.XtraUserControlPSPConfigParams xtraUserControlPSPConfigParams1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConfigParams;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProviders;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetDefaultPSP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDefaultPSPId;
        private DevExpress.XtraEditors.CheckEdit checkEditSandboxMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSandboxMode;
        private DevExpress.XtraEditors.CheckEdit checkEditMaskURL;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMaskURL;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProviders;
    }
}
