namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlKSeFSettings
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

        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.toggleSwitchCertType1PROD = new DevExpress.XtraEditors.ToggleSwitch();
            this.toggleSwitchCertType1DEMO = new DevExpress.XtraEditors.ToggleSwitch();
            this.toggleSwitchCertType1TEST = new DevExpress.XtraEditors.ToggleSwitch();
            this.radioGroupAuthType = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonLoadCertType1 = new DevExpress.XtraEditors.SimpleButton();
            this.toggleSwitchCertType2PROD = new DevExpress.XtraEditors.ToggleSwitch();
            this.toggleSwitchCertType2DEMO = new DevExpress.XtraEditors.ToggleSwitch();
            this.toggleSwitchCertType2TEST = new DevExpress.XtraEditors.ToggleSwitch();
            this.comboBoxEditContextIdentifierType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditContextIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonLoadCertType2 = new DevExpress.XtraEditors.SimpleButton();
            this.textEditTokenPROD = new DevExpress.XtraEditors.TextEdit();
            this.checkEditWlaczObslugeKSeF = new DevExpress.XtraEditors.CheckEdit();
            this.textEditFASchema = new DevExpress.XtraEditors.TextEdit();
            this.textEditTokenDEMO = new DevExpress.XtraEditors.TextEdit();
            this.textEditTokenTEST = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditAktywneSrodowiskoKSeF = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupKonfiguracja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAktywneSrodowiskoKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFASchema = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupENVT = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTokenTEST = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupENVD = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTokenDEMO = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupENVP = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTokenPROD = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemContextIdentifier = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemContextIdentifierType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAuthType = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupInneUstawienia = new DevExpress.XtraLayout.LayoutControlGroup();
            this.textEditInvoiceStatusDelay = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItemInvoiceStatusDelay = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1PROD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1DEMO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1TEST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuthType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2PROD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2DEMO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2TEST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditContextIdentifierType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditContextIdentifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenPROD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWlaczObslugeKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFASchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenDEMO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenTEST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAktywneSrodowiskoKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKonfiguracja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAktywneSrodowiskoKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFASchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenTEST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenDEMO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenPROD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemContextIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemContextIdentifierType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAuthType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInneUstawienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvoiceStatusDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInvoiceStatusDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditInvoiceStatusDelay);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType1PROD);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType1DEMO);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType1TEST);
            this.layoutControlMain.Controls.Add(this.radioGroupAuthType);
            this.layoutControlMain.Controls.Add(this.simpleButtonLoadCertType1);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType2PROD);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType2DEMO);
            this.layoutControlMain.Controls.Add(this.toggleSwitchCertType2TEST);
            this.layoutControlMain.Controls.Add(this.comboBoxEditContextIdentifierType);
            this.layoutControlMain.Controls.Add(this.textEditContextIdentifier);
            this.layoutControlMain.Controls.Add(this.simpleButtonLoadCertType2);
            this.layoutControlMain.Controls.Add(this.textEditTokenPROD);
            this.layoutControlMain.Controls.Add(this.checkEditWlaczObslugeKSeF);
            this.layoutControlMain.Controls.Add(this.textEditFASchema);
            this.layoutControlMain.Controls.Add(this.textEditTokenDEMO);
            this.layoutControlMain.Controls.Add(this.textEditTokenTEST);
            this.layoutControlMain.Controls.Add(this.lookUpEditAktywneSrodowiskoKSeF);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(521, 604);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // toggleSwitchCertType1PROD
            // 
            this.toggleSwitchCertType1PROD.Location = new System.Drawing.Point(46, 584);
            this.toggleSwitchCertType1PROD.Name = "toggleSwitchCertType1PROD";
            this.toggleSwitchCertType1PROD.Properties.NullText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1PROD.Properties.OffText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1PROD.Properties.OnText = "Certyfikat typu 1 został wczytany";
            this.toggleSwitchCertType1PROD.Properties.ReadOnly = true;
            this.toggleSwitchCertType1PROD.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType1PROD.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType1PROD.TabIndex = 22;
            this.toggleSwitchCertType1PROD.Tag = "P";
            this.toggleSwitchCertType1PROD.Toggled += new System.EventHandler(this.toggleSwitchCertType1_Toggled);
            // 
            // toggleSwitchCertType1DEMO
            // 
            this.toggleSwitchCertType1DEMO.Location = new System.Drawing.Point(46, 439);
            this.toggleSwitchCertType1DEMO.Name = "toggleSwitchCertType1DEMO";
            this.toggleSwitchCertType1DEMO.Properties.NullText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1DEMO.Properties.OffText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1DEMO.Properties.OnText = "Certyfikat typu 1 został wczytany";
            this.toggleSwitchCertType1DEMO.Properties.ReadOnly = true;
            this.toggleSwitchCertType1DEMO.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType1DEMO.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType1DEMO.TabIndex = 21;
            this.toggleSwitchCertType1DEMO.Tag = "D";
            this.toggleSwitchCertType1DEMO.Toggled += new System.EventHandler(this.toggleSwitchCertType1_Toggled);
            // 
            // toggleSwitchCertType1TEST
            // 
            this.toggleSwitchCertType1TEST.Location = new System.Drawing.Point(46, 294);
            this.toggleSwitchCertType1TEST.Name = "toggleSwitchCertType1TEST";
            this.toggleSwitchCertType1TEST.Properties.NullText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1TEST.Properties.OffText = "Brak certyfikatu typu 1";
            this.toggleSwitchCertType1TEST.Properties.OnText = "Certyfikat typu 1 został wczytany";
            this.toggleSwitchCertType1TEST.Properties.ReadOnly = true;
            this.toggleSwitchCertType1TEST.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType1TEST.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType1TEST.TabIndex = 20;
            this.toggleSwitchCertType1TEST.Tag = "T";
            this.toggleSwitchCertType1TEST.Toggled += new System.EventHandler(this.toggleSwitchCertType1_Toggled);
            // 
            // radioGroupAuthType
            // 
            this.radioGroupAuthType.Location = new System.Drawing.Point(228, 196);
            this.radioGroupAuthType.Name = "radioGroupAuthType";
            this.radioGroupAuthType.Properties.Columns = 2;
            this.radioGroupAuthType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("T", "Token"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("C", "Certyfikat")});
            this.radioGroupAuthType.Size = new System.Drawing.Size(241, 26);
            this.radioGroupAuthType.StyleController = this.layoutControlMain;
            this.radioGroupAuthType.TabIndex = 19;
            // 
            // simpleButtonLoadCertType1
            // 
            this.simpleButtonLoadCertType1.Location = new System.Drawing.Point(31, 663);
            this.simpleButtonLoadCertType1.Name = "simpleButtonLoadCertType1";
            this.simpleButtonLoadCertType1.Size = new System.Drawing.Size(438, 27);
            this.simpleButtonLoadCertType1.StyleController = this.layoutControlMain;
            this.simpleButtonLoadCertType1.TabIndex = 18;
            this.simpleButtonLoadCertType1.Text = "Wczytaj certyfikat typu 1 - uwierzytelnienie";
            this.simpleButtonLoadCertType1.Click += new System.EventHandler(this.simpleButtonLoadCertType1_Click);
            // 
            // toggleSwitchCertType2PROD
            // 
            this.toggleSwitchCertType2PROD.Location = new System.Drawing.Point(46, 616);
            this.toggleSwitchCertType2PROD.Name = "toggleSwitchCertType2PROD";
            this.toggleSwitchCertType2PROD.Properties.NullText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2PROD.Properties.OffText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2PROD.Properties.OnText = "Certyfikat typu 2 został wczytany";
            this.toggleSwitchCertType2PROD.Properties.ReadOnly = true;
            this.toggleSwitchCertType2PROD.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType2PROD.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType2PROD.TabIndex = 17;
            this.toggleSwitchCertType2PROD.Tag = "P";
            this.toggleSwitchCertType2PROD.Toggled += new System.EventHandler(this.toggleSwitchCertType2_Toggled);
            // 
            // toggleSwitchCertType2DEMO
            // 
            this.toggleSwitchCertType2DEMO.Location = new System.Drawing.Point(46, 471);
            this.toggleSwitchCertType2DEMO.Name = "toggleSwitchCertType2DEMO";
            this.toggleSwitchCertType2DEMO.Properties.NullText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2DEMO.Properties.OffText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2DEMO.Properties.OnText = "Certyfikat typu 2 został wczytany";
            this.toggleSwitchCertType2DEMO.Properties.ReadOnly = true;
            this.toggleSwitchCertType2DEMO.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType2DEMO.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType2DEMO.TabIndex = 16;
            this.toggleSwitchCertType2DEMO.Tag = "D";
            this.toggleSwitchCertType2DEMO.Toggled += new System.EventHandler(this.toggleSwitchCertType2_Toggled);
            // 
            // toggleSwitchCertType2TEST
            // 
            this.toggleSwitchCertType2TEST.Location = new System.Drawing.Point(46, 326);
            this.toggleSwitchCertType2TEST.Name = "toggleSwitchCertType2TEST";
            this.toggleSwitchCertType2TEST.Properties.NullText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2TEST.Properties.OffText = "Brak certyfikatu typu 2";
            this.toggleSwitchCertType2TEST.Properties.OnText = "Certyfikat typu 2 został wczytany";
            this.toggleSwitchCertType2TEST.Properties.ReadOnly = true;
            this.toggleSwitchCertType2TEST.Size = new System.Drawing.Size(408, 26);
            this.toggleSwitchCertType2TEST.StyleController = this.layoutControlMain;
            this.toggleSwitchCertType2TEST.TabIndex = 15;
            this.toggleSwitchCertType2TEST.Tag = "T";
            this.toggleSwitchCertType2TEST.Toggled += new System.EventHandler(this.toggleSwitchCertType2_Toggled);
            // 
            // comboBoxEditContextIdentifierType
            // 
            this.comboBoxEditContextIdentifierType.Location = new System.Drawing.Point(228, 140);
            this.comboBoxEditContextIdentifierType.Name = "comboBoxEditContextIdentifierType";
            this.comboBoxEditContextIdentifierType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditContextIdentifierType.Properties.Items.AddRange(new object[] {
            "Nip"});
            this.comboBoxEditContextIdentifierType.Properties.ReadOnly = true;
            this.comboBoxEditContextIdentifierType.Size = new System.Drawing.Size(241, 22);
            this.comboBoxEditContextIdentifierType.StyleController = this.layoutControlMain;
            this.comboBoxEditContextIdentifierType.TabIndex = 13;
            // 
            // textEditContextIdentifier
            // 
            this.textEditContextIdentifier.Location = new System.Drawing.Point(228, 168);
            this.textEditContextIdentifier.Name = "textEditContextIdentifier";
            this.textEditContextIdentifier.Size = new System.Drawing.Size(241, 22);
            this.textEditContextIdentifier.StyleController = this.layoutControlMain;
            this.textEditContextIdentifier.TabIndex = 12;
            // 
            // simpleButtonLoadCertType2
            // 
            this.simpleButtonLoadCertType2.Location = new System.Drawing.Point(31, 696);
            this.simpleButtonLoadCertType2.Name = "simpleButtonLoadCertType2";
            this.simpleButtonLoadCertType2.Size = new System.Drawing.Size(438, 27);
            this.simpleButtonLoadCertType2.StyleController = this.layoutControlMain;
            this.simpleButtonLoadCertType2.TabIndex = 10;
            this.simpleButtonLoadCertType2.Text = "Wczytaj certyfikat typu 2 - podpis linku";
            this.simpleButtonLoadCertType2.Click += new System.EventHandler(this.simpleButtonLoadCertType2_Click);
            // 
            // textEditTokenPROD
            // 
            this.textEditTokenPROD.Location = new System.Drawing.Point(243, 556);
            this.textEditTokenPROD.Name = "textEditTokenPROD";
            this.textEditTokenPROD.Properties.PasswordChar = '*';
            this.textEditTokenPROD.Size = new System.Drawing.Size(211, 22);
            this.textEditTokenPROD.StyleController = this.layoutControlMain;
            this.textEditTokenPROD.TabIndex = 9;
            // 
            // checkEditWlaczObslugeKSeF
            // 
            this.checkEditWlaczObslugeKSeF.Location = new System.Drawing.Point(31, 58);
            this.checkEditWlaczObslugeKSeF.Name = "checkEditWlaczObslugeKSeF";
            this.checkEditWlaczObslugeKSeF.Properties.Caption = "Włącz obsługę KSeF";
            this.checkEditWlaczObslugeKSeF.Size = new System.Drawing.Size(438, 20);
            this.checkEditWlaczObslugeKSeF.StyleController = this.layoutControlMain;
            this.checkEditWlaczObslugeKSeF.TabIndex = 8;
            // 
            // textEditFASchema
            // 
            this.textEditFASchema.Location = new System.Drawing.Point(228, 112);
            this.textEditFASchema.Name = "textEditFASchema";
            this.textEditFASchema.Properties.ReadOnly = true;
            this.textEditFASchema.Size = new System.Drawing.Size(241, 22);
            this.textEditFASchema.StyleController = this.layoutControlMain;
            this.textEditFASchema.TabIndex = 7;
            // 
            // textEditTokenDEMO
            // 
            this.textEditTokenDEMO.Location = new System.Drawing.Point(243, 411);
            this.textEditTokenDEMO.Name = "textEditTokenDEMO";
            this.textEditTokenDEMO.Properties.PasswordChar = '*';
            this.textEditTokenDEMO.Size = new System.Drawing.Size(211, 22);
            this.textEditTokenDEMO.StyleController = this.layoutControlMain;
            this.textEditTokenDEMO.TabIndex = 6;
            // 
            // textEditTokenTEST
            // 
            this.textEditTokenTEST.Location = new System.Drawing.Point(243, 266);
            this.textEditTokenTEST.Name = "textEditTokenTEST";
            this.textEditTokenTEST.Properties.PasswordChar = '*';
            this.textEditTokenTEST.Size = new System.Drawing.Size(211, 22);
            this.textEditTokenTEST.StyleController = this.layoutControlMain;
            this.textEditTokenTEST.TabIndex = 5;
            // 
            // lookUpEditAktywneSrodowiskoKSeF
            // 
            this.lookUpEditAktywneSrodowiskoKSeF.Location = new System.Drawing.Point(228, 84);
            this.lookUpEditAktywneSrodowiskoKSeF.Name = "lookUpEditAktywneSrodowiskoKSeF";
            this.lookUpEditAktywneSrodowiskoKSeF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditAktywneSrodowiskoKSeF.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Środowisko KSeF", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditAktywneSrodowiskoKSeF.Properties.NullText = "";
            this.lookUpEditAktywneSrodowiskoKSeF.Properties.PopupSizeable = false;
            this.lookUpEditAktywneSrodowiskoKSeF.Size = new System.Drawing.Size(241, 22);
            this.lookUpEditAktywneSrodowiskoKSeF.StyleController = this.layoutControlMain;
            this.lookUpEditAktywneSrodowiskoKSeF.TabIndex = 4;
            this.lookUpEditAktywneSrodowiskoKSeF.EditValueChanged += new System.EventHandler(this.lookUpEditAktywneSrodowiskoKSeF_EditValueChanged);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.tabbedControlGroup});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupMain.Size = new System.Drawing.Size(500, 774);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 738);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(474, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroup
            // 
            this.tabbedControlGroup.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup.Name = "tabbedControlGroup";
            this.tabbedControlGroup.SelectedTabPage = this.layoutControlGroupKonfiguracja;
            this.tabbedControlGroup.SelectedTabPageIndex = 0;
            this.tabbedControlGroup.Size = new System.Drawing.Size(474, 738);
            this.tabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupKonfiguracja,
            this.layoutControlGroupInneUstawienia});
            this.tabbedControlGroup.Text = "Zakładki";
            // 
            // layoutControlGroupKonfiguracja
            // 
            this.layoutControlGroupKonfiguracja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAktywneSrodowiskoKSeF,
            this.layoutControlItemFASchema,
            this.layoutControlItem1,
            this.layoutControlGroupENVT,
            this.layoutControlGroupENVD,
            this.layoutControlGroupENVP,
            this.layoutControlItemContextIdentifier,
            this.layoutControlItemContextIdentifierType,
            this.layoutControlItemAuthType,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.layoutControlItem6});
            this.layoutControlGroupKonfiguracja.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKonfiguracja.Name = "layoutControlGroupKonfiguracja";
            this.layoutControlGroupKonfiguracja.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupKonfiguracja.Size = new System.Drawing.Size(444, 681);
            this.layoutControlGroupKonfiguracja.Text = "Konfiguracja";
            // 
            // layoutControlItemAktywneSrodowiskoKSeF
            // 
            this.layoutControlItemAktywneSrodowiskoKSeF.Control = this.lookUpEditAktywneSrodowiskoKSeF;
            this.layoutControlItemAktywneSrodowiskoKSeF.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemAktywneSrodowiskoKSeF.Name = "layoutControlItemAktywneSrodowiskoKSeF";
            this.layoutControlItemAktywneSrodowiskoKSeF.Size = new System.Drawing.Size(444, 28);
            this.layoutControlItemAktywneSrodowiskoKSeF.Text = "Aktywne środowisko";
            this.layoutControlItemAktywneSrodowiskoKSeF.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItemFASchema
            // 
            this.layoutControlItemFASchema.Control = this.textEditFASchema;
            this.layoutControlItemFASchema.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItemFASchema.Name = "layoutControlItemFASchema";
            this.layoutControlItemFASchema.Size = new System.Drawing.Size(444, 28);
            this.layoutControlItemFASchema.Text = "Wersja struktury FA";
            this.layoutControlItemFASchema.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditWlaczObslugeKSeF;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(444, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroupENVT
            // 
            this.layoutControlGroupENVT.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTokenTEST,
            this.layoutControlItem4,
            this.layoutControlItem7});
            this.layoutControlGroupENVT.Location = new System.Drawing.Point(0, 170);
            this.layoutControlGroupENVT.Name = "layoutControlGroupENVT";
            this.layoutControlGroupENVT.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupENVT.Size = new System.Drawing.Size(444, 145);
            this.layoutControlGroupENVT.Text = "Środowisko testowe (integracyjne)";
            // 
            // layoutControlItemTokenTEST
            // 
            this.layoutControlItemTokenTEST.Control = this.textEditTokenTEST;
            this.layoutControlItemTokenTEST.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTokenTEST.Name = "layoutControlItemTokenTEST";
            this.layoutControlItemTokenTEST.Size = new System.Drawing.Size(414, 28);
            this.layoutControlItemTokenTEST.Text = "Token";
            this.layoutControlItemTokenTEST.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.toggleSwitchCertType2TEST;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.toggleSwitchCertType1TEST;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroupENVD
            // 
            this.layoutControlGroupENVD.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTokenDEMO,
            this.layoutControlItem3,
            this.layoutControlItem8});
            this.layoutControlGroupENVD.Location = new System.Drawing.Point(0, 315);
            this.layoutControlGroupENVD.Name = "layoutControlGroupENVD";
            this.layoutControlGroupENVD.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupENVD.Size = new System.Drawing.Size(444, 145);
            this.layoutControlGroupENVD.Text = "Środowisko demonstracyjne (przedprodukcyjne)";
            // 
            // layoutControlItemTokenDEMO
            // 
            this.layoutControlItemTokenDEMO.Control = this.textEditTokenDEMO;
            this.layoutControlItemTokenDEMO.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTokenDEMO.Name = "layoutControlItemTokenDEMO";
            this.layoutControlItemTokenDEMO.Size = new System.Drawing.Size(414, 28);
            this.layoutControlItemTokenDEMO.Text = "Token";
            this.layoutControlItemTokenDEMO.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.toggleSwitchCertType2DEMO;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.toggleSwitchCertType1DEMO;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlGroupENVP
            // 
            this.layoutControlGroupENVP.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTokenPROD,
            this.layoutControlItem5,
            this.layoutControlItem9});
            this.layoutControlGroupENVP.Location = new System.Drawing.Point(0, 460);
            this.layoutControlGroupENVP.Name = "layoutControlGroupENVP";
            this.layoutControlGroupENVP.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupENVP.Size = new System.Drawing.Size(444, 145);
            this.layoutControlGroupENVP.Text = "Środowisko produkcyjne";
            // 
            // layoutControlItemTokenPROD
            // 
            this.layoutControlItemTokenPROD.Control = this.textEditTokenPROD;
            this.layoutControlItemTokenPROD.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTokenPROD.Name = "layoutControlItemTokenPROD";
            this.layoutControlItemTokenPROD.Size = new System.Drawing.Size(414, 28);
            this.layoutControlItemTokenPROD.Text = "Token";
            this.layoutControlItemTokenPROD.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.toggleSwitchCertType2PROD;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.toggleSwitchCertType1PROD;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(414, 32);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItemContextIdentifier
            // 
            this.layoutControlItemContextIdentifier.Control = this.textEditContextIdentifier;
            this.layoutControlItemContextIdentifier.Location = new System.Drawing.Point(0, 110);
            this.layoutControlItemContextIdentifier.Name = "layoutControlItemContextIdentifier";
            this.layoutControlItemContextIdentifier.Size = new System.Drawing.Size(444, 28);
            this.layoutControlItemContextIdentifier.Text = "Identyfikator kontekstu";
            this.layoutControlItemContextIdentifier.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItemContextIdentifierType
            // 
            this.layoutControlItemContextIdentifierType.Control = this.comboBoxEditContextIdentifierType;
            this.layoutControlItemContextIdentifierType.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItemContextIdentifierType.Name = "layoutControlItemContextIdentifierType";
            this.layoutControlItemContextIdentifierType.Size = new System.Drawing.Size(444, 28);
            this.layoutControlItemContextIdentifierType.Text = "Typ identyfikatora kontekstu";
            this.layoutControlItemContextIdentifierType.TextSize = new System.Drawing.Size(193, 16);
            // 
            // layoutControlItemAuthType
            // 
            this.layoutControlItemAuthType.Control = this.radioGroupAuthType;
            this.layoutControlItemAuthType.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItemAuthType.MinSize = new System.Drawing.Size(220, 32);
            this.layoutControlItemAuthType.Name = "layoutControlItemAuthType";
            this.layoutControlItemAuthType.Size = new System.Drawing.Size(444, 32);
            this.layoutControlItemAuthType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAuthType.Text = "Uwierzytelnianie";
            this.layoutControlItemAuthType.TextSize = new System.Drawing.Size(193, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 671);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(444, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonLoadCertType2;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 638);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(444, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.simpleButtonLoadCertType1;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 605);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(444, 33);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlGroupInneUstawienia
            // 
            this.layoutControlGroupInneUstawienia.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemInvoiceStatusDelay,
            this.emptySpaceItem3});
            this.layoutControlGroupInneUstawienia.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupInneUstawienia.Name = "layoutControlGroupInneUstawienia";
            this.layoutControlGroupInneUstawienia.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupInneUstawienia.Size = new System.Drawing.Size(444, 681);
            this.layoutControlGroupInneUstawienia.Text = "Inne ustawienia";
            // 
            // textEditInvoiceStatusDelay
            // 
            this.textEditInvoiceStatusDelay.Location = new System.Drawing.Point(228, 58);
            this.textEditInvoiceStatusDelay.Name = "textEditInvoiceStatusDelay";
            this.textEditInvoiceStatusDelay.Size = new System.Drawing.Size(241, 22);
            this.textEditInvoiceStatusDelay.StyleController = this.layoutControlMain;
            this.textEditInvoiceStatusDelay.TabIndex = 23;
            // 
            // layoutControlItemInvoiceStatusDelay
            // 
            this.layoutControlItemInvoiceStatusDelay.Control = this.textEditInvoiceStatusDelay;
            this.layoutControlItemInvoiceStatusDelay.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemInvoiceStatusDelay.Name = "layoutControlItemInvoiceStatusDelay";
            this.layoutControlItemInvoiceStatusDelay.Size = new System.Drawing.Size(444, 28);
            this.layoutControlItemInvoiceStatusDelay.Text = "Opóźnienie pobrania statusu (ms)";
            this.layoutControlItemInvoiceStatusDelay.TextSize = new System.Drawing.Size(193, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(444, 653);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlKSeFSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKSeFSettings";
            this.Size = new System.Drawing.Size(521, 604);
            this.Load += new System.EventHandler(this.XtraUserControlKSeFSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1PROD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1DEMO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType1TEST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuthType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2PROD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2DEMO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCertType2TEST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditContextIdentifierType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditContextIdentifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenPROD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWlaczObslugeKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFASchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenDEMO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTokenTEST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAktywneSrodowiskoKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKonfiguracja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAktywneSrodowiskoKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFASchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenTEST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenDEMO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupENVP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTokenPROD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemContextIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemContextIdentifierType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAuthType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInneUstawienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvoiceStatusDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInvoiceStatusDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit textEditTokenTEST;
        private DevExpress.XtraEditors.TextEdit textEditTokenDEMO;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAktywneSrodowiskoKSeF;
        private DevExpress.XtraEditors.TextEdit textEditFASchema;
        private DevExpress.XtraEditors.CheckEdit checkEditWlaczObslugeKSeF;
        private DevExpress.XtraEditors.TextEdit textEditTokenPROD;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLoadCertType2;
        private DevExpress.XtraEditors.TextEdit textEditContextIdentifier;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditContextIdentifierType;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType2TEST;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType2DEMO;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType2PROD;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLoadCertType1;
        private DevExpress.XtraEditors.RadioGroup radioGroupAuthType;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType1TEST;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType1DEMO;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCertType1PROD;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInneUstawienia;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKonfiguracja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAktywneSrodowiskoKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFASchema;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupENVT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTokenTEST;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupENVD;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTokenDEMO;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupENVP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTokenPROD;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemContextIdentifier;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemContextIdentifierType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAuthType;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.TextEdit textEditInvoiceStatusDelay;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInvoiceStatusDelay;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
