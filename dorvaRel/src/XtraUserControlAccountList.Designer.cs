namespace dorvaRel
{
    partial class XtraUserControlAccountList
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
            this.dataSetAccountsListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControlAccountList = new dorvaRel.UI.MyXtraGridControl();
            this.gridViewAccountList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colaccountSettingsMonitored = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditAccountMonitored = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnIsBankInstitution = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditBankInstitution = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colaccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountAvailableFunds = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountPrevBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountPrevAvailableFunds = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colaccountCurrency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGoToAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditGoToAccount = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountsListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAccountList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccountList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAccountMonitored)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBankInstitution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditGoToAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // dataSetAccountsListBindingSource
            // 
            this.dataSetAccountsListBindingSource.DataSource = typeof(dorvaRel.ORM.Models.MojeRachunki.AccountList);
            // 
            // gridControlAccountList
            // 
            this.gridControlAccountList.AllowCustomization = true;
            this.gridControlAccountList.DataMember = null;
            this.gridControlAccountList.DataSource = this.dataSetAccountsListBindingSource;
            this.gridControlAccountList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAccountList.IMenuStripActionsOwner = null;
            this.gridControlAccountList.KeepLookChanges = true;
            this.gridControlAccountList.Location = new System.Drawing.Point(0, 0);
            this.gridControlAccountList.MainView = this.gridViewAccountList;
            this.gridControlAccountList.Name = "gridControlAccountList";
            this.gridControlAccountList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditBankInstitution,
            this.repositoryItemCheckEditAccountMonitored,
            this.repositoryItemCheckEditGoToAccount});
            this.gridControlAccountList.Size = new System.Drawing.Size(700, 500);
            this.gridControlAccountList.TabIndex = 5;
            this.gridControlAccountList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAccountList});
            // 
            // gridViewAccountList
            // 
            this.gridViewAccountList.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewAccountList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewAccountList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewAccountList.ColumnPanelRowHeight = 30;
            this.gridViewAccountList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colaccountSettingsMonitored,
            this.gridColumnIsBankInstitution,
            this.colaccountName,
            this.colaccountNumber,
            this.colaccountGroupName,
            this.colaccountBalance,
            this.colaccountAvailableFunds,
            this.colaccountPrevBalance,
            this.colaccountPrevAvailableFunds,
            this.colaccountCurrency,
            this.gridColumnGoToAccount});
            this.gridViewAccountList.GridControl = this.gridControlAccountList;
            this.gridViewAccountList.GroupCount = 1;
            this.gridViewAccountList.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "AccountBalance", this.colaccountBalance, "", "GroupBalance"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "AccountAvailableFunds", this.colaccountAvailableFunds, "", "GroupAvailableFunds"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "AccountPrevBalance", this.colaccountPrevBalance, "", "GroupPrevBalance"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "AccountPrevAvailableFunds", this.colaccountPrevAvailableFunds, "", "GroupPrevAvailableFunds")});
            this.gridViewAccountList.Name = "gridViewAccountList";
            this.gridViewAccountList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAccountList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAccountList.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewAccountList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAccountList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAccountList.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewAccountList.OptionsView.ShowFooter = true;
            this.gridViewAccountList.OptionsView.ShowGroupPanel = false;
            this.gridViewAccountList.OptionsView.ShowIndicator = false;
            this.gridViewAccountList.RowHeight = 10;
            this.gridViewAccountList.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colaccountGroupName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colaccountName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewAccountList.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewAccountList_RowCellClick);
            this.gridViewAccountList.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewAccountList_CustomDrawCell);
            this.gridViewAccountList.CustomDrawRowFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridViewAccountList_CustomDrawRowFooterCell);
            this.gridViewAccountList.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridViewAccountList_CustomDrawFooterCell);
            this.gridViewAccountList.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridViewAccountList_CustomSummaryCalculate);
            this.gridViewAccountList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewAccountList_FocusedRowChanged);
            this.gridViewAccountList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridViewAccountList_KeyPress);
            this.gridViewAccountList.DoubleClick += new System.EventHandler(this.gridViewAccountList_DoubleClick);
            // 
            // colaccountSettingsMonitored
            // 
            this.colaccountSettingsMonitored.Caption = "Monitoruj";
            this.colaccountSettingsMonitored.ColumnEdit = this.repositoryItemCheckEditAccountMonitored;
            this.colaccountSettingsMonitored.FieldName = "AccountSettingsMonitored";
            this.colaccountSettingsMonitored.Name = "colaccountSettingsMonitored";
            this.colaccountSettingsMonitored.OptionsFilter.AllowFilter = false;
            this.colaccountSettingsMonitored.Visible = true;
            this.colaccountSettingsMonitored.VisibleIndex = 0;
            this.colaccountSettingsMonitored.Width = 45;
            // 
            // repositoryItemCheckEditAccountMonitored
            // 
            this.repositoryItemCheckEditAccountMonitored.AutoHeight = false;
            this.repositoryItemCheckEditAccountMonitored.Name = "repositoryItemCheckEditAccountMonitored";
            this.repositoryItemCheckEditAccountMonitored.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEditAccountMonitored_EditValueChanging);
            // 
            // gridColumnIsBankInstitution
            // 
            this.gridColumnIsBankInstitution.Caption = "<br>";
            this.gridColumnIsBankInstitution.ColumnEdit = this.repositoryItemCheckEditBankInstitution;
            this.gridColumnIsBankInstitution.FieldName = "IsBankInstitution";
            this.gridColumnIsBankInstitution.Name = "gridColumnIsBankInstitution";
            this.gridColumnIsBankInstitution.OptionsColumn.AllowEdit = false;
            this.gridColumnIsBankInstitution.OptionsColumn.ReadOnly = true;
            this.gridColumnIsBankInstitution.OptionsFilter.AllowFilter = false;
            this.gridColumnIsBankInstitution.Visible = true;
            this.gridColumnIsBankInstitution.VisibleIndex = 1;
            this.gridColumnIsBankInstitution.Width = 29;
            // 
            // repositoryItemCheckEditBankInstitution
            // 
            this.repositoryItemCheckEditBankInstitution.AutoHeight = false;
            this.repositoryItemCheckEditBankInstitution.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions;
            this.repositoryItemCheckEditBankInstitution.FullFocusRect = true;
            this.repositoryItemCheckEditBankInstitution.ImageOptions.ImageChecked = global::dorvaRel.Properties.Resources.bank_institution;
            this.repositoryItemCheckEditBankInstitution.Name = "repositoryItemCheckEditBankInstitution";
            this.repositoryItemCheckEditBankInstitution.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditBankInstitution.ValueChecked = 1;
            this.repositoryItemCheckEditBankInstitution.ValueUnchecked = 0;
            // 
            // colaccountName
            // 
            this.colaccountName.Caption = "Nazwa rachunku";
            this.colaccountName.FieldName = "AccountName";
            this.colaccountName.Name = "colaccountName";
            this.colaccountName.OptionsColumn.AllowEdit = false;
            this.colaccountName.OptionsColumn.ReadOnly = true;
            this.colaccountName.OptionsFilter.AllowFilter = false;
            this.colaccountName.Visible = true;
            this.colaccountName.VisibleIndex = 2;
            this.colaccountName.Width = 85;
            // 
            // colaccountNumber
            // 
            this.colaccountNumber.Caption = "Numer / identyfikator rachunku";
            this.colaccountNumber.FieldName = "AccountNumber";
            this.colaccountNumber.Name = "colaccountNumber";
            this.colaccountNumber.OptionsColumn.AllowEdit = false;
            this.colaccountNumber.OptionsColumn.ReadOnly = true;
            this.colaccountNumber.OptionsFilter.AllowFilter = false;
            this.colaccountNumber.Visible = true;
            this.colaccountNumber.VisibleIndex = 3;
            this.colaccountNumber.Width = 118;
            // 
            // colaccountGroupName
            // 
            this.colaccountGroupName.Caption = "Grupa";
            this.colaccountGroupName.FieldName = "AccountGroupName";
            this.colaccountGroupName.Name = "colaccountGroupName";
            this.colaccountGroupName.OptionsColumn.AllowEdit = false;
            this.colaccountGroupName.OptionsColumn.ReadOnly = true;
            // 
            // colaccountBalance
            // 
            this.colaccountBalance.Caption = "Saldo";
            this.colaccountBalance.DisplayFormat.FormatString = "# ### ##0.00";
            this.colaccountBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colaccountBalance.FieldName = "AccountBalance";
            this.colaccountBalance.Name = "colaccountBalance";
            this.colaccountBalance.OptionsColumn.AllowEdit = false;
            this.colaccountBalance.OptionsColumn.ReadOnly = true;
            this.colaccountBalance.OptionsFilter.AllowFilter = false;
            this.colaccountBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "accountBalance", "")});
            this.colaccountBalance.Visible = true;
            this.colaccountBalance.VisibleIndex = 4;
            this.colaccountBalance.Width = 57;
            // 
            // colaccountAvailableFunds
            // 
            this.colaccountAvailableFunds.Caption = "Dostępne środki";
            this.colaccountAvailableFunds.DisplayFormat.FormatString = "# ### ##0.00";
            this.colaccountAvailableFunds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colaccountAvailableFunds.FieldName = "AccountAvailableFunds";
            this.colaccountAvailableFunds.Name = "colaccountAvailableFunds";
            this.colaccountAvailableFunds.OptionsColumn.AllowEdit = false;
            this.colaccountAvailableFunds.OptionsColumn.ReadOnly = true;
            this.colaccountAvailableFunds.OptionsFilter.AllowFilter = false;
            this.colaccountAvailableFunds.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "accountAvailableFunds", "")});
            this.colaccountAvailableFunds.Visible = true;
            this.colaccountAvailableFunds.VisibleIndex = 5;
            this.colaccountAvailableFunds.Width = 57;
            // 
            // colaccountPrevBalance
            // 
            this.colaccountPrevBalance.Caption = "Ostatnie<br>saldo";
            this.colaccountPrevBalance.DisplayFormat.FormatString = "# ### ##0.00";
            this.colaccountPrevBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colaccountPrevBalance.FieldName = "AccountPrevBalance";
            this.colaccountPrevBalance.Name = "colaccountPrevBalance";
            this.colaccountPrevBalance.OptionsColumn.AllowEdit = false;
            this.colaccountPrevBalance.OptionsColumn.ReadOnly = true;
            this.colaccountPrevBalance.OptionsFilter.AllowFilter = false;
            this.colaccountPrevBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "accountPrevBalance", "")});
            this.colaccountPrevBalance.Visible = true;
            this.colaccountPrevBalance.VisibleIndex = 6;
            this.colaccountPrevBalance.Width = 57;
            // 
            // colaccountPrevAvailableFunds
            // 
            this.colaccountPrevAvailableFunds.Caption = "Ostatnie<br>dostępne środki";
            this.colaccountPrevAvailableFunds.DisplayFormat.FormatString = "# ### ##0.00";
            this.colaccountPrevAvailableFunds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colaccountPrevAvailableFunds.FieldName = "AccountPrevAvailableFunds";
            this.colaccountPrevAvailableFunds.Name = "colaccountPrevAvailableFunds";
            this.colaccountPrevAvailableFunds.OptionsColumn.AllowEdit = false;
            this.colaccountPrevAvailableFunds.OptionsColumn.ReadOnly = true;
            this.colaccountPrevAvailableFunds.OptionsFilter.AllowFilter = false;
            this.colaccountPrevAvailableFunds.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "accountPrevAvailableFunds", "")});
            this.colaccountPrevAvailableFunds.Visible = true;
            this.colaccountPrevAvailableFunds.VisibleIndex = 7;
            this.colaccountPrevAvailableFunds.Width = 86;
            // 
            // colaccountCurrency
            // 
            this.colaccountCurrency.AppearanceCell.Options.UseTextOptions = true;
            this.colaccountCurrency.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colaccountCurrency.Caption = "Waluta";
            this.colaccountCurrency.FieldName = "AccountCurrency";
            this.colaccountCurrency.Name = "colaccountCurrency";
            this.colaccountCurrency.OptionsColumn.AllowEdit = false;
            this.colaccountCurrency.OptionsColumn.ReadOnly = true;
            this.colaccountCurrency.OptionsFilter.AllowFilter = false;
            this.colaccountCurrency.Visible = true;
            this.colaccountCurrency.VisibleIndex = 8;
            this.colaccountCurrency.Width = 50;
            // 
            // gridColumnGoToAccount
            // 
            this.gridColumnGoToAccount.Caption = "Przejdź";
            this.gridColumnGoToAccount.ColumnEdit = this.repositoryItemCheckEditGoToAccount;
            this.gridColumnGoToAccount.FieldName = "gridColumnGoToAccount";
            this.gridColumnGoToAccount.Name = "gridColumnGoToAccount";
            this.gridColumnGoToAccount.OptionsColumn.AllowEdit = false;
            this.gridColumnGoToAccount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnGoToAccount.OptionsColumn.ReadOnly = true;
            this.gridColumnGoToAccount.OptionsColumn.ShowCaption = false;
            this.gridColumnGoToAccount.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnGoToAccount.Visible = true;
            this.gridColumnGoToAccount.VisibleIndex = 9;
            this.gridColumnGoToAccount.Width = 67;
            // 
            // repositoryItemCheckEditGoToAccount
            // 
            this.repositoryItemCheckEditGoToAccount.AutoHeight = false;
            this.repositoryItemCheckEditGoToAccount.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions;
            this.repositoryItemCheckEditGoToAccount.FullFocusRect = true;
            this.repositoryItemCheckEditGoToAccount.ImageOptions.ImageChecked = global::dorvaRel.Properties.Resources.go_to;
            this.repositoryItemCheckEditGoToAccount.ImageOptions.ImageGrayed = global::dorvaRel.Properties.Resources.go_to;
            this.repositoryItemCheckEditGoToAccount.ImageOptions.ImageUnchecked = global::dorvaRel.Properties.Resources.go_to;
            this.repositoryItemCheckEditGoToAccount.Name = "repositoryItemCheckEditGoToAccount";
            this.repositoryItemCheckEditGoToAccount.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditGoToAccount.ReadOnly = true;
            this.repositoryItemCheckEditGoToAccount.ValueChecked = null;
            this.repositoryItemCheckEditGoToAccount.ValueUnchecked = null;
            // 
            // XtraUserControlAccountList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlAccountList);
            this.Name = "XtraUserControlAccountList";
            this.Size = new System.Drawing.Size(700, 500);
            this.Load += new System.EventHandler(this.XtraUserControlAccountList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountsListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAccountList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccountList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAccountMonitored)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBankInstitution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditGoToAccount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource dataSetAccountsListBindingSource;
        private UI.MyXtraGridControl gridControlAccountList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAccountList;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountSettingsMonitored;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditAccountMonitored;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsBankInstitution;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBankInstitution;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountName;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountAvailableFunds;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountPrevBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountPrevAvailableFunds;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountCurrency;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGoToAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditGoToAccount;
    }
}
