namespace dorvaRel
{
    partial class XtraUserControlTransactionExportFile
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditOpenFileAfterExport = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditDecimalSeprator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditReCalcSaldaPoOperacji = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonCalcEndSaldo = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCalcStartEndBalance = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlTransactionsOrder = new DevExpress.XtraEditors.LabelControl();
            this.checkEditExportInReverseOrder = new DevExpress.XtraEditors.CheckEdit();
            this.textEditCustomAccountNumber = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlPodmiot1 = new dorvaRel.UI.ERP.JPK.XtraUserControlPodmiot();
            this.textEditAccount = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditEndBalance = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditStartBalance = new DevExpress.XtraEditors.SpinEdit();
            this.textEditStatementName = new DevExpress.XtraEditors.TextEdit();
            this.dateEditEndDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEditStartDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditOutputFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOutputFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStatusInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupStatementInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStartDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEndDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStatementName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartBalance = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEndBalance = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAccount = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemCustomAccountNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupParametryEksportu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDecimalSeparator = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupPodmiotInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemReverseOrder = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOrderInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemReCalcSaldaPoOperacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpenFileAfterExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpenFileAfterExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDecimalSeprator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReCalcSaldaPoOperacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExportInReverseOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomAccountNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditEndBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStartBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStatementName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatementInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatementName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomAccountNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParametryEksportu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDecimalSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReverseOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOrderInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReCalcSaldaPoOperacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenFileAfterExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditOpenFileAfterExport);
            this.layoutControlMain.Controls.Add(this.comboBoxEditDecimalSeprator);
            this.layoutControlMain.Controls.Add(this.checkEditReCalcSaldaPoOperacji);
            this.layoutControlMain.Controls.Add(this.simpleButtonCalcEndSaldo);
            this.layoutControlMain.Controls.Add(this.simpleButtonCalcStartEndBalance);
            this.layoutControlMain.Controls.Add(this.labelControlTransactionsOrder);
            this.layoutControlMain.Controls.Add(this.checkEditExportInReverseOrder);
            this.layoutControlMain.Controls.Add(this.textEditCustomAccountNumber);
            this.layoutControlMain.Controls.Add(this.xtraUserControlPodmiot1);
            this.layoutControlMain.Controls.Add(this.textEditAccount);
            this.layoutControlMain.Controls.Add(this.comboBoxEditEncoding);
            this.layoutControlMain.Controls.Add(this.spinEditEndBalance);
            this.layoutControlMain.Controls.Add(this.spinEditStartBalance);
            this.layoutControlMain.Controls.Add(this.textEditStatementName);
            this.layoutControlMain.Controls.Add(this.dateEditEndDate);
            this.layoutControlMain.Controls.Add(this.dateEditStartDate);
            this.layoutControlMain.Controls.Add(this.labelControlStatus);
            this.layoutControlMain.Controls.Add(this.buttonEditOutputFile);
            this.layoutControlMain.Controls.Add(this.comboBoxEditFormat);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(480, 373);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkEditOpenFileAfterExport
            // 
            this.checkEditOpenFileAfterExport.Location = new System.Drawing.Point(253, 342);
            this.checkEditOpenFileAfterExport.Name = "checkEditOpenFileAfterExport";
            this.checkEditOpenFileAfterExport.Properties.Caption = "Otwórz plik po wykonanym eksporcie";
            this.checkEditOpenFileAfterExport.Size = new System.Drawing.Size(198, 19);
            this.checkEditOpenFileAfterExport.StyleController = this.layoutControlMain;
            this.checkEditOpenFileAfterExport.TabIndex = 19;
            // 
            // comboBoxEditDecimalSeprator
            // 
            this.comboBoxEditDecimalSeprator.EditValue = ",";
            this.comboBoxEditDecimalSeprator.Location = new System.Drawing.Point(184, 45);
            this.comboBoxEditDecimalSeprator.Name = "comboBoxEditDecimalSeprator";
            this.comboBoxEditDecimalSeprator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDecimalSeprator.Properties.Items.AddRange(new object[] {
            ",",
            "."});
            this.comboBoxEditDecimalSeprator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDecimalSeprator.Size = new System.Drawing.Size(255, 20);
            this.comboBoxEditDecimalSeprator.StyleController = this.layoutControlMain;
            this.comboBoxEditDecimalSeprator.TabIndex = 18;
            // 
            // checkEditReCalcSaldaPoOperacji
            // 
            this.checkEditReCalcSaldaPoOperacji.Location = new System.Drawing.Point(12, 319);
            this.checkEditReCalcSaldaPoOperacji.Name = "checkEditReCalcSaldaPoOperacji";
            this.checkEditReCalcSaldaPoOperacji.Properties.Caption = "Wyznacz salda po operacji na podstawie podanego salda początkowego";
            this.checkEditReCalcSaldaPoOperacji.Size = new System.Drawing.Size(439, 19);
            this.checkEditReCalcSaldaPoOperacji.StyleController = this.layoutControlMain;
            this.checkEditReCalcSaldaPoOperacji.TabIndex = 17;
            // 
            // simpleButtonCalcEndSaldo
            // 
            this.simpleButtonCalcEndSaldo.Location = new System.Drawing.Point(24, 271);
            this.simpleButtonCalcEndSaldo.Name = "simpleButtonCalcEndSaldo";
            this.simpleButtonCalcEndSaldo.Size = new System.Drawing.Size(415, 22);
            this.simpleButtonCalcEndSaldo.StyleController = this.layoutControlMain;
            this.simpleButtonCalcEndSaldo.TabIndex = 16;
            this.simpleButtonCalcEndSaldo.Text = "Wylicz saldo końcowe na podstawie podanego salda początkowego i listy operacji";
            this.simpleButtonCalcEndSaldo.Click += new System.EventHandler(this.simpleButtonCalcEndSaldo_Click);
            // 
            // simpleButtonCalcStartEndBalance
            // 
            this.simpleButtonCalcStartEndBalance.Location = new System.Drawing.Point(24, 245);
            this.simpleButtonCalcStartEndBalance.Name = "simpleButtonCalcStartEndBalance";
            this.simpleButtonCalcStartEndBalance.Size = new System.Drawing.Size(415, 22);
            this.simpleButtonCalcStartEndBalance.StyleController = this.layoutControlMain;
            this.simpleButtonCalcStartEndBalance.TabIndex = 15;
            this.simpleButtonCalcStartEndBalance.Text = "Wylicz saldo początkowe i saldo końcowe na podstawie pierwszej operacji z listy";
            this.simpleButtonCalcStartEndBalance.Click += new System.EventHandler(this.simpleButtonCalcStartEndBalance_Click);
            // 
            // labelControlTransactionsOrder
            // 
            this.labelControlTransactionsOrder.Location = new System.Drawing.Point(12, -39);
            this.labelControlTransactionsOrder.Name = "labelControlTransactionsOrder";
            this.labelControlTransactionsOrder.Size = new System.Drawing.Size(258, 13);
            this.labelControlTransactionsOrder.StyleController = this.layoutControlMain;
            this.labelControlTransactionsOrder.TabIndex = 14;
            this.labelControlTransactionsOrder.Text = "Wykryte sortowanie operacji wybranych do eksportu:";
            // 
            // checkEditExportInReverseOrder
            // 
            this.checkEditExportInReverseOrder.Location = new System.Drawing.Point(12, -22);
            this.checkEditExportInReverseOrder.Name = "checkEditExportInReverseOrder";
            this.checkEditExportInReverseOrder.Properties.Caption = "Odwróć kolejność eksportu operacji przy zapisie do pliku";
            this.checkEditExportInReverseOrder.Size = new System.Drawing.Size(439, 19);
            this.checkEditExportInReverseOrder.StyleController = this.layoutControlMain;
            this.checkEditExportInReverseOrder.TabIndex = 13;
            // 
            // textEditCustomAccountNumber
            // 
            this.textEditCustomAccountNumber.Location = new System.Drawing.Point(24, 101);
            this.textEditCustomAccountNumber.Name = "textEditCustomAccountNumber";
            this.textEditCustomAccountNumber.Size = new System.Drawing.Size(415, 20);
            this.textEditCustomAccountNumber.StyleController = this.layoutControlMain;
            this.textEditCustomAccountNumber.TabIndex = 12;
            // 
            // xtraUserControlPodmiot1
            // 
            this.xtraUserControlPodmiot1.Location = new System.Drawing.Point(24, 45);
            this.xtraUserControlPodmiot1.Name = "xtraUserControlPodmiot1";
            this.xtraUserControlPodmiot1.Size = new System.Drawing.Size(415, 258);
            this.xtraUserControlPodmiot1.TabIndex = 11;
            // 
            // textEditAccount
            // 
            this.textEditAccount.Location = new System.Drawing.Point(24, 61);
            this.textEditAccount.Name = "textEditAccount";
            this.textEditAccount.Properties.ReadOnly = true;
            this.textEditAccount.Size = new System.Drawing.Size(415, 20);
            this.textEditAccount.StyleController = this.layoutControlMain;
            this.textEditAccount.TabIndex = 10;
            // 
            // comboBoxEditEncoding
            // 
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(12, -103);
            this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
            this.comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEncoding.Properties.Items.AddRange(new object[] {
            "utf-8",
            "utf-8 bez BOM",
            "utf-7",
            "windows-1250",
            "iso-8859-2",
            "ibm852"});
            this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(439, 20);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 5;
            // 
            // spinEditEndBalance
            // 
            this.spinEditEndBalance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditEndBalance.Location = new System.Drawing.Point(250, 221);
            this.spinEditEndBalance.Name = "spinEditEndBalance";
            this.spinEditEndBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditEndBalance.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditEndBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditEndBalance.Properties.EditFormat.FormatString = "0.00";
            this.spinEditEndBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditEndBalance.Properties.Mask.EditMask = "g";
            this.spinEditEndBalance.Size = new System.Drawing.Size(189, 20);
            this.spinEditEndBalance.StyleController = this.layoutControlMain;
            this.spinEditEndBalance.TabIndex = 8;
            // 
            // spinEditStartBalance
            // 
            this.spinEditStartBalance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStartBalance.Location = new System.Drawing.Point(24, 221);
            this.spinEditStartBalance.Name = "spinEditStartBalance";
            this.spinEditStartBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditStartBalance.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditStartBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStartBalance.Properties.EditFormat.FormatString = "0.00";
            this.spinEditStartBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStartBalance.Properties.Mask.EditMask = "g";
            this.spinEditStartBalance.Size = new System.Drawing.Size(222, 20);
            this.spinEditStartBalance.StyleController = this.layoutControlMain;
            this.spinEditStartBalance.TabIndex = 8;
            // 
            // textEditStatementName
            // 
            this.textEditStatementName.Location = new System.Drawing.Point(24, 141);
            this.textEditStatementName.Name = "textEditStatementName";
            this.textEditStatementName.Size = new System.Drawing.Size(415, 20);
            this.textEditStatementName.StyleController = this.layoutControlMain;
            this.textEditStatementName.TabIndex = 9;
            // 
            // dateEditEndDate
            // 
            this.dateEditEndDate.EditValue = null;
            this.dateEditEndDate.Location = new System.Drawing.Point(250, 181);
            this.dateEditEndDate.Name = "dateEditEndDate";
            this.dateEditEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditEndDate.Size = new System.Drawing.Size(189, 20);
            this.dateEditEndDate.StyleController = this.layoutControlMain;
            this.dateEditEndDate.TabIndex = 8;
            // 
            // dateEditStartDate
            // 
            this.dateEditStartDate.EditValue = null;
            this.dateEditStartDate.Location = new System.Drawing.Point(24, 181);
            this.dateEditStartDate.Name = "dateEditStartDate";
            this.dateEditStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditStartDate.Size = new System.Drawing.Size(222, 20);
            this.dateEditStartDate.StyleController = this.layoutControlMain;
            this.dateEditStartDate.TabIndex = 7;
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Location = new System.Drawing.Point(12, 342);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(237, 19);
            this.labelControlStatus.StyleController = this.layoutControlMain;
            this.labelControlStatus.TabIndex = 6;
            this.labelControlStatus.Text = "Gotowy.";
            // 
            // buttonEditOutputFile
            // 
            this.buttonEditOutputFile.Location = new System.Drawing.Point(12, -63);
            this.buttonEditOutputFile.Name = "buttonEditOutputFile";
            this.buttonEditOutputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditOutputFile.Size = new System.Drawing.Size(439, 20);
            this.buttonEditOutputFile.StyleController = this.layoutControlMain;
            this.buttonEditOutputFile.TabIndex = 5;
            this.buttonEditOutputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditOutputFile_ButtonClick);
            // 
            // comboBoxEditFormat
            // 
            this.comboBoxEditFormat.Location = new System.Drawing.Point(12, -143);
            this.comboBoxEditFormat.Name = "comboBoxEditFormat";
            this.comboBoxEditFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFormat.Properties.Items.AddRange(new object[] {
            "XML"});
            this.comboBoxEditFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditFormat.Size = new System.Drawing.Size(439, 20);
            this.comboBoxEditFormat.StyleController = this.layoutControlMain;
            this.comboBoxEditFormat.TabIndex = 4;
            this.comboBoxEditFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditFormat_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFormat,
            this.layoutControlItemOutputFile,
            this.emptySpaceItem2,
            this.layoutControlItemEncoding,
            this.layoutControlItemStatusInfo,
            this.tabbedControlGroup1,
            this.layoutControlItemReverseOrder,
            this.layoutControlItemOrderInfo,
            this.layoutControlItemReCalcSaldaPoOperacji,
            this.layoutControlItemOpenFileAfterExport});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(463, 544);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemFormat
            // 
            this.layoutControlItemFormat.Control = this.comboBoxEditFormat;
            this.layoutControlItemFormat.CustomizationFormText = "Format pliku";
            this.layoutControlItemFormat.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFormat.Name = "layoutControlItemFormat";
            this.layoutControlItemFormat.Size = new System.Drawing.Size(443, 40);
            this.layoutControlItemFormat.Text = "Format pliku";
            this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemFormat.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemOutputFile
            // 
            this.layoutControlItemOutputFile.Control = this.buttonEditOutputFile;
            this.layoutControlItemOutputFile.CustomizationFormText = "Zapisz do pliku";
            this.layoutControlItemOutputFile.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemOutputFile.Name = "layoutControlItemOutputFile";
            this.layoutControlItemOutputFile.Size = new System.Drawing.Size(443, 40);
            this.layoutControlItemOutputFile.Text = "Zapisz do pliku";
            this.layoutControlItemOutputFile.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemOutputFile.TextSize = new System.Drawing.Size(157, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 160);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(443, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemEncoding
            // 
            this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
            this.layoutControlItemEncoding.CustomizationFormText = "Kodowanie znaków";
            this.layoutControlItemEncoding.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
            this.layoutControlItemEncoding.Size = new System.Drawing.Size(443, 40);
            this.layoutControlItemEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemEncoding.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEncoding.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemStatusInfo
            // 
            this.layoutControlItemStatusInfo.Control = this.labelControlStatus;
            this.layoutControlItemStatusInfo.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemStatusInfo.Location = new System.Drawing.Point(0, 501);
            this.layoutControlItemStatusInfo.MinSize = new System.Drawing.Size(45, 17);
            this.layoutControlItemStatusInfo.Name = "layoutControlItemStatusInfo";
            this.layoutControlItemStatusInfo.Size = new System.Drawing.Size(241, 23);
            this.layoutControlItemStatusInfo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStatusInfo.Text = "Status ekportu";
            this.layoutControlItemStatusInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemStatusInfo.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 170);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupStatementInfo;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(443, 308);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupStatementInfo,
            this.layoutControlGroupParametryEksportu,
            this.layoutControlGroupPodmiotInfo});
            // 
            // layoutControlGroupStatementInfo
            // 
            this.layoutControlGroupStatementInfo.CustomizationFormText = "Za okres";
            this.layoutControlGroupStatementInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStartDate,
            this.layoutControlItemEndDate,
            this.layoutControlItemStatementName,
            this.layoutControlItemStartBalance,
            this.layoutControlItemEndBalance,
            this.layoutControlItemAccount,
            this.emptySpaceItem1,
            this.layoutControlItemCustomAccountNumber,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroupStatementInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupStatementInfo.Name = "layoutControlGroupStatementInfo";
            this.layoutControlGroupStatementInfo.Size = new System.Drawing.Size(419, 262);
            this.layoutControlGroupStatementInfo.Text = "Opis wyciągu";
            // 
            // layoutControlItemStartDate
            // 
            this.layoutControlItemStartDate.Control = this.dateEditStartDate;
            this.layoutControlItemStartDate.CustomizationFormText = "Data początkowa";
            this.layoutControlItemStartDate.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemStartDate.Name = "layoutControlItemStartDate";
            this.layoutControlItemStartDate.Size = new System.Drawing.Size(226, 40);
            this.layoutControlItemStartDate.Text = "Data początkowa";
            this.layoutControlItemStartDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStartDate.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemEndDate
            // 
            this.layoutControlItemEndDate.Control = this.dateEditEndDate;
            this.layoutControlItemEndDate.CustomizationFormText = "Data końcowa";
            this.layoutControlItemEndDate.Location = new System.Drawing.Point(226, 120);
            this.layoutControlItemEndDate.Name = "layoutControlItemEndDate";
            this.layoutControlItemEndDate.Size = new System.Drawing.Size(193, 40);
            this.layoutControlItemEndDate.Text = "Data końcowa";
            this.layoutControlItemEndDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEndDate.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemStatementName
            // 
            this.layoutControlItemStatementName.Control = this.textEditStatementName;
            this.layoutControlItemStatementName.CustomizationFormText = "Numer wyciągu \\ Nazwa wyciągu";
            this.layoutControlItemStatementName.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemStatementName.Name = "layoutControlItemStatementName";
            this.layoutControlItemStatementName.Size = new System.Drawing.Size(419, 40);
            this.layoutControlItemStatementName.Text = "Numer wyciągu \\ Nazwa wyciągu";
            this.layoutControlItemStatementName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStatementName.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemStartBalance
            // 
            this.layoutControlItemStartBalance.Control = this.spinEditStartBalance;
            this.layoutControlItemStartBalance.CustomizationFormText = "Saldo początkowe";
            this.layoutControlItemStartBalance.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItemStartBalance.Name = "layoutControlItemStartBalance";
            this.layoutControlItemStartBalance.Size = new System.Drawing.Size(226, 40);
            this.layoutControlItemStartBalance.Text = "Saldo początkowe";
            this.layoutControlItemStartBalance.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStartBalance.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemEndBalance
            // 
            this.layoutControlItemEndBalance.Control = this.spinEditEndBalance;
            this.layoutControlItemEndBalance.CustomizationFormText = "Saldo końcowe";
            this.layoutControlItemEndBalance.Location = new System.Drawing.Point(226, 160);
            this.layoutControlItemEndBalance.Name = "layoutControlItemEndBalance";
            this.layoutControlItemEndBalance.Size = new System.Drawing.Size(193, 40);
            this.layoutControlItemEndBalance.Text = "Saldo końcowe";
            this.layoutControlItemEndBalance.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEndBalance.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItemAccount
            // 
            this.layoutControlItemAccount.Control = this.textEditAccount;
            this.layoutControlItemAccount.CustomizationFormText = "Konto bankowe";
            this.layoutControlItemAccount.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAccount.Name = "layoutControlItemAccount";
            this.layoutControlItemAccount.Size = new System.Drawing.Size(419, 40);
            this.layoutControlItemAccount.Text = "Konto bankowe";
            this.layoutControlItemAccount.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAccount.TextSize = new System.Drawing.Size(157, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 252);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(419, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemCustomAccountNumber
            // 
            this.layoutControlItemCustomAccountNumber.Control = this.textEditCustomAccountNumber;
            this.layoutControlItemCustomAccountNumber.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemCustomAccountNumber.Name = "layoutControlItemCustomAccountNumber";
            this.layoutControlItemCustomAccountNumber.Size = new System.Drawing.Size(419, 40);
            this.layoutControlItemCustomAccountNumber.Text = "Numer rachunku na wyciągu";
            this.layoutControlItemCustomAccountNumber.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemCustomAccountNumber.TextSize = new System.Drawing.Size(157, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonCalcStartEndBalance;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 200);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(419, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.simpleButtonCalcEndSaldo;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 226);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(419, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlGroupParametryEksportu
            // 
            this.layoutControlGroupParametryEksportu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDecimalSeparator,
            this.emptySpaceItem3});
            this.layoutControlGroupParametryEksportu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupParametryEksportu.Name = "layoutControlGroupParametryEksportu";
            this.layoutControlGroupParametryEksportu.Size = new System.Drawing.Size(419, 262);
            this.layoutControlGroupParametryEksportu.Text = "Parametry eksportu";
            this.layoutControlGroupParametryEksportu.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemDecimalSeparator
            // 
            this.layoutControlItemDecimalSeparator.Control = this.comboBoxEditDecimalSeprator;
            this.layoutControlItemDecimalSeparator.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDecimalSeparator.Name = "layoutControlItemDecimalSeparator";
            this.layoutControlItemDecimalSeparator.Size = new System.Drawing.Size(419, 24);
            this.layoutControlItemDecimalSeparator.Text = "Separator dziesiętny";
            this.layoutControlItemDecimalSeparator.TextSize = new System.Drawing.Size(157, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 24);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(419, 238);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupPodmiotInfo
            // 
            this.layoutControlGroupPodmiotInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroupPodmiotInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPodmiotInfo.Name = "layoutControlGroupPodmiotInfo";
            this.layoutControlGroupPodmiotInfo.Size = new System.Drawing.Size(419, 262);
            this.layoutControlGroupPodmiotInfo.Text = "Podmiot";
            this.layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.xtraUserControlPodmiot1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(419, 262);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemReverseOrder
            // 
            this.layoutControlItemReverseOrder.Control = this.checkEditExportInReverseOrder;
            this.layoutControlItemReverseOrder.Location = new System.Drawing.Point(0, 137);
            this.layoutControlItemReverseOrder.Name = "layoutControlItemReverseOrder";
            this.layoutControlItemReverseOrder.Size = new System.Drawing.Size(443, 23);
            this.layoutControlItemReverseOrder.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemReverseOrder.TextVisible = false;
            // 
            // layoutControlItemOrderInfo
            // 
            this.layoutControlItemOrderInfo.Control = this.labelControlTransactionsOrder;
            this.layoutControlItemOrderInfo.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemOrderInfo.Name = "layoutControlItemOrderInfo";
            this.layoutControlItemOrderInfo.Size = new System.Drawing.Size(443, 17);
            this.layoutControlItemOrderInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOrderInfo.TextVisible = false;
            // 
            // layoutControlItemReCalcSaldaPoOperacji
            // 
            this.layoutControlItemReCalcSaldaPoOperacji.Control = this.checkEditReCalcSaldaPoOperacji;
            this.layoutControlItemReCalcSaldaPoOperacji.Location = new System.Drawing.Point(0, 478);
            this.layoutControlItemReCalcSaldaPoOperacji.Name = "layoutControlItemReCalcSaldaPoOperacji";
            this.layoutControlItemReCalcSaldaPoOperacji.Size = new System.Drawing.Size(443, 23);
            this.layoutControlItemReCalcSaldaPoOperacji.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemReCalcSaldaPoOperacji.TextVisible = false;
            // 
            // layoutControlItemOpenFileAfterExport
            // 
            this.layoutControlItemOpenFileAfterExport.Control = this.checkEditOpenFileAfterExport;
            this.layoutControlItemOpenFileAfterExport.Location = new System.Drawing.Point(241, 501);
            this.layoutControlItemOpenFileAfterExport.Name = "layoutControlItemOpenFileAfterExport";
            this.layoutControlItemOpenFileAfterExport.Size = new System.Drawing.Size(202, 23);
            this.layoutControlItemOpenFileAfterExport.Text = "Otwórz plik po wykonanym eksporcie";
            this.layoutControlItemOpenFileAfterExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOpenFileAfterExport.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlTransactionExportFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlTransactionExportFile";
            this.Size = new System.Drawing.Size(480, 373);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionExportFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpenFileAfterExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDecimalSeprator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReCalcSaldaPoOperacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExportInReverseOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomAccountNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditEndBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStartBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStatementName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatementInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatementName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomAccountNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParametryEksportu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDecimalSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodmiotInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReverseOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOrderInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReCalcSaldaPoOperacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenFileAfterExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditOutputFile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatusInfo;
        private DevExpress.XtraEditors.DateEdit dateEditEndDate;
        private DevExpress.XtraEditors.DateEdit dateEditStartDate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditStatementName;
        private DevExpress.XtraEditors.SpinEdit spinEditEndBalance;
        private DevExpress.XtraEditors.SpinEdit spinEditStartBalance;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
        private DevExpress.XtraEditors.TextEdit textEditAccount;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatementInfo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStartDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEndDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatementName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStartBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEndBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAccount;
        private dorvaRel.UI.ERP.JPK.XtraUserControlPodmiot xtraUserControlPodmiot1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit textEditCustomAccountNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCustomAccountNumber;
        private DevExpress.XtraEditors.CheckEdit checkEditExportInReverseOrder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReverseOrder;
        private DevExpress.XtraEditors.LabelControl labelControlTransactionsOrder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOrderInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalcEndSaldo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalcStartEndBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.CheckEdit checkEditReCalcSaldaPoOperacji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReCalcSaldaPoOperacji;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDecimalSeprator;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupParametryEksportu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDecimalSeparator;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditOpenFileAfterExport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpenFileAfterExport;
    }
}
