namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    partial class XtraUserControlWykazSrodkowTrwalychExport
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.radioGroupZnacznikST = new DevExpress.XtraEditors.RadioGroup();
            this.lookUpEditCelZlozenia = new DevExpress.XtraEditors.LookUpEdit();
            this.memoEditInformacje = new DevExpress.XtraEditors.MemoEdit();
            this.checkEditWalidacjaXML = new DevExpress.XtraEditors.CheckEdit();
            this.memoEditWalidacjaXMLBledy = new DevExpress.XtraEditors.MemoEdit();
            this.dateEditDataDo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataOd = new DevExpress.XtraEditors.DateEdit();
            this.xtraUserControlPodmiot1 = new dorvaRel.UI.ERP.JPK.XtraUserControlPodmiot();
            this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditOutputFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOutputFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEksportuj = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupJPK_STNaglowek = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDataPoczatkowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataKoncowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCelZlozenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemZnacznikST = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPodmiotInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPodmiot = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWalidacjaXML = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemWalidacjaXMLBledy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWalidacjaXML = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItemStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupZnacznikST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCelZlozenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformacje.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWalidacjaXML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWalidacjaXMLBledy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEksportuj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_STNaglowek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCelZlozenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZnacznikST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWalidacjaXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXMLBledy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.radioGroupZnacznikST);
            this.layoutControlMain.Controls.Add(this.lookUpEditCelZlozenia);
            this.layoutControlMain.Controls.Add(this.memoEditInformacje);
            this.layoutControlMain.Controls.Add(this.checkEditWalidacjaXML);
            this.layoutControlMain.Controls.Add(this.memoEditWalidacjaXMLBledy);
            this.layoutControlMain.Controls.Add(this.dateEditDataDo);
            this.layoutControlMain.Controls.Add(this.dateEditDataOd);
            this.layoutControlMain.Controls.Add(this.xtraUserControlPodmiot1);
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
            this.layoutControlMain.Size = new System.Drawing.Size(471, 465);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // radioGroupZnacznikST
            // 
            this.radioGroupZnacznikST.Location = new System.Drawing.Point(143, 283);
            this.radioGroupZnacznikST.Name = "radioGroupZnacznikST";
            this.radioGroupZnacznikST.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Wykaz (EWP)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Ewidencja (PKPIR)")});
            this.radioGroupZnacznikST.Size = new System.Drawing.Size(276, 26);
            this.radioGroupZnacznikST.StyleController = this.layoutControlMain;
            this.radioGroupZnacznikST.TabIndex = 21;
            // 
            // lookUpEditCelZlozenia
            // 
            this.lookUpEditCelZlozenia.Location = new System.Drawing.Point(143, 255);
            this.lookUpEditCelZlozenia.Name = "lookUpEditCelZlozenia";
            this.lookUpEditCelZlozenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditCelZlozenia.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Cel złożenia", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditCelZlozenia.Properties.NullText = "";
            this.lookUpEditCelZlozenia.Properties.PopupSizeable = false;
            this.lookUpEditCelZlozenia.Size = new System.Drawing.Size(276, 22);
            this.lookUpEditCelZlozenia.StyleController = this.layoutControlMain;
            this.lookUpEditCelZlozenia.TabIndex = 20;
            // 
            // memoEditInformacje
            // 
            this.memoEditInformacje.EditValue = "Struktura JPK_ST (1) obowiązuje od 1 stycznia 2026r.";
            this.memoEditInformacje.Location = new System.Drawing.Point(143, 315);
            this.memoEditInformacje.Name = "memoEditInformacje";
            this.memoEditInformacje.Size = new System.Drawing.Size(276, 146);
            this.memoEditInformacje.StyleController = this.layoutControlMain;
            this.memoEditInformacje.TabIndex = 18;
            // 
            // checkEditWalidacjaXML
            // 
            this.checkEditWalidacjaXML.EditValue = true;
            this.checkEditWalidacjaXML.Location = new System.Drawing.Point(31, 199);
            this.checkEditWalidacjaXML.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditWalidacjaXML.Name = "checkEditWalidacjaXML";
            this.checkEditWalidacjaXML.Properties.Caption = "Przeprowadź walidację XML";
            this.checkEditWalidacjaXML.Size = new System.Drawing.Size(388, 20);
            this.checkEditWalidacjaXML.StyleController = this.layoutControlMain;
            this.checkEditWalidacjaXML.TabIndex = 17;
            // 
            // memoEditWalidacjaXMLBledy
            // 
            this.memoEditWalidacjaXMLBledy.Location = new System.Drawing.Point(31, 244);
            this.memoEditWalidacjaXMLBledy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditWalidacjaXMLBledy.Name = "memoEditWalidacjaXMLBledy";
            this.memoEditWalidacjaXMLBledy.Size = new System.Drawing.Size(388, 272);
            this.memoEditWalidacjaXMLBledy.StyleController = this.layoutControlMain;
            this.memoEditWalidacjaXMLBledy.TabIndex = 16;
            // 
            // dateEditDataDo
            // 
            this.dateEditDataDo.EditValue = null;
            this.dateEditDataDo.Location = new System.Drawing.Point(143, 227);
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
            this.dateEditDataOd.Location = new System.Drawing.Point(143, 199);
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
            this.xtraUserControlPodmiot1.Location = new System.Drawing.Point(31, 199);
            this.xtraUserControlPodmiot1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.xtraUserControlPodmiot1.Name = "xtraUserControlPodmiot1";
            this.xtraUserControlPodmiot1.Size = new System.Drawing.Size(388, 307);
            this.xtraUserControlPodmiot1.TabIndex = 9;
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.Location = new System.Drawing.Point(229, 559);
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
            this.buttonEditOutputFile.Location = new System.Drawing.Point(16, 129);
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
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(16, 82);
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
            this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(418, 22);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 5;
            // 
            // comboBoxEditFormat
            // 
            this.comboBoxEditFormat.Location = new System.Drawing.Point(16, 35);
            this.comboBoxEditFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditFormat.Name = "comboBoxEditFormat";
            this.comboBoxEditFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFormat.Properties.Items.AddRange(new object[] {
            "XML",
            "JPK_ST (1)"});
            this.comboBoxEditFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.layoutControlItemEksportuj,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.tabbedControlGroup1,
            this.simpleLabelItemStatus});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(450, 612);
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
            // layoutControlItemEksportuj
            // 
            this.layoutControlItemEksportuj.Control = this.simpleButtonExport;
            this.layoutControlItemEksportuj.Location = new System.Drawing.Point(213, 543);
            this.layoutControlItemEksportuj.Name = "layoutControlItemEksportuj";
            this.layoutControlItemEksportuj.Size = new System.Drawing.Size(211, 33);
            this.layoutControlItemEksportuj.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEksportuj.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 576);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(424, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 543);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(213, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 141);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupJPK_STNaglowek;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(424, 380);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupJPK_STNaglowek,
            this.layoutControlGroupPodmiotInfo,
            this.layoutControlGroupWalidacjaXML});
            // 
            // layoutControlGroupJPK_STNaglowek
            // 
            this.layoutControlGroupJPK_STNaglowek.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem4,
            this.layoutControlItemDataPoczatkowa,
            this.layoutControlItemDataKoncowa,
            this.layoutControlItemInfo,
            this.layoutControlItemCelZlozenia,
            this.layoutControlItemZnacznikST});
            this.layoutControlGroupJPK_STNaglowek.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupJPK_STNaglowek.Name = "layoutControlGroupJPK_STNaglowek";
            this.layoutControlGroupJPK_STNaglowek.Size = new System.Drawing.Size(394, 323);
            this.layoutControlGroupJPK_STNaglowek.Text = "Nagłówek JPK_ST";
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 268);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(394, 55);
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
            this.layoutControlItemInfo.Location = new System.Drawing.Point(0, 116);
            this.layoutControlItemInfo.Name = "layoutControlItemInfo";
            this.layoutControlItemInfo.Size = new System.Drawing.Size(394, 152);
            this.layoutControlItemInfo.Text = "Informacje";
            this.layoutControlItemInfo.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemCelZlozenia
            // 
            this.layoutControlItemCelZlozenia.Control = this.lookUpEditCelZlozenia;
            this.layoutControlItemCelZlozenia.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemCelZlozenia.Name = "layoutControlItemCelZlozenia";
            this.layoutControlItemCelZlozenia.Size = new System.Drawing.Size(394, 28);
            this.layoutControlItemCelZlozenia.Text = "Cel złożenia";
            this.layoutControlItemCelZlozenia.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemZnacznikST
            // 
            this.layoutControlItemZnacznikST.Control = this.radioGroupZnacznikST;
            this.layoutControlItemZnacznikST.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItemZnacznikST.Name = "layoutControlItemZnacznikST";
            this.layoutControlItemZnacznikST.Size = new System.Drawing.Size(394, 32);
            this.layoutControlItemZnacznikST.Text = "Rodzaj ewidencji";
            this.layoutControlItemZnacznikST.TextSize = new System.Drawing.Size(109, 16);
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
            this.simpleLabelItemStatus.Location = new System.Drawing.Point(0, 521);
            this.simpleLabelItemStatus.Name = "simpleLabelItemStatus";
            this.simpleLabelItemStatus.Size = new System.Drawing.Size(424, 22);
            this.simpleLabelItemStatus.Text = "Gotowy.";
            this.simpleLabelItemStatus.TextSize = new System.Drawing.Size(109, 16);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlWykazSrodkowTrwalychExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlWykazSrodkowTrwalychExport";
            this.Size = new System.Drawing.Size(471, 465);
            this.Load += new System.EventHandler(this.XtraUserControlWykazSrodkowTrwalychExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupZnacznikST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCelZlozenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformacje.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWalidacjaXML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWalidacjaXMLBledy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEksportuj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJPK_STNaglowek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataPoczatkowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKoncowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCelZlozenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZnacznikST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPodmiot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWalidacjaXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXMLBledy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWalidacjaXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemStatus)).EndInit();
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
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEksportuj;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private JPK.XtraUserControlPodmiot xtraUserControlPodmiot1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPodmiot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupJPK_STNaglowek;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemStatus;
        private DevExpress.XtraEditors.DateEdit dateEditDataDo;
        private DevExpress.XtraEditors.DateEdit dateEditDataOd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataPoczatkowa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataKoncowa;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWalidacjaXML;
        private DevExpress.XtraEditors.MemoEdit memoEditWalidacjaXMLBledy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXMLBledy;
        private DevExpress.XtraEditors.CheckEdit checkEditWalidacjaXML;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXML;
        private DevExpress.XtraEditors.MemoEdit memoEditInformacje;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInfo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCelZlozenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCelZlozenia;
        private DevExpress.XtraEditors.RadioGroup radioGroupZnacznikST;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemZnacznikST;
    }
}
