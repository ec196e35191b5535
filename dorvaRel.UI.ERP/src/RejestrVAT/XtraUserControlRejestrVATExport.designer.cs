namespace dorvaRel.UI.ERP.RejestrVAT
{
    partial class XtraUserControlRejestrVATExport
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
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlDeklaracjaJPKVAT = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditKorektaNumer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditKorekta = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonPreview = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditKwartal = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditMiesiac = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRok = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditDataDo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataOd = new DevExpress.XtraEditors.DateEdit();
            this.xtraUserControlPodmiot1 = new dorvaRel.UI.ERP.JPK.XtraUserControlPodmiot();
            this.textEditDomyslnyKodWaluty = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditOutputFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOutputFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupJPK_VATDane = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemKorekta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKorektaNumer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupEwidencja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDataPoczatkowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataKoncowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDomyslnyKodWaluty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDeklaracja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRok = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMiesiac = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwartal = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPodmiotInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPodmiot = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItemStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKorektaNumer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKorekta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKwartal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMiesiac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomyslnyKodWaluty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_VATDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorekta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaNumer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEwidencja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyKodWaluty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDeklaracja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwartal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEdytorDeklaracjiJPKVATPodglad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEdytorDeklaracjiJPKVATInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.labelControlDeklaracjaJPKVAT);
            this.layoutControlMain.Controls.Add(this.comboBoxEditKorektaNumer);
            this.layoutControlMain.Controls.Add(this.checkEditKorekta);
            this.layoutControlMain.Controls.Add(this.simpleButtonPreview);
            this.layoutControlMain.Controls.Add(this.comboBoxEditKwartal);
            this.layoutControlMain.Controls.Add(this.comboBoxEditMiesiac);
            this.layoutControlMain.Controls.Add(this.comboBoxEditRok);
            this.layoutControlMain.Controls.Add(this.dateEditDataDo);
            this.layoutControlMain.Controls.Add(this.dateEditDataOd);
            this.layoutControlMain.Controls.Add(this.xtraUserControlPodmiot1);
            this.layoutControlMain.Controls.Add(this.textEditDomyslnyKodWaluty);
            this.layoutControlMain.Controls.Add(this.simpleButtonExport);
            this.layoutControlMain.Controls.Add(this.buttonEditOutputFile);
            this.layoutControlMain.Controls.Add(this.comboBoxEditEncoding);
            this.layoutControlMain.Controls.Add(this.comboBoxEditFormat);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(451, 12, 250, 350);
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(525, 368);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // labelControlDeklaracjaJPKVAT
            // 
            this.labelControlDeklaracjaJPKVAT.Location = new System.Drawing.Point(225, 401);
            this.labelControlDeklaracjaJPKVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlDeklaracjaJPKVAT.Name = "labelControlDeklaracjaJPKVAT";
            this.labelControlDeklaracjaJPKVAT.Size = new System.Drawing.Size(263, 16);
            this.labelControlDeklaracjaJPKVAT.StyleController = this.layoutControlMain;
            this.labelControlDeklaracjaJPKVAT.TabIndex = 18;
            this.labelControlDeklaracjaJPKVAT.Text = "Uwaga: wypełnij i zaakceptuj deklarację VAT.";
            // 
            // comboBoxEditKorektaNumer
            // 
            this.comboBoxEditKorektaNumer.EditValue = "1";
            this.comboBoxEditKorektaNumer.Enabled = false;
            this.comboBoxEditKorektaNumer.Location = new System.Drawing.Point(397, 3);
            this.comboBoxEditKorektaNumer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditKorektaNumer.Name = "comboBoxEditKorektaNumer";
            this.comboBoxEditKorektaNumer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditKorektaNumer.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEditKorektaNumer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditKorektaNumer.Size = new System.Drawing.Size(76, 22);
            this.comboBoxEditKorektaNumer.StyleController = this.layoutControlMain;
            this.comboBoxEditKorektaNumer.TabIndex = 17;
            // 
            // checkEditKorekta
            // 
            this.checkEditKorekta.Location = new System.Drawing.Point(31, 3);
            this.checkEditKorekta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditKorekta.Name = "checkEditKorekta";
            this.checkEditKorekta.Properties.Caption = "Cel złożenia: Korekta pliku pierwotnego";
            this.checkEditKorekta.Size = new System.Drawing.Size(248, 20);
            this.checkEditKorekta.StyleController = this.layoutControlMain;
            this.checkEditKorekta.TabIndex = 16;
            this.checkEditKorekta.CheckedChanged += new System.EventHandler(this.checkEditKorekta_CheckedChanged);
            // 
            // simpleButtonPreview
            // 
            this.simpleButtonPreview.Location = new System.Drawing.Point(225, 423);
            this.simpleButtonPreview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonPreview.Name = "simpleButtonPreview";
            this.simpleButtonPreview.Size = new System.Drawing.Size(263, 27);
            this.simpleButtonPreview.StyleController = this.layoutControlMain;
            this.simpleButtonPreview.TabIndex = 15;
            this.simpleButtonPreview.Text = "Podgląd i edycja deklaracji VAT";
            this.simpleButtonPreview.Click += new System.EventHandler(this.simpleButtonPreview_Click);
            // 
            // comboBoxEditKwartal
            // 
            this.comboBoxEditKwartal.Location = new System.Drawing.Point(158, 278);
            this.comboBoxEditKwartal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditKwartal.Name = "comboBoxEditKwartal";
            this.comboBoxEditKwartal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditKwartal.Properties.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04"});
            this.comboBoxEditKwartal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditKwartal.Size = new System.Drawing.Size(300, 22);
            this.comboBoxEditKwartal.StyleController = this.layoutControlMain;
            this.comboBoxEditKwartal.TabIndex = 14;
            // 
            // comboBoxEditMiesiac
            // 
            this.comboBoxEditMiesiac.Location = new System.Drawing.Point(158, 250);
            this.comboBoxEditMiesiac.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditMiesiac.Name = "comboBoxEditMiesiac";
            this.comboBoxEditMiesiac.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditMiesiac.Properties.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12"});
            this.comboBoxEditMiesiac.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMiesiac.Size = new System.Drawing.Size(300, 22);
            this.comboBoxEditMiesiac.StyleController = this.layoutControlMain;
            this.comboBoxEditMiesiac.TabIndex = 13;
            // 
            // comboBoxEditRok
            // 
            this.comboBoxEditRok.Location = new System.Drawing.Point(158, 222);
            this.comboBoxEditRok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditRok.Name = "comboBoxEditRok";
            this.comboBoxEditRok.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRok.Properties.Items.AddRange(new object[] {
            "2020",
            "2021",
            "2022",
            "2023",
            "2024",
            "2025",
            "2026",
            "2027",
            "2028",
            "2029",
            "2030"});
            this.comboBoxEditRok.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRok.Size = new System.Drawing.Size(300, 22);
            this.comboBoxEditRok.StyleController = this.layoutControlMain;
            this.comboBoxEditRok.TabIndex = 12;
            // 
            // dateEditDataDo
            // 
            this.dateEditDataDo.EditValue = null;
            this.dateEditDataDo.Location = new System.Drawing.Point(158, 105);
            this.dateEditDataDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataDo.Name = "dateEditDataDo";
            this.dateEditDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataDo.Size = new System.Drawing.Size(300, 22);
            this.dateEditDataDo.StyleController = this.layoutControlMain;
            this.dateEditDataDo.TabIndex = 11;
            // 
            // dateEditDataOd
            // 
            this.dateEditDataOd.EditValue = null;
            this.dateEditDataOd.Location = new System.Drawing.Point(158, 77);
            this.dateEditDataOd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataOd.Name = "dateEditDataOd";
            this.dateEditDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOd.Size = new System.Drawing.Size(300, 22);
            this.dateEditDataOd.StyleController = this.layoutControlMain;
            this.dateEditDataOd.TabIndex = 10;
            // 
            // xtraUserControlPodmiot1
            // 
            this.xtraUserControlPodmiot1.Location = new System.Drawing.Point(31, 3);
            this.xtraUserControlPodmiot1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.xtraUserControlPodmiot1.Name = "xtraUserControlPodmiot1";
            this.xtraUserControlPodmiot1.Size = new System.Drawing.Size(442, 310);
            this.xtraUserControlPodmiot1.TabIndex = 9;
            // 
            // textEditDomyslnyKodWaluty
            // 
            this.textEditDomyslnyKodWaluty.Location = new System.Drawing.Point(158, 133);
            this.textEditDomyslnyKodWaluty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditDomyslnyKodWaluty.Name = "textEditDomyslnyKodWaluty";
            this.textEditDomyslnyKodWaluty.Properties.MaxLength = 3;
            this.textEditDomyslnyKodWaluty.Size = new System.Drawing.Size(300, 22);
            this.textEditDomyslnyKodWaluty.StyleController = this.layoutControlMain;
            this.textEditDomyslnyKodWaluty.TabIndex = 8;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.Location = new System.Drawing.Point(225, 368);
            this.simpleButtonExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(263, 27);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 7;
            this.simpleButtonExport.Text = "Eksportuj dane";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // buttonEditOutputFile
            // 
            this.buttonEditOutputFile.Location = new System.Drawing.Point(16, -67);
            this.buttonEditOutputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditOutputFile.Name = "buttonEditOutputFile";
            this.buttonEditOutputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditOutputFile.Size = new System.Drawing.Size(472, 22);
            this.buttonEditOutputFile.StyleController = this.layoutControlMain;
            this.buttonEditOutputFile.TabIndex = 6;
            this.buttonEditOutputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditOutputFile_ButtonClick);
            // 
            // comboBoxEditEncoding
            // 
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(16, -114);
            this.comboBoxEditEncoding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
            this.comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEncoding.Properties.Items.AddRange(new object[] {
            "utf-8",
            "utf-7",
            "windows-1250",
            "iso-8859-2",
            "ibm852"});
            this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(472, 22);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 5;
            // 
            // comboBoxEditFormat
            // 
            this.comboBoxEditFormat.Location = new System.Drawing.Point(16, -161);
            this.comboBoxEditFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditFormat.Name = "comboBoxEditFormat";
            this.comboBoxEditFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFormat.Properties.Items.AddRange(new object[] {
            "XML",
            "JPK_V7M (1)",
            "JPK_V7M (2)",
            "JPK_V7M (3)",
            "JPK_V7K (1)",
            "JPK_V7K (2)",
            "JPK_V7K (3)",
            "JPK_VAT (3)"});
            this.comboBoxEditFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditFormat.Size = new System.Drawing.Size(472, 22);
            this.comboBoxEditFormat.StyleController = this.layoutControlMain;
            this.comboBoxEditFormat.TabIndex = 4;
            this.comboBoxEditFormat.SelectedValueChanged += new System.EventHandler(this.comboBoxEditFormat_SelectedValueChanged);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFormat,
            this.layoutControlItemEncoding,
            this.layoutControlItemOutputFile,
            this.layoutControlItemExport,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.tabbedControlGroup1,
            this.simpleLabelItemStatus,
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad,
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(504, 672);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemFormat
            // 
            this.layoutControlItemFormat.Control = this.comboBoxEditFormat;
            this.layoutControlItemFormat.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFormat.Name = "layoutControlItemFormat";
            this.layoutControlItemFormat.Size = new System.Drawing.Size(478, 47);
            this.layoutControlItemFormat.Text = "Format eksportu";
            this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemFormat.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemEncoding
            // 
            this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
            this.layoutControlItemEncoding.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
            this.layoutControlItemEncoding.Size = new System.Drawing.Size(478, 47);
            this.layoutControlItemEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemEncoding.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemEncoding.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemOutputFile
            // 
            this.layoutControlItemOutputFile.Control = this.buttonEditOutputFile;
            this.layoutControlItemOutputFile.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemOutputFile.Name = "layoutControlItemOutputFile";
            this.layoutControlItemOutputFile.Size = new System.Drawing.Size(478, 47);
            this.layoutControlItemOutputFile.Text = "Plik docelowy";
            this.layoutControlItemOutputFile.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemOutputFile.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonExport;
            this.layoutControlItemExport.Location = new System.Drawing.Point(209, 548);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(269, 33);
            this.layoutControlItemExport.Text = "Eksportuj dane";
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 636);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(478, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 548);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(209, 88);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 141);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupJPK_VATDane;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(478, 385);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupJPK_VATDane,
            this.layoutControlGroupPodmiotInfo});
            // 
            // layoutControlGroupJPK_VATDane
            // 
            this.layoutControlGroupJPK_VATDane.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem4,
            this.layoutControlItemKorekta,
            this.layoutControlItemKorektaNumer,
            this.layoutControlGroupEwidencja,
            this.layoutControlGroupDeklaracja});
            this.layoutControlGroupJPK_VATDane.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupJPK_VATDane.Name = "layoutControlGroupJPK_VATDane";
            this.layoutControlGroupJPK_VATDane.Size = new System.Drawing.Size(448, 328);
            this.layoutControlGroupJPK_VATDane.Text = "Nagłówek JPK";
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 318);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(448, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemKorekta
            // 
            this.layoutControlItemKorekta.Control = this.checkEditKorekta;
            this.layoutControlItemKorekta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKorekta.Name = "layoutControlItemKorekta";
            this.layoutControlItemKorekta.Size = new System.Drawing.Size(254, 28);
            this.layoutControlItemKorekta.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKorekta.TextVisible = false;
            // 
            // layoutControlItemKorektaNumer
            // 
            this.layoutControlItemKorektaNumer.Control = this.comboBoxEditKorektaNumer;
            this.layoutControlItemKorektaNumer.Location = new System.Drawing.Point(254, 0);
            this.layoutControlItemKorektaNumer.Name = "layoutControlItemKorektaNumer";
            this.layoutControlItemKorektaNumer.Size = new System.Drawing.Size(194, 28);
            this.layoutControlItemKorektaNumer.Text = "Korekta nr";
            this.layoutControlItemKorektaNumer.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlGroupEwidencja
            // 
            this.layoutControlGroupEwidencja.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Tak", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, null, true, true, true, "Ewidencja", -1)});
            this.layoutControlGroupEwidencja.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupEwidencja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDataPoczatkowa,
            this.layoutControlItemDataKoncowa,
            this.layoutControlItemDomyslnyKodWaluty});
            this.layoutControlGroupEwidencja.Location = new System.Drawing.Point(0, 28);
            this.layoutControlGroupEwidencja.Name = "layoutControlGroupEwidencja";
            this.layoutControlGroupEwidencja.Size = new System.Drawing.Size(448, 145);
            this.layoutControlGroupEwidencja.Text = "Część ewidencyjna";
            // 
            // layoutControlItemDataPoczatkowa
            // 
            this.layoutControlItemDataPoczatkowa.Control = this.dateEditDataOd;
            this.layoutControlItemDataPoczatkowa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDataPoczatkowa.Name = "layoutControlItemDataPoczatkowa";
            this.layoutControlItemDataPoczatkowa.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemDataPoczatkowa.Text = "Data początkowa";
            this.layoutControlItemDataPoczatkowa.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemDataKoncowa
            // 
            this.layoutControlItemDataKoncowa.Control = this.dateEditDataDo;
            this.layoutControlItemDataKoncowa.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDataKoncowa.Name = "layoutControlItemDataKoncowa";
            this.layoutControlItemDataKoncowa.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemDataKoncowa.Text = "Data końcowa";
            this.layoutControlItemDataKoncowa.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemDomyslnyKodWaluty
            // 
            this.layoutControlItemDomyslnyKodWaluty.Control = this.textEditDomyslnyKodWaluty;
            this.layoutControlItemDomyslnyKodWaluty.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDomyslnyKodWaluty.Name = "layoutControlItemDomyslnyKodWaluty";
            this.layoutControlItemDomyslnyKodWaluty.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemDomyslnyKodWaluty.Text = "Kod waluty";
            this.layoutControlItemDomyslnyKodWaluty.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlGroupDeklaracja
            // 
            this.layoutControlGroupDeklaracja.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Tak", true, buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, null, true, true, true, "Deklaracja", -1)});
            this.layoutControlGroupDeklaracja.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupDeklaracja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRok,
            this.layoutControlItemMiesiac,
            this.layoutControlItemKwartal});
            this.layoutControlGroupDeklaracja.Location = new System.Drawing.Point(0, 173);
            this.layoutControlGroupDeklaracja.Name = "layoutControlGroupDeklaracja";
            this.layoutControlGroupDeklaracja.Size = new System.Drawing.Size(448, 145);
            this.layoutControlGroupDeklaracja.Text = "Część deklaracyjna";
            this.layoutControlGroupDeklaracja.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemRok
            // 
            this.layoutControlItemRok.Control = this.comboBoxEditRok;
            this.layoutControlItemRok.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRok.Name = "layoutControlItemRok";
            this.layoutControlItemRok.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemRok.Text = "Rok";
            this.layoutControlItemRok.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemMiesiac
            // 
            this.layoutControlItemMiesiac.Control = this.comboBoxEditMiesiac;
            this.layoutControlItemMiesiac.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemMiesiac.Name = "layoutControlItemMiesiac";
            this.layoutControlItemMiesiac.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemMiesiac.Text = "Miesiąc";
            this.layoutControlItemMiesiac.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemKwartal
            // 
            this.layoutControlItemKwartal.Control = this.comboBoxEditKwartal;
            this.layoutControlItemKwartal.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemKwartal.Name = "layoutControlItemKwartal";
            this.layoutControlItemKwartal.Size = new System.Drawing.Size(418, 28);
            this.layoutControlItemKwartal.Text = "Kwartał";
            this.layoutControlItemKwartal.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlGroupPodmiotInfo
            // 
            this.layoutControlGroupPodmiotInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.layoutControlItemPodmiot});
            this.layoutControlGroupPodmiotInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPodmiotInfo.Name = "layoutControlGroupPodmiotInfo";
            this.layoutControlGroupPodmiotInfo.Size = new System.Drawing.Size(448, 328);
            this.layoutControlGroupPodmiotInfo.Text = "Podmiot";
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 316);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(448, 12);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemPodmiot
            // 
            this.layoutControlItemPodmiot.Control = this.xtraUserControlPodmiot1;
            this.layoutControlItemPodmiot.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPodmiot.Name = "layoutControlItemPodmiot";
            this.layoutControlItemPodmiot.Size = new System.Drawing.Size(448, 316);
            this.layoutControlItemPodmiot.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPodmiot.TextVisible = false;
            // 
            // simpleLabelItemStatus
            // 
            this.simpleLabelItemStatus.AllowHotTrack = false;
            this.simpleLabelItemStatus.Location = new System.Drawing.Point(0, 526);
            this.simpleLabelItemStatus.Name = "simpleLabelItemStatus";
            this.simpleLabelItemStatus.Size = new System.Drawing.Size(478, 22);
            this.simpleLabelItemStatus.Text = "Gotowy.";
            this.simpleLabelItemStatus.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemEdytorDeklaracjiJPKVATPodglad
            // 
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Control = this.simpleButtonPreview;
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Location = new System.Drawing.Point(209, 603);
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Name = "layoutControlItemEdytorDeklaracjiJPKVATPodglad";
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Size = new System.Drawing.Size(269, 33);
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Text = "Podgląd";
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.TextVisible = false;
            this.layoutControlItemEdytorDeklaracjiJPKVATPodglad.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemEdytorDeklaracjiJPKVATInfo
            // 
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Control = this.labelControlDeklaracjaJPKVAT;
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Location = new System.Drawing.Point(209, 581);
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Name = "layoutControlItemEdytorDeklaracjiJPKVATInfo";
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Size = new System.Drawing.Size(269, 22);
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Text = "Plik JPK_V7M / JPK_V7K wymaga wypełnienia deklaracji VAT";
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.TextVisible = false;
            this.layoutControlItemEdytorDeklaracjiJPKVATInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlRejestrVATExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlRejestrVATExport";
            this.Size = new System.Drawing.Size(525, 368);
            this.Load += new System.EventHandler(this.XtraUserControlDokumentyRejestrVAT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKorektaNumer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKorekta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKwartal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMiesiac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomyslnyKodWaluty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_VATDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorekta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaNumer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEwidencja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyKodWaluty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDeklaracja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwartal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEdytorDeklaracjiJPKVATPodglad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEdytorDeklaracjiJPKVATInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.ButtonEdit buttonEditOutputFile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private JPK.XtraUserControlPodmiot xtraUserControlPodmiot1;
        private DevExpress.XtraEditors.TextEdit textEditDomyslnyKodWaluty;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPodmiot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupJPK_VATDane;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyKodWaluty;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemStatus;
        private DevExpress.XtraEditors.DateEdit dateEditDataDo;
        private DevExpress.XtraEditors.DateEdit dateEditDataOd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataPoczatkowa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataKoncowa;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRok;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRok;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMiesiac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMiesiac;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditKwartal;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwartal;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPreview;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEdytorDeklaracjiJPKVATPodglad;
        private DevExpress.XtraEditors.CheckEdit checkEditKorekta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKorekta;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditKorektaNumer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKorektaNumer;
        private DevExpress.XtraEditors.LabelControl labelControlDeklaracjaJPKVAT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEdytorDeklaracjiJPKVATInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupEwidencja;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDeklaracja;
    }
}
