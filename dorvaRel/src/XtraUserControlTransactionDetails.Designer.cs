namespace dorvaRel
{
    partial class XtraUserControlTransactionDetails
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
            this.textEditPartnerAccountNo = new DevExpress.XtraEditors.TextEdit();
            this.textEditPaymentDetails = new DevExpress.XtraEditors.TextEdit();
            this.textEditPartnerName = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditTransactionStatusId = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceTransactionStatus = new System.Windows.Forms.BindingSource(this.components);
            this.lookUpEditType = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceTransactionType = new System.Windows.Forms.BindingSource(this.components);
            this.memoEditNote = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlAccountName = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditGroupId = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceTransactionGroup = new System.Windows.Forms.BindingSource(this.components);
            this.memoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.spinEditBalance = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditAmount = new DevExpress.XtraEditors.SpinEdit();
            this.dateEditBookingDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEditOperationDate = new DevExpress.XtraEditors.DateEdit();
            this.checkEditComputeBalance = new DevExpress.XtraEditors.CheckEdit();
            this.textEditRefNumber = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupTabs = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAmount = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBalance = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRefNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAccountName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemTransactionStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPartnerName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPaymentDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPartnerAccountNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartnerAccountNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaymentDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTransactionStatusId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGroupId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBookingDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBookingDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOperationDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOperationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditComputeBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRefNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAccountName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartnerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPaymentDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartnerAccountNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.textEditPartnerAccountNo);
            this.layoutControlMain.Controls.Add(this.textEditPaymentDetails);
            this.layoutControlMain.Controls.Add(this.textEditPartnerName);
            this.layoutControlMain.Controls.Add(this.lookUpEditTransactionStatusId);
            this.layoutControlMain.Controls.Add(this.lookUpEditType);
            this.layoutControlMain.Controls.Add(this.memoEditNote);
            this.layoutControlMain.Controls.Add(this.labelControlAccountName);
            this.layoutControlMain.Controls.Add(this.lookUpEditGroupId);
            this.layoutControlMain.Controls.Add(this.memoEditDescription);
            this.layoutControlMain.Controls.Add(this.spinEditBalance);
            this.layoutControlMain.Controls.Add(this.spinEditAmount);
            this.layoutControlMain.Controls.Add(this.dateEditBookingDate);
            this.layoutControlMain.Controls.Add(this.dateEditOperationDate);
            this.layoutControlMain.Controls.Add(this.checkEditComputeBalance);
            this.layoutControlMain.Controls.Add(this.textEditRefNumber);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.EnableUndoManager = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(445, 340);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // textEditPartnerAccountNo
            // 
            this.textEditPartnerAccountNo.Location = new System.Drawing.Point(24, 102);
            this.textEditPartnerAccountNo.Name = "textEditPartnerAccountNo";
            this.textEditPartnerAccountNo.Size = new System.Drawing.Size(397, 20);
            this.textEditPartnerAccountNo.StyleController = this.layoutControlMain;
            this.textEditPartnerAccountNo.TabIndex = 19;
            // 
            // textEditPaymentDetails
            // 
            this.textEditPaymentDetails.Location = new System.Drawing.Point(24, 142);
            this.textEditPaymentDetails.Name = "textEditPaymentDetails";
            this.textEditPaymentDetails.Size = new System.Drawing.Size(397, 20);
            this.textEditPaymentDetails.StyleController = this.layoutControlMain;
            this.textEditPaymentDetails.TabIndex = 18;
            // 
            // textEditPartnerName
            // 
            this.textEditPartnerName.Location = new System.Drawing.Point(24, 62);
            this.textEditPartnerName.Name = "textEditPartnerName";
            this.textEditPartnerName.Size = new System.Drawing.Size(397, 20);
            this.textEditPartnerName.StyleController = this.layoutControlMain;
            this.textEditPartnerName.TabIndex = 17;
            // 
            // lookUpEditTransactionStatusId
            // 
            this.lookUpEditTransactionStatusId.Location = new System.Drawing.Point(24, 222);
            this.lookUpEditTransactionStatusId.Name = "lookUpEditTransactionStatusId";
            this.lookUpEditTransactionStatusId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTransactionStatusId.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionStatusId", "transaction Status Id", 124, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionStatusName", "Status operacji", 128, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.True)});
            this.lookUpEditTransactionStatusId.Properties.DataSource = this.bindingSourceTransactionStatus;
            this.lookUpEditTransactionStatusId.Properties.DisplayMember = "TransactionStatusName";
            this.lookUpEditTransactionStatusId.Properties.NullText = "";
            this.lookUpEditTransactionStatusId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditTransactionStatusId.Properties.ValueMember = "TransactionStatusId";
            this.lookUpEditTransactionStatusId.Size = new System.Drawing.Size(397, 20);
            this.lookUpEditTransactionStatusId.StyleController = this.layoutControlMain;
            this.lookUpEditTransactionStatusId.TabIndex = 16;
            this.lookUpEditTransactionStatusId.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditTransactionStatusId_ProcessNewValue);
            // 
            // bindingSourceTransactionStatus
            // 
            this.bindingSourceTransactionStatus.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionStatus);
            // 
            // lookUpEditType
            // 
            this.lookUpEditType.Location = new System.Drawing.Point(24, 255);
            this.lookUpEditType.Name = "lookUpEditType";
            this.lookUpEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionTypeName", "Typ operacji", 140, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lookUpEditType.Properties.DataSource = this.bindingSourceTransactionType;
            this.lookUpEditType.Properties.DisplayMember = "TransactionTypeName";
            this.lookUpEditType.Properties.NullText = "Podaj typ operacji";
            this.lookUpEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditType.Properties.ValueMember = "TransactionTypeName";
            this.lookUpEditType.Size = new System.Drawing.Size(397, 20);
            this.lookUpEditType.StyleController = this.layoutControlMain;
            this.lookUpEditType.TabIndex = 15;
            this.lookUpEditType.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditType_ProcessNewValue);
            // 
            // bindingSourceTransactionType
            // 
            this.bindingSourceTransactionType.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionType);
            // 
            // memoEditNote
            // 
            this.memoEditNote.Location = new System.Drawing.Point(24, 262);
            this.memoEditNote.Name = "memoEditNote";
            this.memoEditNote.Size = new System.Drawing.Size(397, 23);
            this.memoEditNote.StyleController = this.layoutControlMain;
            this.memoEditNote.TabIndex = 14;
            // 
            // labelControlAccountName
            // 
            this.labelControlAccountName.Location = new System.Drawing.Point(24, 62);
            this.labelControlAccountName.Name = "labelControlAccountName";
            this.labelControlAccountName.Size = new System.Drawing.Size(175, 13);
            this.labelControlAccountName.StyleController = this.layoutControlMain;
            this.labelControlAccountName.TabIndex = 13;
            this.labelControlAccountName.Text = "*";
            // 
            // lookUpEditGroupId
            // 
            this.lookUpEditGroupId.Location = new System.Drawing.Point(24, 182);
            this.lookUpEditGroupId.Name = "lookUpEditGroupId";
            this.lookUpEditGroupId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditGroupId.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionGroupId", "Id grupy transakcji", 122, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.True),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionGroupName", "Grupa operacji", 126, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lookUpEditGroupId.Properties.DataSource = this.bindingSourceTransactionGroup;
            this.lookUpEditGroupId.Properties.DisplayMember = "TransactionGroupName";
            this.lookUpEditGroupId.Properties.NullText = "";
            this.lookUpEditGroupId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditGroupId.Properties.ValueMember = "TransactionGroupId";
            this.lookUpEditGroupId.Size = new System.Drawing.Size(397, 20);
            this.lookUpEditGroupId.StyleController = this.layoutControlMain;
            this.lookUpEditGroupId.TabIndex = 12;
            this.lookUpEditGroupId.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditGroupId_ProcessNewValue);
            // 
            // bindingSourceTransactionGroup
            // 
            this.bindingSourceTransactionGroup.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionGroup);
            // 
            // memoEditDescription
            // 
            this.memoEditDescription.AllowDrop = true;
            this.memoEditDescription.Location = new System.Drawing.Point(24, 295);
            this.memoEditDescription.Name = "memoEditDescription";
            this.memoEditDescription.Size = new System.Drawing.Size(397, 21);
            this.memoEditDescription.StyleController = this.layoutControlMain;
            this.memoEditDescription.TabIndex = 11;
            // 
            // spinEditBalance
            // 
            this.spinEditBalance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditBalance.Location = new System.Drawing.Point(24, 215);
            this.spinEditBalance.Name = "spinEditBalance";
            this.spinEditBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditBalance.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditBalance.Properties.Mask.EditMask = "g";
            this.spinEditBalance.Size = new System.Drawing.Size(202, 20);
            this.spinEditBalance.StyleController = this.layoutControlMain;
            this.spinEditBalance.TabIndex = 8;
            // 
            // spinEditAmount
            // 
            this.spinEditAmount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditAmount.Location = new System.Drawing.Point(24, 175);
            this.spinEditAmount.Name = "spinEditAmount";
            this.spinEditAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAmount.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmount.Properties.EditFormat.FormatString = "0.00";
            this.spinEditAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmount.Properties.Mask.EditMask = "g";
            this.spinEditAmount.Size = new System.Drawing.Size(202, 20);
            this.spinEditAmount.StyleController = this.layoutControlMain;
            this.spinEditAmount.TabIndex = 7;
            // 
            // dateEditBookingDate
            // 
            this.dateEditBookingDate.EditValue = null;
            this.dateEditBookingDate.Location = new System.Drawing.Point(230, 135);
            this.dateEditBookingDate.Name = "dateEditBookingDate";
            this.dateEditBookingDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditBookingDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditBookingDate.Size = new System.Drawing.Size(191, 20);
            this.dateEditBookingDate.StyleController = this.layoutControlMain;
            this.dateEditBookingDate.TabIndex = 6;
            // 
            // dateEditOperationDate
            // 
            this.dateEditOperationDate.EditValue = null;
            this.dateEditOperationDate.Location = new System.Drawing.Point(24, 135);
            this.dateEditOperationDate.Name = "dateEditOperationDate";
            this.dateEditOperationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditOperationDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditOperationDate.Size = new System.Drawing.Size(202, 20);
            this.dateEditOperationDate.StyleController = this.layoutControlMain;
            this.dateEditOperationDate.TabIndex = 5;
            // 
            // checkEditComputeBalance
            // 
            this.checkEditComputeBalance.Location = new System.Drawing.Point(230, 216);
            this.checkEditComputeBalance.Name = "checkEditComputeBalance";
            this.checkEditComputeBalance.Properties.Caption = "Oblicz Saldo po operacji";
            this.checkEditComputeBalance.Size = new System.Drawing.Size(191, 19);
            this.checkEditComputeBalance.StyleController = this.layoutControlMain;
            this.checkEditComputeBalance.TabIndex = 9;
            this.checkEditComputeBalance.CheckedChanged += new System.EventHandler(this.checkEditComputeBalance_CheckedChanged);
            // 
            // textEditRefNumber
            // 
            this.textEditRefNumber.AllowDrop = true;
            this.textEditRefNumber.Location = new System.Drawing.Point(24, 95);
            this.textEditRefNumber.Name = "textEditRefNumber";
            this.textEditRefNumber.Size = new System.Drawing.Size(397, 20);
            this.textEditRefNumber.StyleController = this.layoutControlMain;
            this.textEditRefNumber.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Okno";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupTabs});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(445, 340);
            this.layoutControlGroupMain.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroupTabs
            // 
            this.tabbedControlGroupTabs.CustomizationFormText = "Zakładki";
            this.tabbedControlGroupTabs.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupTabs.Name = "tabbedControlGroupTabs";
            this.tabbedControlGroupTabs.SelectedTabPage = this.layoutControlGroup2;
            this.tabbedControlGroupTabs.SelectedTabPageIndex = 0;
            this.tabbedControlGroupTabs.Size = new System.Drawing.Size(425, 320);
            this.tabbedControlGroupTabs.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.tabbedControlGroupTabs.Text = "Zakładki";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Dane operacji";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItemAmount,
            this.layoutControlItemBalance,
            this.layoutControlItem3,
            this.layoutControlItemDescription,
            this.layoutControlItemRefNumber,
            this.layoutControlItemAccountName,
            this.emptySpaceItem1,
            this.layoutControlItemType});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(401, 274);
            this.layoutControlGroup2.Text = "Dane operacji";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dateEditOperationDate;
            this.layoutControlItem1.CustomizationFormText = "Data operacji";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(206, 40);
            this.layoutControlItem1.Text = "Data operacji";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.dateEditBookingDate;
            this.layoutControlItem2.CustomizationFormText = "Data księgowania";
            this.layoutControlItem2.Location = new System.Drawing.Point(206, 73);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(195, 40);
            this.layoutControlItem2.Text = "Data księgowania";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemAmount
            // 
            this.layoutControlItemAmount.Control = this.spinEditAmount;
            this.layoutControlItemAmount.CustomizationFormText = "Kwota";
            this.layoutControlItemAmount.Location = new System.Drawing.Point(0, 113);
            this.layoutControlItemAmount.Name = "layoutControlItemAmount";
            this.layoutControlItemAmount.Size = new System.Drawing.Size(206, 40);
            this.layoutControlItemAmount.Text = "Kwota";
            this.layoutControlItemAmount.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAmount.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemBalance
            // 
            this.layoutControlItemBalance.Control = this.spinEditBalance;
            this.layoutControlItemBalance.CustomizationFormText = "Saldo";
            this.layoutControlItemBalance.Location = new System.Drawing.Point(0, 153);
            this.layoutControlItemBalance.Name = "layoutControlItemBalance";
            this.layoutControlItemBalance.Size = new System.Drawing.Size(206, 40);
            this.layoutControlItemBalance.Text = "Saldo po operacji";
            this.layoutControlItemBalance.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemBalance.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditComputeBalance;
            this.layoutControlItem3.CustomizationFormText = "Oblicz saldo";
            this.layoutControlItem3.Location = new System.Drawing.Point(206, 170);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(195, 23);
            this.layoutControlItem3.Text = "Oblicz saldo";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItemDescription
            // 
            this.layoutControlItemDescription.Control = this.memoEditDescription;
            this.layoutControlItemDescription.CustomizationFormText = "Opis operacji";
            this.layoutControlItemDescription.Location = new System.Drawing.Point(0, 233);
            this.layoutControlItemDescription.Name = "layoutControlItemDescription";
            this.layoutControlItemDescription.Size = new System.Drawing.Size(401, 41);
            this.layoutControlItemDescription.Text = "Opis operacji";
            this.layoutControlItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDescription.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemRefNumber
            // 
            this.layoutControlItemRefNumber.Control = this.textEditRefNumber;
            this.layoutControlItemRefNumber.CustomizationFormText = "Numer referencyjny";
            this.layoutControlItemRefNumber.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItemRefNumber.Name = "layoutControlItemRefNumber";
            this.layoutControlItemRefNumber.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemRefNumber.Text = "Numer referencyjny";
            this.layoutControlItemRefNumber.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemRefNumber.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemAccountName
            // 
            this.layoutControlItemAccountName.Control = this.labelControlAccountName;
            this.layoutControlItemAccountName.CustomizationFormText = "Operacja dotyczy rachunku";
            this.layoutControlItemAccountName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAccountName.Name = "layoutControlItemAccountName";
            this.layoutControlItemAccountName.Size = new System.Drawing.Size(401, 33);
            this.layoutControlItemAccountName.Text = "Operacja dotyczy rachunku";
            this.layoutControlItemAccountName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAccountName.TextSize = new System.Drawing.Size(175, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(206, 113);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(195, 57);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemType
            // 
            this.layoutControlItemType.Control = this.lookUpEditType;
            this.layoutControlItemType.CustomizationFormText = "Typ operacji";
            this.layoutControlItemType.Location = new System.Drawing.Point(0, 193);
            this.layoutControlItemType.Name = "layoutControlItemType";
            this.layoutControlItemType.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemType.Text = "Typ operacji";
            this.layoutControlItemType.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemType.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Informacje dodatkowe";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGroup,
            this.layoutControlItemNote,
            this.emptySpaceItem2,
            this.layoutControlItemTransactionStatus,
            this.layoutControlItemPartnerName,
            this.layoutControlItemPaymentDetails,
            this.layoutControlItemPartnerAccountNo});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(401, 274);
            this.layoutControlGroup3.Text = "Informacje dodatkowe";
            // 
            // layoutControlItemGroup
            // 
            this.layoutControlItemGroup.Control = this.lookUpEditGroupId;
            this.layoutControlItemGroup.CustomizationFormText = "Grupa operacji";
            this.layoutControlItemGroup.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemGroup.Name = "layoutControlItemGroup";
            this.layoutControlItemGroup.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemGroup.Text = "Grupa operacji";
            this.layoutControlItemGroup.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGroup.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemNote
            // 
            this.layoutControlItemNote.Control = this.memoEditNote;
            this.layoutControlItemNote.CustomizationFormText = "Notatka";
            this.layoutControlItemNote.Location = new System.Drawing.Point(0, 200);
            this.layoutControlItemNote.Name = "layoutControlItemNote";
            this.layoutControlItemNote.Size = new System.Drawing.Size(401, 43);
            this.layoutControlItemNote.Text = "Notatka";
            this.layoutControlItemNote.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNote.TextSize = new System.Drawing.Size(175, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 243);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(401, 31);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemTransactionStatus
            // 
            this.layoutControlItemTransactionStatus.Control = this.lookUpEditTransactionStatusId;
            this.layoutControlItemTransactionStatus.CustomizationFormText = "Status operacji";
            this.layoutControlItemTransactionStatus.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItemTransactionStatus.Name = "layoutControlItemTransactionStatus";
            this.layoutControlItemTransactionStatus.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemTransactionStatus.Text = "Status operacji";
            this.layoutControlItemTransactionStatus.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTransactionStatus.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemPartnerName
            // 
            this.layoutControlItemPartnerName.Control = this.textEditPartnerName;
            this.layoutControlItemPartnerName.CustomizationFormText = "Nazwa nadawcy / odbiorcy";
            this.layoutControlItemPartnerName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPartnerName.Name = "layoutControlItemPartnerName";
            this.layoutControlItemPartnerName.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemPartnerName.Text = "Nazwa nadawcy / odbiorcy";
            this.layoutControlItemPartnerName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPartnerName.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemPaymentDetails
            // 
            this.layoutControlItemPaymentDetails.Control = this.textEditPaymentDetails;
            this.layoutControlItemPaymentDetails.CustomizationFormText = "Tytułem";
            this.layoutControlItemPaymentDetails.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemPaymentDetails.Name = "layoutControlItemPaymentDetails";
            this.layoutControlItemPaymentDetails.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemPaymentDetails.Text = "Tytułem";
            this.layoutControlItemPaymentDetails.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPaymentDetails.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemPartnerAccountNo
            // 
            this.layoutControlItemPartnerAccountNo.Control = this.textEditPartnerAccountNo;
            this.layoutControlItemPartnerAccountNo.CustomizationFormText = "Numer rachunku nadawcy / odbiorcy";
            this.layoutControlItemPartnerAccountNo.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemPartnerAccountNo.Name = "layoutControlItemPartnerAccountNo";
            this.layoutControlItemPartnerAccountNo.Size = new System.Drawing.Size(401, 40);
            this.layoutControlItemPartnerAccountNo.Text = "Numer rachunku nadawcy / odbiorcy";
            this.layoutControlItemPartnerAccountNo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPartnerAccountNo.TextSize = new System.Drawing.Size(175, 13);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlTransactionDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlTransactionDetails";
            this.Size = new System.Drawing.Size(445, 340);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartnerAccountNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaymentDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTransactionStatusId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGroupId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBookingDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBookingDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOperationDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOperationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditComputeBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRefNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAccountName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartnerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPaymentDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartnerAccountNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.TextEdit textEditRefNumber;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.DateEdit dateEditOperationDate;
        private DevExpress.XtraEditors.SpinEdit spinEditAmount;
        private DevExpress.XtraEditors.DateEdit dateEditBookingDate;
        private DevExpress.XtraEditors.SpinEdit spinEditBalance;
        private DevExpress.XtraEditors.CheckEdit checkEditComputeBalance;
        private DevExpress.XtraEditors.MemoEdit memoEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDescription;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGroupId;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroup;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupTabs;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRefNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAmount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private System.Windows.Forms.BindingSource bindingSourceTransactionType;
        private DevExpress.XtraEditors.LabelControl labelControlAccountName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAccountName;
        private DevExpress.XtraEditors.MemoEdit memoEditNote;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemType;
        private System.Windows.Forms.BindingSource bindingSourceTransactionGroup;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTransactionStatusId;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransactionStatus;
        private System.Windows.Forms.BindingSource bindingSourceTransactionStatus;
        private DevExpress.XtraEditors.TextEdit textEditPaymentDetails;
        private DevExpress.XtraEditors.TextEdit textEditPartnerName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPartnerName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPaymentDetails;
        private DevExpress.XtraEditors.TextEdit textEditPartnerAccountNo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPartnerAccountNo;
    }
}
