namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    partial class XtraUserControlEwPrzychodowExport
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraUserControlEwPrzychodowExport));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.lookUpEditCelZlozenia = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditKasowyPIT = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditWalidacjaXML = new DevExpress.XtraEditors.CheckEdit();
            this.memoEditWalidacjaXMLBledy = new DevExpress.XtraEditors.MemoEdit();
            this.memoEditInformacje = new DevExpress.XtraEditors.MemoEdit();
            this.checkEditDolaczWykazST = new DevExpress.XtraEditors.CheckEdit();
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
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupJPK_EWPNaglowek = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDataPoczatkowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataKoncowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDomyslnyKodWaluty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKasowyPIT = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCelZlozenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPodmiotInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPodmiot = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWalidacjaXML = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemWalidacjaXMLBledy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWalidacjaXML = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItemStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItemDolaczWST = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCelZlozenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKasowyPIT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWalidacjaXML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWalidacjaXMLBledy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformacje.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDolaczWykazST.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_EWPNaglowek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyKodWaluty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKasowyPIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCelZlozenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWalidacjaXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXMLBledy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDolaczWST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.lookUpEditCelZlozenia);
            this.layoutControlMain.Controls.Add(this.checkEditKasowyPIT);
            this.layoutControlMain.Controls.Add(this.checkEditWalidacjaXML);
            this.layoutControlMain.Controls.Add(this.memoEditWalidacjaXMLBledy);
            this.layoutControlMain.Controls.Add(this.memoEditInformacje);
            this.layoutControlMain.Controls.Add(this.checkEditDolaczWykazST);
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
            this.layoutControlMain.Size = new System.Drawing.Size(471, 393);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // lookUpEditCelZlozenia
            // 
            this.lookUpEditCelZlozenia.Location = new System.Drawing.Point(143, 90);
            this.lookUpEditCelZlozenia.Name = "lookUpEditCelZlozenia";
            this.lookUpEditCelZlozenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditCelZlozenia.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Cel zlożenia", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditCelZlozenia.Properties.NullText = "";
            this.lookUpEditCelZlozenia.Properties.PopupSizeable = false;
            this.lookUpEditCelZlozenia.Size = new System.Drawing.Size(276, 22);
            this.lookUpEditCelZlozenia.StyleController = this.layoutControlMain;
            this.lookUpEditCelZlozenia.TabIndex = 17;
            // 
            // checkEditKasowyPIT
            // 
            this.checkEditKasowyPIT.Location = new System.Drawing.Point(143, 36);
            this.checkEditKasowyPIT.Name = "checkEditKasowyPIT";
            this.checkEditKasowyPIT.Properties.Caption = "Tak";
            this.checkEditKasowyPIT.Size = new System.Drawing.Size(276, 20);
            this.checkEditKasowyPIT.StyleController = this.layoutControlMain;
            this.checkEditKasowyPIT.TabIndex = 16;
            // 
            // checkEditWalidacjaXML
            // 
            this.checkEditWalidacjaXML.EditValue = true;
            this.checkEditWalidacjaXML.Location = new System.Drawing.Point(31, -20);
            this.checkEditWalidacjaXML.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditWalidacjaXML.Name = "checkEditWalidacjaXML";
            this.checkEditWalidacjaXML.Properties.Caption = "Przeprowadź walidację XML";
            this.checkEditWalidacjaXML.Size = new System.Drawing.Size(388, 20);
            this.checkEditWalidacjaXML.StyleController = this.layoutControlMain;
            this.checkEditWalidacjaXML.TabIndex = 15;
            // 
            // memoEditWalidacjaXMLBledy
            // 
            this.memoEditWalidacjaXMLBledy.Location = new System.Drawing.Point(31, 25);
            this.memoEditWalidacjaXMLBledy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditWalidacjaXMLBledy.Name = "memoEditWalidacjaXMLBledy";
            this.memoEditWalidacjaXMLBledy.Size = new System.Drawing.Size(388, 272);
            this.memoEditWalidacjaXMLBledy.StyleController = this.layoutControlMain;
            this.memoEditWalidacjaXMLBledy.TabIndex = 14;
            // 
            // memoEditInformacje
            // 
            this.memoEditInformacje.EditValue = resources.GetString("memoEditInformacje.EditValue");
            this.memoEditInformacje.Location = new System.Drawing.Point(143, 118);
            this.memoEditInformacje.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditInformacje.Name = "memoEditInformacje";
            this.memoEditInformacje.Properties.LinesCount = 6;
            this.memoEditInformacje.Size = new System.Drawing.Size(276, 169);
            this.memoEditInformacje.StyleController = this.layoutControlMain;
            this.memoEditInformacje.TabIndex = 13;
            // 
            // checkEditDolaczWykazST
            // 
            this.checkEditDolaczWykazST.Location = new System.Drawing.Point(16, -88);
            this.checkEditDolaczWykazST.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditDolaczWykazST.Name = "checkEditDolaczWykazST";
            this.checkEditDolaczWykazST.Properties.Caption = "Dołącz wykaz środków trwałych (dotyczy tylko formatu JPK_EWP (3))";
            this.checkEditDolaczWykazST.Size = new System.Drawing.Size(418, 20);
            this.checkEditDolaczWykazST.StyleController = this.layoutControlMain;
            this.checkEditDolaczWykazST.TabIndex = 12;
            // 
            // dateEditDataDo
            // 
            this.dateEditDataDo.EditValue = null;
            this.dateEditDataDo.Location = new System.Drawing.Point(143, 8);
            this.dateEditDataDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataDo.Name = "dateEditDataDo";
            this.dateEditDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataDo.Size = new System.Drawing.Size(276, 22);
            this.dateEditDataDo.StyleController = this.layoutControlMain;
            this.dateEditDataDo.TabIndex = 11;
            // 
            // dateEditDataOd
            // 
            this.dateEditDataOd.EditValue = null;
            this.dateEditDataOd.Location = new System.Drawing.Point(143, -20);
            this.dateEditDataOd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataOd.Name = "dateEditDataOd";
            this.dateEditDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOd.Size = new System.Drawing.Size(276, 22);
            this.dateEditDataOd.StyleController = this.layoutControlMain;
            this.dateEditDataOd.TabIndex = 10;
            // 
            // xtraUserControlPodmiot1
            // 
            this.xtraUserControlPodmiot1.Location = new System.Drawing.Point(31, -20);
            this.xtraUserControlPodmiot1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.xtraUserControlPodmiot1.Name = "xtraUserControlPodmiot1";
            this.xtraUserControlPodmiot1.Size = new System.Drawing.Size(388, 307);
            this.xtraUserControlPodmiot1.TabIndex = 9;
            // 
            // textEditDomyslnyKodWaluty
            // 
            this.textEditDomyslnyKodWaluty.Location = new System.Drawing.Point(143, 62);
            this.textEditDomyslnyKodWaluty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditDomyslnyKodWaluty.Name = "textEditDomyslnyKodWaluty";
            this.textEditDomyslnyKodWaluty.Properties.MaxLength = 3;
            this.textEditDomyslnyKodWaluty.Size = new System.Drawing.Size(276, 22);
            this.textEditDomyslnyKodWaluty.StyleController = this.layoutControlMain;
            this.textEditDomyslnyKodWaluty.TabIndex = 8;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.Location = new System.Drawing.Point(229, 340);
            this.simpleButtonExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(205, 27);
            this.simpleButtonExport.StyleController = this.layoutControlMain;
            this.simpleButtonExport.TabIndex = 7;
            this.simpleButtonExport.Text = "Eksportuj dane";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            // 
            // buttonEditOutputFile
            // 
            this.buttonEditOutputFile.Location = new System.Drawing.Point(16, -116);
            this.buttonEditOutputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditOutputFile.Name = "buttonEditOutputFile";
            this.buttonEditOutputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditOutputFile.Size = new System.Drawing.Size(418, 22);
            this.buttonEditOutputFile.StyleController = this.layoutControlMain;
            this.buttonEditOutputFile.TabIndex = 6;
            this.buttonEditOutputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditOutputFile_ButtonClick);
            // 
            // comboBoxEditEncoding
            // 
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(16, -163);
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
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(418, 22);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 5;
            // 
            // comboBoxEditFormat
            // 
            this.comboBoxEditFormat.Location = new System.Drawing.Point(16, -210);
            this.comboBoxEditFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditFormat.Name = "comboBoxEditFormat";
            this.comboBoxEditFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFormat.Properties.Items.AddRange(new object[] {
            "XML",
            "JPK_EWP (1)",
            "JPK_EWP (2)",
            "JPK_EWP (3)",
            "JPK_EWP (4)"});
            this.comboBoxEditFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditFormat.Size = new System.Drawing.Size(418, 22);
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
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.tabbedControlGroup1,
            this.simpleLabelItemStatus,
            this.layoutControlItemDolaczWST});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(450, 638);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemFormat
            // 
            this.layoutControlItemFormat.Control = this.comboBoxEditFormat;
            this.layoutControlItemFormat.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFormat.Name = "layoutControlItemFormat";
            this.layoutControlItemFormat.Size = new System.Drawing.Size(424, 47);
            this.layoutControlItemFormat.Text = "Format eksportu";
            this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemFormat.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemEncoding
            // 
            this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
            this.layoutControlItemEncoding.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
            this.layoutControlItemEncoding.Size = new System.Drawing.Size(424, 47);
            this.layoutControlItemEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemEncoding.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEncoding.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemOutputFile
            // 
            this.layoutControlItemOutputFile.Control = this.buttonEditOutputFile;
            this.layoutControlItemOutputFile.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemOutputFile.Name = "layoutControlItemOutputFile";
            this.layoutControlItemOutputFile.Size = new System.Drawing.Size(424, 47);
            this.layoutControlItemOutputFile.Text = "Plik docelowy";
            this.layoutControlItemOutputFile.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemOutputFile.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonExport;
            this.layoutControlItem1.Location = new System.Drawing.Point(213, 569);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(211, 33);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 602);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(424, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 569);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(213, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 167);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupJPK_EWPNaglowek;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(424, 380);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupJPK_EWPNaglowek,
            this.layoutControlGroupPodmiotInfo,
            this.layoutControlGroupWalidacjaXML});
            // 
            // layoutControlGroupJPK_EWPNaglowek
            // 
            this.layoutControlGroupJPK_EWPNaglowek.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem4,
            this.layoutControlItemDataPoczatkowa,
            this.layoutControlItemDataKoncowa,
            this.layoutControlItemInfo,
            this.layoutControlItemDomyslnyKodWaluty,
            this.layoutControlItemKasowyPIT,
            this.layoutControlItemCelZlozenia});
            this.layoutControlGroupJPK_EWPNaglowek.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupJPK_EWPNaglowek.Name = "layoutControlGroupJPK_EWPNaglowek";
            this.layoutControlGroupJPK_EWPNaglowek.Size = new System.Drawing.Size(394, 323);
            this.layoutControlGroupJPK_EWPNaglowek.Text = "Nagłówek JPK_EWP";
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 313);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(394, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDataPoczatkowa
            // 
            this.layoutControlItemDataPoczatkowa.Control = this.dateEditDataOd;
            this.layoutControlItemDataPoczatkowa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDataPoczatkowa.Name = "layoutControlItemDataPoczatkowa";
            this.layoutControlItemDataPoczatkowa.Size = new System.Drawing.Size(394, 28);
            this.layoutControlItemDataPoczatkowa.Text = "Data początkowa";
            this.layoutControlItemDataPoczatkowa.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemDataKoncowa
            // 
            this.layoutControlItemDataKoncowa.Control = this.dateEditDataDo;
            this.layoutControlItemDataKoncowa.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDataKoncowa.Name = "layoutControlItemDataKoncowa";
            this.layoutControlItemDataKoncowa.Size = new System.Drawing.Size(394, 28);
            this.layoutControlItemDataKoncowa.Text = "Data końcowa";
            this.layoutControlItemDataKoncowa.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemInfo
            // 
            this.layoutControlItemInfo.Control = this.memoEditInformacje;
            this.layoutControlItemInfo.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItemInfo.Name = "layoutControlItemInfo";
            this.layoutControlItemInfo.Size = new System.Drawing.Size(394, 175);
            this.layoutControlItemInfo.Text = "Informacje";
            this.layoutControlItemInfo.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemDomyslnyKodWaluty
            // 
            this.layoutControlItemDomyslnyKodWaluty.Control = this.textEditDomyslnyKodWaluty;
            this.layoutControlItemDomyslnyKodWaluty.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItemDomyslnyKodWaluty.Name = "layoutControlItemDomyslnyKodWaluty";
            this.layoutControlItemDomyslnyKodWaluty.Size = new System.Drawing.Size(394, 28);
            this.layoutControlItemDomyslnyKodWaluty.Text = "Kod waluty";
            this.layoutControlItemDomyslnyKodWaluty.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemKasowyPIT
            // 
            this.layoutControlItemKasowyPIT.Control = this.checkEditKasowyPIT;
            this.layoutControlItemKasowyPIT.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemKasowyPIT.Name = "layoutControlItemKasowyPIT";
            this.layoutControlItemKasowyPIT.Size = new System.Drawing.Size(394, 26);
            this.layoutControlItemKasowyPIT.Text = "Kasowy PIT";
            this.layoutControlItemKasowyPIT.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemCelZlozenia
            // 
            this.layoutControlItemCelZlozenia.Control = this.lookUpEditCelZlozenia;
            this.layoutControlItemCelZlozenia.Location = new System.Drawing.Point(0, 110);
            this.layoutControlItemCelZlozenia.Name = "layoutControlItemCelZlozenia";
            this.layoutControlItemCelZlozenia.Size = new System.Drawing.Size(394, 28);
            this.layoutControlItemCelZlozenia.Text = "Cel złożenia";
            this.layoutControlItemCelZlozenia.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlGroupPodmiotInfo
            // 
            this.layoutControlGroupPodmiotInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.layoutControlItemPodmiot});
            this.layoutControlGroupPodmiotInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPodmiotInfo.Name = "layoutControlGroupPodmiotInfo";
            this.layoutControlGroupPodmiotInfo.Size = new System.Drawing.Size(394, 323);
            this.layoutControlGroupPodmiotInfo.Text = "Podmiot";
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 313);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(394, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemPodmiot
            // 
            this.layoutControlItemPodmiot.Control = this.xtraUserControlPodmiot1;
            this.layoutControlItemPodmiot.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPodmiot.Name = "layoutControlItemPodmiot";
            this.layoutControlItemPodmiot.Size = new System.Drawing.Size(394, 313);
            this.layoutControlItemPodmiot.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPodmiot.TextVisible = false;
            // 
            // layoutControlGroupWalidacjaXML
            // 
            this.layoutControlGroupWalidacjaXML.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemWalidacjaXMLBledy,
            this.layoutControlItemWalidacjaXML});
            this.layoutControlGroupWalidacjaXML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupWalidacjaXML.Name = "layoutControlGroupWalidacjaXML";
            this.layoutControlGroupWalidacjaXML.Size = new System.Drawing.Size(394, 323);
            this.layoutControlGroupWalidacjaXML.Text = "Walidacja XML";
            // 
            // layoutControlItemWalidacjaXMLBledy
            // 
            this.layoutControlItemWalidacjaXMLBledy.Control = this.memoEditWalidacjaXMLBledy;
            this.layoutControlItemWalidacjaXMLBledy.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemWalidacjaXMLBledy.Name = "layoutControlItemWalidacjaXMLBledy";
            this.layoutControlItemWalidacjaXMLBledy.Size = new System.Drawing.Size(394, 297);
            this.layoutControlItemWalidacjaXMLBledy.Text = "Błędy walidacji:";
            this.layoutControlItemWalidacjaXMLBledy.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemWalidacjaXMLBledy.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemWalidacjaXML
            // 
            this.layoutControlItemWalidacjaXML.Control = this.checkEditWalidacjaXML;
            this.layoutControlItemWalidacjaXML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemWalidacjaXML.Name = "layoutControlItemWalidacjaXML";
            this.layoutControlItemWalidacjaXML.Size = new System.Drawing.Size(394, 26);
            this.layoutControlItemWalidacjaXML.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWalidacjaXML.TextVisible = false;
            // 
            // simpleLabelItemStatus
            // 
            this.simpleLabelItemStatus.AllowHotTrack = false;
            this.simpleLabelItemStatus.Location = new System.Drawing.Point(0, 547);
            this.simpleLabelItemStatus.Name = "simpleLabelItemStatus";
            this.simpleLabelItemStatus.Size = new System.Drawing.Size(424, 22);
            this.simpleLabelItemStatus.Text = "Gotowy.";
            this.simpleLabelItemStatus.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemDolaczWST
            // 
            this.layoutControlItemDolaczWST.Control = this.checkEditDolaczWykazST;
            this.layoutControlItemDolaczWST.Location = new System.Drawing.Point(0, 141);
            this.layoutControlItemDolaczWST.Name = "layoutControlItemDolaczWST";
            this.layoutControlItemDolaczWST.Size = new System.Drawing.Size(424, 26);
            this.layoutControlItemDolaczWST.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDolaczWST.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlEwPrzychodowExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlEwPrzychodowExport";
            this.Size = new System.Drawing.Size(471, 393);
            this.Load += new System.EventHandler(this.XtraUserControlKPIRExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCelZlozenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKasowyPIT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWalidacjaXML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWalidacjaXMLBledy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformacje.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDolaczWykazST.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_EWPNaglowek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyKodWaluty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKasowyPIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCelZlozenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWalidacjaXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXMLBledy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDolaczWST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.ButtonEdit buttonEditOutputFile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private dorvaRel.UI.ERP.JPK.XtraUserControlPodmiot xtraUserControlPodmiot1;
        private DevExpress.XtraEditors.TextEdit textEditDomyslnyKodWaluty;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPodmiot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupJPK_EWPNaglowek;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyKodWaluty;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemStatus;
        private DevExpress.XtraEditors.DateEdit dateEditDataDo;
        private DevExpress.XtraEditors.DateEdit dateEditDataOd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataPoczatkowa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataKoncowa;
        private DevExpress.XtraEditors.CheckEdit checkEditDolaczWykazST;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDolaczWST;
        private DevExpress.XtraEditors.MemoEdit memoEditInformacje;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWalidacjaXML;
        private DevExpress.XtraEditors.MemoEdit memoEditWalidacjaXMLBledy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXMLBledy;
        private DevExpress.XtraEditors.CheckEdit checkEditWalidacjaXML;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXML;
        private DevExpress.XtraEditors.CheckEdit checkEditKasowyPIT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKasowyPIT;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCelZlozenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCelZlozenia;
    }
}
