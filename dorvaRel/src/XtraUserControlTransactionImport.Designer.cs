namespace dorvaRel
{
    partial class XtraUserControlTransactionImport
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditUpdateAccountBalance = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNotifyPlugins = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonUnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlTransactionImport = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceTransactionImportable = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewTransactionImport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.coltransactionSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionOperationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionBookingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltransactionDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colTransactionPartnerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionPartnerAccountNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionPaymentDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTransactionImportGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSelectAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUnselectAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNotifyPlugins = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUpdateAccountBalance = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItemWarning = new DevExpress.XtraLayout.SimpleLabelItem();
            this.backgroundWorkerGet = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateAccountBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotifyPlugins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionImportable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionImportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUnselectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotifyPlugins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdateAccountBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditUpdateAccountBalance);
            this.layoutControlMain.Controls.Add(this.checkEditNotifyPlugins);
            this.layoutControlMain.Controls.Add(this.labelControlStatus);
            this.layoutControlMain.Controls.Add(this.simpleButtonUnselectAll);
            this.layoutControlMain.Controls.Add(this.simpleButtonSelectAll);
            this.layoutControlMain.Controls.Add(this.gridControlTransactionImport);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(582, 105, 250, 350);
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(697, 399);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkEditUpdateAccountBalance
            // 
            this.checkEditUpdateAccountBalance.Enabled = false;
            this.checkEditUpdateAccountBalance.Location = new System.Drawing.Point(16, 319);
            this.checkEditUpdateAccountBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditUpdateAccountBalance.Name = "checkEditUpdateAccountBalance";
            this.checkEditUpdateAccountBalance.Properties.Caption = "Aktualizuj saldo na rachunku po imporcie (na podstawie najnowszej operacji na rachunku)";
            this.checkEditUpdateAccountBalance.Size = new System.Drawing.Size(665, 20);
            this.checkEditUpdateAccountBalance.StyleController = this.layoutControlMain;
            this.checkEditUpdateAccountBalance.TabIndex = 9;
            // 
            // checkEditNotifyPlugins
            // 
            this.checkEditNotifyPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditNotifyPlugins.Enabled = false;
            this.checkEditNotifyPlugins.Location = new System.Drawing.Point(473, 286);
            this.checkEditNotifyPlugins.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditNotifyPlugins.Name = "checkEditNotifyPlugins";
            this.checkEditNotifyPlugins.Properties.Caption = "Generuj notyfikacje dla pluginów";
            this.checkEditNotifyPlugins.Size = new System.Drawing.Size(208, 20);
            this.checkEditNotifyPlugins.StyleController = this.layoutControlMain;
            this.checkEditNotifyPlugins.TabIndex = 8;
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Location = new System.Drawing.Point(16, 345);
            this.labelControlStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(46, 16);
            this.labelControlStatus.StyleController = this.layoutControlMain;
            this.labelControlStatus.TabIndex = 7;
            this.labelControlStatus.Text = "Gotowy.";
            // 
            // simpleButtonUnselectAll
            // 
            this.simpleButtonUnselectAll.Enabled = false;
            this.simpleButtonUnselectAll.Location = new System.Drawing.Point(137, 286);
            this.simpleButtonUnselectAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonUnselectAll.Name = "simpleButtonUnselectAll";
            this.simpleButtonUnselectAll.Size = new System.Drawing.Size(117, 27);
            this.simpleButtonUnselectAll.StyleController = this.layoutControlMain;
            this.simpleButtonUnselectAll.TabIndex = 6;
            this.simpleButtonUnselectAll.Text = "Odznacz wszystkie";
            this.simpleButtonUnselectAll.Click += new System.EventHandler(this.simpleButtonUnselectAll_Click);
            // 
            // simpleButtonSelectAll
            // 
            this.simpleButtonSelectAll.Enabled = false;
            this.simpleButtonSelectAll.Location = new System.Drawing.Point(16, 286);
            this.simpleButtonSelectAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonSelectAll.Name = "simpleButtonSelectAll";
            this.simpleButtonSelectAll.Size = new System.Drawing.Size(115, 27);
            this.simpleButtonSelectAll.StyleController = this.layoutControlMain;
            this.simpleButtonSelectAll.TabIndex = 5;
            this.simpleButtonSelectAll.Text = "Zaznacz wszystkie";
            this.simpleButtonSelectAll.Click += new System.EventHandler(this.simpleButtonSelectAll_Click);
            // 
            // gridControlTransactionImport
            // 
            this.gridControlTransactionImport.DataSource = this.bindingSourceTransactionImportable;
            this.gridControlTransactionImport.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.gridControlTransactionImport.Location = new System.Drawing.Point(16, 35);
            this.gridControlTransactionImport.MainView = this.gridViewTransactionImport;
            this.gridControlTransactionImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlTransactionImport.Name = "gridControlTransactionImport";
            this.gridControlTransactionImport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit});
            this.gridControlTransactionImport.Size = new System.Drawing.Size(665, 245);
            this.gridControlTransactionImport.TabIndex = 4;
            this.gridControlTransactionImport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTransactionImport});
            // 
            // bindingSourceTransactionImportable
            // 
            this.bindingSourceTransactionImportable.DataSource = typeof(dorvaRel.ORM.Models.Imports.TransactionImportable);
            // 
            // gridViewTransactionImport
            // 
            this.gridViewTransactionImport.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewTransactionImport.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewTransactionImport.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewTransactionImport.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewTransactionImport.ColumnPanelRowHeight = 40;
            this.gridViewTransactionImport.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.coltransactionSelected,
            this.coltransactionRefNumber,
            this.coltransactionOperationDate,
            this.coltransactionBookingDate,
            this.coltransactionAmount,
            this.coltransactionBalance,
            this.coltransactionType,
            this.coltransactionDescription,
            this.colTransactionPartnerName,
            this.colTransactionPartnerAccountNo,
            this.colTransactionPaymentDetails});
            this.gridViewTransactionImport.GridControl = this.gridControlTransactionImport;
            this.gridViewTransactionImport.Name = "gridViewTransactionImport";
            this.gridViewTransactionImport.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTransactionImport.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTransactionImport.OptionsCustomization.AllowFilter = false;
            this.gridViewTransactionImport.OptionsCustomization.AllowGroup = false;
            this.gridViewTransactionImport.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTransactionImport.OptionsCustomization.AllowSort = false;
            this.gridViewTransactionImport.OptionsMenu.EnableColumnMenu = false;
            this.gridViewTransactionImport.OptionsMenu.EnableFooterMenu = false;
            this.gridViewTransactionImport.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewTransactionImport.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewTransactionImport.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewTransactionImport.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewTransactionImport.OptionsView.ColumnAutoWidth = false;
            this.gridViewTransactionImport.OptionsView.RowAutoHeight = true;
            this.gridViewTransactionImport.OptionsView.ShowGroupPanel = false;
            this.gridViewTransactionImport.OptionsView.ShowIndicator = false;
            // 
            // coltransactionSelected
            // 
            this.coltransactionSelected.Caption = "Wybierz";
            this.coltransactionSelected.FieldName = "Selected";
            this.coltransactionSelected.Name = "coltransactionSelected";
            this.coltransactionSelected.OptionsColumn.AllowEdit = false;
            this.coltransactionSelected.OptionsColumn.ReadOnly = true;
            this.coltransactionSelected.Visible = true;
            this.coltransactionSelected.VisibleIndex = 0;
            this.coltransactionSelected.Width = 55;
            // 
            // coltransactionRefNumber
            // 
            this.coltransactionRefNumber.Caption = "Numer<br>referencyjny";
            this.coltransactionRefNumber.FieldName = "TransactionRefNumber";
            this.coltransactionRefNumber.Name = "coltransactionRefNumber";
            this.coltransactionRefNumber.OptionsColumn.AllowEdit = false;
            this.coltransactionRefNumber.OptionsColumn.ReadOnly = true;
            this.coltransactionRefNumber.Visible = true;
            this.coltransactionRefNumber.VisibleIndex = 1;
            this.coltransactionRefNumber.Width = 80;
            // 
            // coltransactionOperationDate
            // 
            this.coltransactionOperationDate.Caption = "Data operacji";
            this.coltransactionOperationDate.FieldName = "TransactionOperationDate";
            this.coltransactionOperationDate.Name = "coltransactionOperationDate";
            this.coltransactionOperationDate.OptionsColumn.AllowEdit = false;
            this.coltransactionOperationDate.OptionsColumn.ReadOnly = true;
            this.coltransactionOperationDate.Visible = true;
            this.coltransactionOperationDate.VisibleIndex = 2;
            // 
            // coltransactionBookingDate
            // 
            this.coltransactionBookingDate.Caption = "Data księgowania";
            this.coltransactionBookingDate.FieldName = "TransactionBookingDate";
            this.coltransactionBookingDate.Name = "coltransactionBookingDate";
            this.coltransactionBookingDate.OptionsColumn.AllowEdit = false;
            this.coltransactionBookingDate.OptionsColumn.ReadOnly = true;
            this.coltransactionBookingDate.Visible = true;
            this.coltransactionBookingDate.VisibleIndex = 3;
            // 
            // coltransactionAmount
            // 
            this.coltransactionAmount.Caption = "Kwota";
            this.coltransactionAmount.DisplayFormat.FormatString = "{0:N2}";
            this.coltransactionAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.coltransactionAmount.FieldName = "TransactionAmount";
            this.coltransactionAmount.Name = "coltransactionAmount";
            this.coltransactionAmount.OptionsColumn.AllowEdit = false;
            this.coltransactionAmount.OptionsColumn.ReadOnly = true;
            this.coltransactionAmount.Visible = true;
            this.coltransactionAmount.VisibleIndex = 4;
            this.coltransactionAmount.Width = 100;
            // 
            // coltransactionBalance
            // 
            this.coltransactionBalance.Caption = "Saldo operacji";
            this.coltransactionBalance.DisplayFormat.FormatString = "{0:N2}";
            this.coltransactionBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.coltransactionBalance.FieldName = "TransactionBalance";
            this.coltransactionBalance.Name = "coltransactionBalance";
            this.coltransactionBalance.OptionsColumn.AllowEdit = false;
            this.coltransactionBalance.OptionsColumn.ReadOnly = true;
            this.coltransactionBalance.Visible = true;
            this.coltransactionBalance.VisibleIndex = 5;
            this.coltransactionBalance.Width = 100;
            // 
            // coltransactionType
            // 
            this.coltransactionType.Caption = "Rodzaj operacji";
            this.coltransactionType.FieldName = "TransactionType";
            this.coltransactionType.Name = "coltransactionType";
            this.coltransactionType.OptionsColumn.AllowEdit = false;
            this.coltransactionType.OptionsColumn.ReadOnly = true;
            this.coltransactionType.Visible = true;
            this.coltransactionType.VisibleIndex = 6;
            this.coltransactionType.Width = 200;
            // 
            // coltransactionDescription
            // 
            this.coltransactionDescription.Caption = "Opis";
            this.coltransactionDescription.ColumnEdit = this.repositoryItemMemoEdit;
            this.coltransactionDescription.FieldName = "TransactionDescription";
            this.coltransactionDescription.Name = "coltransactionDescription";
            this.coltransactionDescription.OptionsColumn.AllowEdit = false;
            this.coltransactionDescription.OptionsColumn.ReadOnly = true;
            this.coltransactionDescription.Visible = true;
            this.coltransactionDescription.VisibleIndex = 7;
            this.coltransactionDescription.Width = 400;
            // 
            // repositoryItemMemoEdit
            // 
            this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
            // 
            // colTransactionPartnerName
            // 
            this.colTransactionPartnerName.Caption = "Nazwa nadawcy / odbiorcy";
            this.colTransactionPartnerName.FieldName = "TransactionPartnerName";
            this.colTransactionPartnerName.Name = "colTransactionPartnerName";
            this.colTransactionPartnerName.OptionsColumn.AllowEdit = false;
            this.colTransactionPartnerName.OptionsColumn.ReadOnly = true;
            this.colTransactionPartnerName.Visible = true;
            this.colTransactionPartnerName.VisibleIndex = 8;
            this.colTransactionPartnerName.Width = 200;
            // 
            // colTransactionPartnerAccountNo
            // 
            this.colTransactionPartnerAccountNo.Caption = "Rachunek nadawcy / odbiorcy";
            this.colTransactionPartnerAccountNo.FieldName = "TransactionPartnerAccountNo";
            this.colTransactionPartnerAccountNo.Name = "colTransactionPartnerAccountNo";
            this.colTransactionPartnerAccountNo.OptionsColumn.AllowEdit = false;
            this.colTransactionPartnerAccountNo.OptionsColumn.ReadOnly = true;
            this.colTransactionPartnerAccountNo.Visible = true;
            this.colTransactionPartnerAccountNo.VisibleIndex = 9;
            this.colTransactionPartnerAccountNo.Width = 160;
            // 
            // colTransactionPaymentDetails
            // 
            this.colTransactionPaymentDetails.Caption = "Tytułem";
            this.colTransactionPaymentDetails.FieldName = "TransactionPaymentDetails";
            this.colTransactionPaymentDetails.Name = "colTransactionPaymentDetails";
            this.colTransactionPaymentDetails.OptionsColumn.AllowEdit = false;
            this.colTransactionPaymentDetails.OptionsColumn.ReadOnly = true;
            this.colTransactionPaymentDetails.Visible = true;
            this.colTransactionPaymentDetails.VisibleIndex = 10;
            this.colTransactionPaymentDetails.Width = 300;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTransactionImportGrid,
            this.layoutControlItemSelectAll,
            this.layoutControlItemUnselectAll,
            this.emptySpaceItem1,
            this.layoutControlItemStatus,
            this.layoutControlItemNotifyPlugins,
            this.layoutControlItemUpdateAccountBalance,
            this.simpleLabelItemWarning});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(697, 399);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemTransactionImportGrid
            // 
            this.layoutControlItemTransactionImportGrid.Control = this.gridControlTransactionImport;
            this.layoutControlItemTransactionImportGrid.CustomizationFormText = "Wybierz operacje do zaimportowania";
            this.layoutControlItemTransactionImportGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTransactionImportGrid.Name = "layoutControlItemTransactionImportGrid";
            this.layoutControlItemTransactionImportGrid.Size = new System.Drawing.Size(671, 270);
            this.layoutControlItemTransactionImportGrid.Text = "Lista operacji do importu";
            this.layoutControlItemTransactionImportGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTransactionImportGrid.TextSize = new System.Drawing.Size(142, 16);
            // 
            // layoutControlItemSelectAll
            // 
            this.layoutControlItemSelectAll.Control = this.simpleButtonSelectAll;
            this.layoutControlItemSelectAll.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemSelectAll.Location = new System.Drawing.Point(0, 270);
            this.layoutControlItemSelectAll.Name = "layoutControlItemSelectAll";
            this.layoutControlItemSelectAll.Size = new System.Drawing.Size(121, 33);
            this.layoutControlItemSelectAll.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSelectAll.TextVisible = false;
            // 
            // layoutControlItemUnselectAll
            // 
            this.layoutControlItemUnselectAll.Control = this.simpleButtonUnselectAll;
            this.layoutControlItemUnselectAll.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemUnselectAll.Location = new System.Drawing.Point(121, 270);
            this.layoutControlItemUnselectAll.Name = "layoutControlItemUnselectAll";
            this.layoutControlItemUnselectAll.Size = new System.Drawing.Size(123, 33);
            this.layoutControlItemUnselectAll.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUnselectAll.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(244, 270);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(213, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemStatus
            // 
            this.layoutControlItemStatus.Control = this.labelControlStatus;
            this.layoutControlItemStatus.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemStatus.Location = new System.Drawing.Point(0, 329);
            this.layoutControlItemStatus.Name = "layoutControlItemStatus";
            this.layoutControlItemStatus.Size = new System.Drawing.Size(671, 22);
            this.layoutControlItemStatus.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemStatus.TextVisible = false;
            // 
            // layoutControlItemNotifyPlugins
            // 
            this.layoutControlItemNotifyPlugins.Control = this.checkEditNotifyPlugins;
            this.layoutControlItemNotifyPlugins.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.layoutControlItemNotifyPlugins.CustomizationFormText = "Generuj notyfikacje dla pluginów";
            this.layoutControlItemNotifyPlugins.Location = new System.Drawing.Point(457, 270);
            this.layoutControlItemNotifyPlugins.MaxSize = new System.Drawing.Size(214, 26);
            this.layoutControlItemNotifyPlugins.MinSize = new System.Drawing.Size(214, 26);
            this.layoutControlItemNotifyPlugins.Name = "layoutControlItemNotifyPlugins";
            this.layoutControlItemNotifyPlugins.Size = new System.Drawing.Size(214, 33);
            this.layoutControlItemNotifyPlugins.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNotifyPlugins.Text = "Generuj notyfikacje dla pluginów";
            this.layoutControlItemNotifyPlugins.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNotifyPlugins.TextVisible = false;
            // 
            // layoutControlItemUpdateAccountBalance
            // 
            this.layoutControlItemUpdateAccountBalance.Control = this.checkEditUpdateAccountBalance;
            this.layoutControlItemUpdateAccountBalance.CustomizationFormText = "layoutControlItemUpdateAccountBalance";
            this.layoutControlItemUpdateAccountBalance.Location = new System.Drawing.Point(0, 303);
            this.layoutControlItemUpdateAccountBalance.Name = "layoutControlItemUpdateAccountBalance";
            this.layoutControlItemUpdateAccountBalance.Size = new System.Drawing.Size(671, 26);
            this.layoutControlItemUpdateAccountBalance.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUpdateAccountBalance.TextVisible = false;
            // 
            // simpleLabelItemWarning
            // 
            this.simpleLabelItemWarning.AllowHotTrack = false;
            this.simpleLabelItemWarning.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.simpleLabelItemWarning.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItemWarning.Location = new System.Drawing.Point(0, 351);
            this.simpleLabelItemWarning.Name = "simpleLabelItemWarning";
            this.simpleLabelItemWarning.Size = new System.Drawing.Size(671, 22);
            this.simpleLabelItemWarning.Text = " ";
            this.simpleLabelItemWarning.TextSize = new System.Drawing.Size(142, 16);
            this.simpleLabelItemWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.simpleLabelItemWarning.DoubleClick += new System.EventHandler(this.simpleLabelItemWarning_DoubleClick);
            // 
            // backgroundWorkerGet
            // 
            this.backgroundWorkerGet.WorkerReportsProgress = true;
            this.backgroundWorkerGet.WorkerSupportsCancellation = true;
            this.backgroundWorkerGet.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGet_DoWork);
            this.backgroundWorkerGet.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerGet_ProgressChanged);
            this.backgroundWorkerGet.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGet_RunWorkerCompleted);
            // 
            // XtraUserControlTransactionImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlTransactionImport";
            this.Size = new System.Drawing.Size(697, 399);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionImportExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateAccountBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNotifyPlugins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionImportable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionImportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUnselectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotifyPlugins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdateAccountBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemWarning)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUnselectAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
        private DevExpress.XtraGrid.GridControl gridControlTransactionImport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTransactionImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransactionImportGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSelectAll;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUnselectAll;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource bindingSourceTransactionImportable;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionSelected;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionRefNumber;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionOperationDate;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionBookingDate;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionAmount;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionBalance;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionType;
        private DevExpress.XtraGrid.Columns.GridColumn coltransactionDescription;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit;
        private System.ComponentModel.BackgroundWorker backgroundWorkerGet;
        private DevExpress.XtraEditors.CheckEdit checkEditNotifyPlugins;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotifyPlugins;
        private DevExpress.XtraEditors.CheckEdit checkEditUpdateAccountBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUpdateAccountBalance;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemWarning;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionPartnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionPartnerAccountNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionPaymentDetails;
    }
}
