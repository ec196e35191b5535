namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlLicenseSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraUserControlLicenseSettings));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonRemoveLicense = new DevExpress.XtraEditors.SimpleButton();
            this.buttonLicenseFromClipboard = new System.Windows.Forms.Button();
            this.buttonGenerateLicenseKeyMail = new System.Windows.Forms.Button();
            this.buttonBuyNow = new System.Windows.Forms.Button();
            this.textEditLicenseKey = new DevExpress.XtraEditors.TextEdit();
            this.textEditLicenseID = new DevExpress.XtraEditors.TextEdit();
            this.textEditLicense = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemLicenseID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLicenseKey = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBuyNow = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemGenerateLicenseKeyMail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRemoveLicense = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLicenseInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLicenseFromClipboard = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBuyNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerateLicenseKeyMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemoveLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseFromClipboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonRemoveLicense);
            this.layoutControlMain.Controls.Add(this.buttonLicenseFromClipboard);
            this.layoutControlMain.Controls.Add(this.buttonGenerateLicenseKeyMail);
            this.layoutControlMain.Controls.Add(this.buttonBuyNow);
            this.layoutControlMain.Controls.Add(this.textEditLicenseKey);
            this.layoutControlMain.Controls.Add(this.textEditLicenseID);
            this.layoutControlMain.Controls.Add(this.textEditLicense);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(579, 306);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonRemoveLicense
            // 
            this.simpleButtonRemoveLicense.Location = new System.Drawing.Point(12, 240);
            this.simpleButtonRemoveLicense.Name = "simpleButtonRemoveLicense";
            this.simpleButtonRemoveLicense.Size = new System.Drawing.Size(555, 22);
            this.simpleButtonRemoveLicense.StyleController = this.layoutControlMain;
            this.simpleButtonRemoveLicense.TabIndex = 9;
            this.simpleButtonRemoveLicense.Text = "Usuń licencję użytkownika";
            this.simpleButtonRemoveLicense.Visible = false;
            this.simpleButtonRemoveLicense.Click += new System.EventHandler(this.simpleButtonRemoveLicense_Click);
            // 
            // buttonLicenseFromClipboard
            // 
            this.buttonLicenseFromClipboard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonLicenseFromClipboard.Location = new System.Drawing.Point(12, 153);
            this.buttonLicenseFromClipboard.Name = "buttonLicenseFromClipboard";
            this.buttonLicenseFromClipboard.Size = new System.Drawing.Size(555, 27);
            this.buttonLicenseFromClipboard.TabIndex = 8;
            this.buttonLicenseFromClipboard.Text = "Wklej licencję ze schowka";
            this.buttonLicenseFromClipboard.UseVisualStyleBackColor = true;
            this.buttonLicenseFromClipboard.Click += new System.EventHandler(this.buttonLicenseClipboard_Click);
            // 
            // buttonGenerateLicenseKeyMail
            // 
            this.buttonGenerateLicenseKeyMail.Location = new System.Drawing.Point(12, 216);
            this.buttonGenerateLicenseKeyMail.Name = "buttonGenerateLicenseKeyMail";
            this.buttonGenerateLicenseKeyMail.Size = new System.Drawing.Size(555, 20);
            this.buttonGenerateLicenseKeyMail.TabIndex = 7;
            this.buttonGenerateLicenseKeyMail.Text = "Generuj licencję";
            this.buttonGenerateLicenseKeyMail.UseVisualStyleBackColor = true;
            this.buttonGenerateLicenseKeyMail.Click += new System.EventHandler(this.buttonLicenseKeyMail_Click);
            // 
            // buttonBuyNow
            // 
            this.buttonBuyNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonBuyNow.Location = new System.Drawing.Point(12, 184);
            this.buttonBuyNow.Name = "buttonBuyNow";
            this.buttonBuyNow.Size = new System.Drawing.Size(555, 28);
            this.buttonBuyNow.TabIndex = 6;
            this.buttonBuyNow.Text = "Zakup licencję już dziś!";
            this.buttonBuyNow.UseVisualStyleBackColor = true;
            this.buttonBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
            // 
            // textEditLicenseKey
            // 
            this.textEditLicenseKey.Location = new System.Drawing.Point(12, 68);
            this.textEditLicenseKey.Name = "textEditLicenseKey";
            this.textEditLicenseKey.Properties.MaxLength = 32;
            this.textEditLicenseKey.Properties.PasswordChar = '*';
            this.textEditLicenseKey.Size = new System.Drawing.Size(555, 20);
            this.textEditLicenseKey.StyleController = this.layoutControlMain;
            this.textEditLicenseKey.TabIndex = 5;
            this.textEditLicenseKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditLicenseKey_KeyPress);
            this.textEditLicenseKey.Leave += new System.EventHandler(this.textEditLicenseKey_Leave);
            // 
            // textEditLicenseID
            // 
            this.textEditLicenseID.Location = new System.Drawing.Point(12, 28);
            this.textEditLicenseID.Name = "textEditLicenseID";
            this.textEditLicenseID.Size = new System.Drawing.Size(555, 20);
            this.textEditLicenseID.StyleController = this.layoutControlMain;
            this.textEditLicenseID.TabIndex = 4;
            this.textEditLicenseID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditLicenseID_KeyPress);
            this.textEditLicenseID.Leave += new System.EventHandler(this.textEditLicenseID_Leave);
            // 
            // textEditLicense
            // 
            this.textEditLicense.EditValue = resources.GetString("textEditLicense.EditValue");
            this.textEditLicense.Location = new System.Drawing.Point(12, 92);
            this.textEditLicense.Name = "textEditLicense";
            this.textEditLicense.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textEditLicense.Properties.Appearance.Options.UseFont = true;
            this.textEditLicense.Properties.ReadOnly = true;
            this.textEditLicense.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.textEditLicense.Size = new System.Drawing.Size(555, 57);
            this.textEditLicense.StyleController = this.layoutControlMain;
            this.textEditLicense.TabIndex = 10;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemLicenseID,
            this.layoutControlItemLicenseKey,
            this.layoutControlItemBuyNow,
            this.emptySpaceItem1,
            this.layoutControlItemGenerateLicenseKeyMail,
            this.layoutControlItemRemoveLicense,
            this.layoutControlItemLicenseInfo,
            this.layoutControlItemLicenseFromClipboard});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(579, 306);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemLicenseID
            // 
            this.layoutControlItemLicenseID.Control = this.textEditLicenseID;
            this.layoutControlItemLicenseID.CustomizationFormText = "Id licencji";
            this.layoutControlItemLicenseID.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLicenseID.Name = "layoutControlItemLicenseID";
            this.layoutControlItemLicenseID.Size = new System.Drawing.Size(559, 40);
            this.layoutControlItemLicenseID.Text = "Id licencji";
            this.layoutControlItemLicenseID.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemLicenseID.TextSize = new System.Drawing.Size(58, 13);
            // 
            // layoutControlItemLicenseKey
            // 
            this.layoutControlItemLicenseKey.Control = this.textEditLicenseKey;
            this.layoutControlItemLicenseKey.CustomizationFormText = "Klucz licencji";
            this.layoutControlItemLicenseKey.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemLicenseKey.Name = "layoutControlItemLicenseKey";
            this.layoutControlItemLicenseKey.Size = new System.Drawing.Size(559, 40);
            this.layoutControlItemLicenseKey.Text = "Klucz licencji";
            this.layoutControlItemLicenseKey.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemLicenseKey.TextSize = new System.Drawing.Size(58, 13);
            // 
            // layoutControlItemBuyNow
            // 
            this.layoutControlItemBuyNow.Control = this.buttonBuyNow;
            this.layoutControlItemBuyNow.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemBuyNow.Location = new System.Drawing.Point(0, 172);
            this.layoutControlItemBuyNow.Name = "layoutControlItemBuyNow";
            this.layoutControlItemBuyNow.Size = new System.Drawing.Size(559, 32);
            this.layoutControlItemBuyNow.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBuyNow.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 254);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(559, 32);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemGenerateLicenseKeyMail
            // 
            this.layoutControlItemGenerateLicenseKeyMail.ContentVisible = false;
            this.layoutControlItemGenerateLicenseKeyMail.Control = this.buttonGenerateLicenseKeyMail;
            this.layoutControlItemGenerateLicenseKeyMail.CustomizationFormText = "Generuj e-mail";
            this.layoutControlItemGenerateLicenseKeyMail.Location = new System.Drawing.Point(0, 204);
            this.layoutControlItemGenerateLicenseKeyMail.Name = "layoutControlItemGenerateLicenseKeyMail";
            this.layoutControlItemGenerateLicenseKeyMail.Size = new System.Drawing.Size(559, 24);
            this.layoutControlItemGenerateLicenseKeyMail.Text = "Generuj e-mail";
            this.layoutControlItemGenerateLicenseKeyMail.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGenerateLicenseKeyMail.TextVisible = false;
            this.layoutControlItemGenerateLicenseKeyMail.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
            // 
            // layoutControlItemRemoveLicense
            // 
            this.layoutControlItemRemoveLicense.Control = this.simpleButtonRemoveLicense;
            this.layoutControlItemRemoveLicense.Location = new System.Drawing.Point(0, 228);
            this.layoutControlItemRemoveLicense.Name = "layoutControlItemRemoveLicense";
            this.layoutControlItemRemoveLicense.Size = new System.Drawing.Size(559, 26);
            this.layoutControlItemRemoveLicense.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRemoveLicense.TextVisible = false;
            this.layoutControlItemRemoveLicense.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemLicenseInfo
            // 
            this.layoutControlItemLicenseInfo.Control = this.textEditLicense;
            this.layoutControlItemLicenseInfo.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemLicenseInfo.Name = "layoutControlItemLicenseInfo";
            this.layoutControlItemLicenseInfo.Size = new System.Drawing.Size(559, 61);
            this.layoutControlItemLicenseInfo.Text = "Pomoc";
            this.layoutControlItemLicenseInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLicenseInfo.TextVisible = false;
            // 
            // layoutControlItemLicenseFromClipboard
            // 
            this.layoutControlItemLicenseFromClipboard.Control = this.buttonLicenseFromClipboard;
            this.layoutControlItemLicenseFromClipboard.Location = new System.Drawing.Point(0, 141);
            this.layoutControlItemLicenseFromClipboard.Name = "layoutControlItemLicenseFromClipboard";
            this.layoutControlItemLicenseFromClipboard.Size = new System.Drawing.Size(559, 31);
            this.layoutControlItemLicenseFromClipboard.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLicenseFromClipboard.TextVisible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // XtraUserControlLicenseSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlLicenseSettings";
            this.Size = new System.Drawing.Size(579, 306);
            this.Load += new System.EventHandler(this.XtraUserControlLicenseSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBuyNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerateLicenseKeyMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemoveLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseFromClipboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.TextEdit textEditLicenseKey;
        private DevExpress.XtraEditors.TextEdit textEditLicenseID;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLicenseID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLicenseKey;
        private System.Windows.Forms.Button buttonBuyNow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBuyNow;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.Button buttonGenerateLicenseKeyMail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGenerateLicenseKeyMail;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button buttonLicenseFromClipboard;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLicenseFromClipboard;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveLicense;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRemoveLicense;
        private DevExpress.XtraEditors.MemoEdit textEditLicense;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLicenseInfo;
    }
}
