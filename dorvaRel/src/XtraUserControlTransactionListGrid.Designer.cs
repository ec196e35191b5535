namespace dorvaRel
{
    partial class XtraUserControlTransactionListGrid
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
            this.gridControlTransactionList = new dorvaRel.UI.MyXtraGridControl();
            this.bindingSourceTransactionList = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewTransactionList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTransactionId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionOperationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionBookingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionSortOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTransactionType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceTransactionType = new System.Windows.Forms.BindingSource(this.components);
            this.coltransactionDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.coltransactionGroupId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTransactionGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceTransactionGroup = new System.Windows.Forms.BindingSource(this.components);
            this.coltransactionStatusId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTransactionStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceTransactionStatus = new System.Windows.Forms.BindingSource(this.components);
            this.coltransactionNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionPartnerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionPaymentDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlTransactionList
            // 
            this.gridControlTransactionList.AllowCustomization = true;
            this.gridControlTransactionList.DataMember = null;
            this.gridControlTransactionList.DataSource = this.bindingSourceTransactionList;
            this.gridControlTransactionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTransactionList.IMenuStripActionsOwner = null;
            this.gridControlTransactionList.KeepLookChanges = true;
            this.gridControlTransactionList.Location = new System.Drawing.Point(0, 0);
            this.gridControlTransactionList.MainView = this.gridViewTransactionList;
            this.gridControlTransactionList.Name = "gridControlTransactionList";
            this.gridControlTransactionList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditTransactionGroup,
            this.repositoryItemMemoEdit,
            this.repositoryItemLookUpEditTransactionStatus,
            this.repositoryItemCheckEditSelected,
            this.repositoryItemLookUpEditTransactionType});
            this.gridControlTransactionList.Size = new System.Drawing.Size(793, 322);
            this.gridControlTransactionList.TabIndex = 5;
            this.gridControlTransactionList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTransactionList});
            this.gridControlTransactionList.Resize += new System.EventHandler(this.gridControlTransactionList_Resize);
            // 
            // bindingSourceTransactionList
            // 
            this.bindingSourceTransactionList.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionList);
            // 
            // gridViewTransactionList
            // 
            this.gridViewTransactionList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewTransactionList.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTransactionList.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewTransactionList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewTransactionList.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewTransactionList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewTransactionList.ColumnPanelRowHeight = 40;
            this.gridViewTransactionList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colTransactionId,
            this.coltransactionRefNumber,
            this.coltransactionOperationDate,
            this.coltransactionBookingDate,
            this.coltransactionSortOrder,
            this.coltransactionAmount,
            this.coltransactionBalance,
            this.coltransactionType,
            this.coltransactionDescription,
            this.coltransactionGroupId,
            this.coltransactionStatusId,
            this.coltransactionNote,
            this.colaccountName,
            this.colTransactionPartnerName,
            this.colTransactionPaymentDetails});
            this.gridViewTransactionList.CustomizationFormBounds = new System.Drawing.Rectangle(1063, 275, 208, 310);
            this.gridViewTransactionList.GridControl = this.gridControlTransactionList;
            this.gridViewTransactionList.GroupCount = 1;
            this.gridViewTransactionList.Name = "gridViewTransactionList";
            this.gridViewTransactionList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTransactionList.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewTransactionList.OptionsView.ColumnAutoWidth = false;
            this.gridViewTransactionList.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTransactionList.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTransactionList.OptionsView.RowAutoHeight = true;
            this.gridViewTransactionList.OptionsView.ShowFooter = true;
            this.gridViewTransactionList.OptionsView.ShowGroupPanel = false;
            this.gridViewTransactionList.RowHeight = 40;
            this.gridViewTransactionList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.coltransactionBookingDate, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.coltransactionSortOrder, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewTransactionList.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridViewTransactionList_CustomDrawColumnHeader);
            this.gridViewTransactionList.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewTransactionList_CustomDrawCell);
            this.gridViewTransactionList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewTransactionList_ShowingEditor);
            this.gridViewTransactionList.StartSorting += new System.EventHandler(this.gridViewTransactionList_StartSorting);
            this.gridViewTransactionList.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewTransactionList_FocusedColumnChanged);
            this.gridViewTransactionList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewTransactionList_CellValueChanged);
            this.gridViewTransactionList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridViewTransactionList_KeyPress);
            this.gridViewTransactionList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewTransactionList_MouseDown);
            this.gridViewTransactionList.DoubleClick += new System.EventHandler(this.gridViewTransactionList_DoubleClick);
            // 
            // colSelected
            // 
            this.colSelected.ColumnEdit = this.repositoryItemCheckEditSelected;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSelected.OptionsColumn.ShowCaption = false;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            // 
            // repositoryItemCheckEditSelected
            // 
            this.repositoryItemCheckEditSelected.AutoHeight = false;
            this.repositoryItemCheckEditSelected.Name = "repositoryItemCheckEditSelected";
            this.repositoryItemCheckEditSelected.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditSelected_CheckedChanged);
            // 
            // colTransactionId
            // 
            this.colTransactionId.Caption = "Id";
            this.colTransactionId.FieldName = "TransactionId";
            this.colTransactionId.Name = "colTransactionId";
            this.colTransactionId.OptionsColumn.AllowEdit = false;
            this.colTransactionId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTransactionId.OptionsColumn.ReadOnly = true;
            // 
            // coltransactionRefNumber
            // 
            this.coltransactionRefNumber.Caption = "Nr referencyjny";
            this.coltransactionRefNumber.FieldName = "TransactionRefNumber";
            this.coltransactionRefNumber.Name = "coltransactionRefNumber";
            this.coltransactionRefNumber.OptionsColumn.AllowEdit = false;
            this.coltransactionRefNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.coltransactionRefNumber.OptionsColumn.ReadOnly = true;
            this.coltransactionRefNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // coltransactionOperationDate
            // 
            this.coltransactionOperationDate.Caption = "Data operacji";
            this.coltransactionOperationDate.FieldName = "TransactionOperationDate";
            this.coltransactionOperationDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Date;
            this.coltransactionOperationDate.Name = "coltransactionOperationDate";
            this.coltransactionOperationDate.OptionsColumn.AllowEdit = false;
            this.coltransactionOperationDate.OptionsColumn.ReadOnly = true;
            this.coltransactionOperationDate.Visible = true;
            this.coltransactionOperationDate.VisibleIndex = 1;
            this.coltransactionOperationDate.Width = 80;
            // 
            // coltransactionBookingDate
            // 
            this.coltransactionBookingDate.Caption = "Data księgowania";
            this.coltransactionBookingDate.FieldName = "TransactionBookingDate";
            this.coltransactionBookingDate.Name = "coltransactionBookingDate";
            this.coltransactionBookingDate.OptionsColumn.AllowEdit = false;
            this.coltransactionBookingDate.OptionsColumn.ReadOnly = true;
            this.coltransactionBookingDate.Width = 80;
            // 
            // coltransactionSortOrder
            // 
            this.coltransactionSortOrder.Caption = "Kolejność w dacie";
            this.coltransactionSortOrder.FieldName = "TransactionSortOrder";
            this.coltransactionSortOrder.Name = "coltransactionSortOrder";
            this.coltransactionSortOrder.OptionsColumn.AllowEdit = false;
            this.coltransactionSortOrder.OptionsColumn.ReadOnly = true;
            this.coltransactionSortOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.coltransactionSortOrder.Visible = true;
            this.coltransactionSortOrder.VisibleIndex = 2;
            // 
            // coltransactionAmount
            // 
            this.coltransactionAmount.Caption = "Kwota";
            this.coltransactionAmount.DisplayFormat.FormatString = "# ### ##0.00";
            this.coltransactionAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.coltransactionAmount.FieldName = "TransactionAmount";
            this.coltransactionAmount.Name = "coltransactionAmount";
            this.coltransactionAmount.OptionsColumn.AllowEdit = false;
            this.coltransactionAmount.OptionsColumn.ReadOnly = true;
            this.coltransactionAmount.Visible = true;
            this.coltransactionAmount.VisibleIndex = 3;
            this.coltransactionAmount.Width = 80;
            // 
            // coltransactionBalance
            // 
            this.coltransactionBalance.Caption = "Saldo po operacji";
            this.coltransactionBalance.DisplayFormat.FormatString = "# ### ##0.00";
            this.coltransactionBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.coltransactionBalance.FieldName = "TransactionBalance";
            this.coltransactionBalance.Name = "coltransactionBalance";
            this.coltransactionBalance.OptionsColumn.AllowEdit = false;
            this.coltransactionBalance.OptionsColumn.ReadOnly = true;
            this.coltransactionBalance.Visible = true;
            this.coltransactionBalance.VisibleIndex = 4;
            this.coltransactionBalance.Width = 80;
            // 
            // coltransactionType
            // 
            this.coltransactionType.AppearanceCell.Options.UseTextOptions = true;
            this.coltransactionType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.coltransactionType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.coltransactionType.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.coltransactionType.Caption = "Typ operacji";
            this.coltransactionType.ColumnEdit = this.repositoryItemLookUpEditTransactionType;
            this.coltransactionType.FieldName = "TransactionType";
            this.coltransactionType.Name = "coltransactionType";
            this.coltransactionType.Visible = true;
            this.coltransactionType.VisibleIndex = 6;
            this.coltransactionType.Width = 240;
            // 
            // repositoryItemLookUpEditTransactionType
            // 
            this.repositoryItemLookUpEditTransactionType.AutoHeight = false;
            this.repositoryItemLookUpEditTransactionType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTransactionType.DataSource = this.bindingSourceTransactionType;
            this.repositoryItemLookUpEditTransactionType.DisplayMember = "TransactionTypeName";
            this.repositoryItemLookUpEditTransactionType.Name = "repositoryItemLookUpEditTransactionType";
            this.repositoryItemLookUpEditTransactionType.ValueMember = "TransactionTypeName";
            // 
            // bindingSourceTransactionType
            // 
            this.bindingSourceTransactionType.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionType);
            // 
            // coltransactionDescription
            // 
            this.coltransactionDescription.AppearanceCell.Options.UseTextOptions = true;
            this.coltransactionDescription.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.coltransactionDescription.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.coltransactionDescription.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.coltransactionDescription.Caption = "Opis operacji";
            this.coltransactionDescription.ColumnEdit = this.repositoryItemMemoEdit;
            this.coltransactionDescription.FieldName = "TransactionDescription";
            this.coltransactionDescription.Name = "coltransactionDescription";
            this.coltransactionDescription.OptionsColumn.ReadOnly = true;
            this.coltransactionDescription.Visible = true;
            this.coltransactionDescription.VisibleIndex = 5;
            this.coltransactionDescription.Width = 240;
            // 
            // repositoryItemMemoEdit
            // 
            this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
            this.repositoryItemMemoEdit.EditValueChanged += new System.EventHandler(this.repositoryItemMemoEdit_EditValueChanged);
            // 
            // coltransactionGroupId
            // 
            this.coltransactionGroupId.AppearanceCell.Options.UseTextOptions = true;
            this.coltransactionGroupId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.coltransactionGroupId.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.coltransactionGroupId.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.coltransactionGroupId.Caption = "Grupa operacji";
            this.coltransactionGroupId.ColumnEdit = this.repositoryItemLookUpEditTransactionGroup;
            this.coltransactionGroupId.FieldName = "TransactionGroupId";
            this.coltransactionGroupId.Name = "coltransactionGroupId";
            this.coltransactionGroupId.Visible = true;
            this.coltransactionGroupId.VisibleIndex = 7;
            this.coltransactionGroupId.Width = 158;
            // 
            // repositoryItemLookUpEditTransactionGroup
            // 
            this.repositoryItemLookUpEditTransactionGroup.Appearance.Options.UseTextOptions = true;
            this.repositoryItemLookUpEditTransactionGroup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemLookUpEditTransactionGroup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.repositoryItemLookUpEditTransactionGroup.AutoHeight = false;
            this.repositoryItemLookUpEditTransactionGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTransactionGroup.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionGroupId", "Id", 122, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionGroupName", "Grupa operacji", 126, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEditTransactionGroup.DataSource = this.bindingSourceTransactionGroup;
            this.repositoryItemLookUpEditTransactionGroup.DisplayMember = "TransactionGroupName";
            this.repositoryItemLookUpEditTransactionGroup.Name = "repositoryItemLookUpEditTransactionGroup";
            this.repositoryItemLookUpEditTransactionGroup.ValueMember = "TransactionGroupId";
            this.repositoryItemLookUpEditTransactionGroup.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditTransactionGroup_EditValueChanged);
            // 
            // bindingSourceTransactionGroup
            // 
            this.bindingSourceTransactionGroup.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionGroup);
            // 
            // coltransactionStatusId
            // 
            this.coltransactionStatusId.Caption = "Status operacji";
            this.coltransactionStatusId.ColumnEdit = this.repositoryItemLookUpEditTransactionStatus;
            this.coltransactionStatusId.FieldName = "TransactionStatusId";
            this.coltransactionStatusId.Name = "coltransactionStatusId";
            this.coltransactionStatusId.Visible = true;
            this.coltransactionStatusId.VisibleIndex = 8;
            this.coltransactionStatusId.Width = 158;
            // 
            // repositoryItemLookUpEditTransactionStatus
            // 
            this.repositoryItemLookUpEditTransactionStatus.AutoHeight = false;
            this.repositoryItemLookUpEditTransactionStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTransactionStatus.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionStatusId", "Id", 124, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionStatusName", "Status operacji", 128, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.True)});
            this.repositoryItemLookUpEditTransactionStatus.DataSource = this.bindingSourceTransactionStatus;
            this.repositoryItemLookUpEditTransactionStatus.DisplayMember = "TransactionStatusName";
            this.repositoryItemLookUpEditTransactionStatus.Name = "repositoryItemLookUpEditTransactionStatus";
            this.repositoryItemLookUpEditTransactionStatus.ValueMember = "TransactionStatusId";
            this.repositoryItemLookUpEditTransactionStatus.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditTransactionStatus_EditValueChanged);
            // 
            // bindingSourceTransactionStatus
            // 
            this.bindingSourceTransactionStatus.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionStatus);
            // 
            // coltransactionNote
            // 
            this.coltransactionNote.AppearanceCell.Options.UseTextOptions = true;
            this.coltransactionNote.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.coltransactionNote.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.coltransactionNote.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.coltransactionNote.Caption = "Notatka";
            this.coltransactionNote.ColumnEdit = this.repositoryItemMemoEdit;
            this.coltransactionNote.FieldName = "TransactionNote";
            this.coltransactionNote.Name = "coltransactionNote";
            this.coltransactionNote.Visible = true;
            this.coltransactionNote.VisibleIndex = 9;
            this.coltransactionNote.Width = 240;
            // 
            // colaccountName
            // 
            this.colaccountName.Caption = "Nazwa rachunku";
            this.colaccountName.FieldName = "AccountName";
            this.colaccountName.Name = "colaccountName";
            this.colaccountName.OptionsColumn.AllowEdit = false;
            this.colaccountName.OptionsColumn.ReadOnly = true;
            this.colaccountName.Visible = true;
            this.colaccountName.VisibleIndex = 10;
            // 
            // colTransactionPartnerName
            // 
            this.colTransactionPartnerName.AppearanceCell.Options.UseTextOptions = true;
            this.colTransactionPartnerName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colTransactionPartnerName.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colTransactionPartnerName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colTransactionPartnerName.Caption = "Nazwa nadawcy / odbiorcy";
            this.colTransactionPartnerName.FieldName = "TransactionPartnerName";
            this.colTransactionPartnerName.Name = "colTransactionPartnerName";
            this.colTransactionPartnerName.OptionsColumn.AllowEdit = false;
            this.colTransactionPartnerName.OptionsColumn.ReadOnly = true;
            this.colTransactionPartnerName.Visible = true;
            this.colTransactionPartnerName.VisibleIndex = 11;
            this.colTransactionPartnerName.Width = 200;
            // 
            // colTransactionPaymentDetails
            // 
            this.colTransactionPaymentDetails.AppearanceCell.Options.UseTextOptions = true;
            this.colTransactionPaymentDetails.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colTransactionPaymentDetails.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colTransactionPaymentDetails.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colTransactionPaymentDetails.Caption = "Tytułem";
            this.colTransactionPaymentDetails.FieldName = "TransactionPaymentDetails";
            this.colTransactionPaymentDetails.Name = "colTransactionPaymentDetails";
            this.colTransactionPaymentDetails.OptionsColumn.AllowEdit = false;
            this.colTransactionPaymentDetails.OptionsColumn.ReadOnly = true;
            this.colTransactionPaymentDetails.Visible = true;
            this.colTransactionPaymentDetails.VisibleIndex = 12;
            this.colTransactionPaymentDetails.Width = 200;
            // 
            // XtraUserControlTransactionListGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlTransactionList);
            this.Name = "XtraUserControlTransactionListGrid";
            this.Size = new System.Drawing.Size(793, 322);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionListGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTransactionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionStatus)).EndInit();
            this.ResumeLayout(false);
        }

        private dorvaRel.UI.MyXtraGridControl gridControlTransactionList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTransactionList;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionRefNumber;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionOperationDate;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionBookingDate;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionAmount;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionBalance;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionType;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionGroupId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTransactionGroup;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionDescription;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionNote;
        private System.Windows.Forms.BindingSource bindingSourceTransactionList;
        private System.Windows.Forms.BindingSource bindingSourceTransactionGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionSortOrder;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionStatusId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTransactionStatus;
        private System.Windows.Forms.BindingSource bindingSourceTransactionStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountName;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionPartnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionPaymentDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionId;
        private System.Windows.Forms.BindingSource bindingSourceTransactionType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTransactionType;
    }
}
