namespace INotify
{
  partial class FormShopBookingNotify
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
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      this.labelTransactionProcessedCounter = new System.Windows.Forms.Label();
      this.labelTransactionBookedCounter = new System.Windows.Forms.Label();
      this.labelTransactionCount = new System.Windows.Forms.Label();
      this.tabControlMain = new System.Windows.Forms.TabControl();
      this.tabPageInfo = new System.Windows.Forms.TabPage();
      this.labelTransactionNonBookedCounter = new System.Windows.Forms.Label();
      this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
      this.tabPageQueues = new System.Windows.Forms.TabPage();
      this.buttonCopyId = new System.Windows.Forms.Button();
      this.labelOrdersUniquenessHint = new System.Windows.Forms.Label();
      this.splitContainerAwaitingTransactionsOrders = new System.Windows.Forms.SplitContainer();
      this.dataGridViewAwaitingTransactions = new System.Windows.Forms.DataGridView();
      this.transactionIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.transactionRefNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.transactionBookingDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.transactionAmountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.transactionDescriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TransactionPaymentDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bindingSourceAwaitingTransactions = new System.Windows.Forms.BindingSource(this.components);
      this.dataGridViewAwaitingOrders = new System.Windows.Forms.DataGridView();
      this.bindingSourceAwaitingOrders = new System.Windows.Forms.BindingSource(this.components);
      this.tabPageBooked = new System.Windows.Forms.TabPage();
      this.buttonDeleteLogFile = new System.Windows.Forms.Button();
      this.buttonShowLogFile = new System.Windows.Forms.Button();
      this.buttonBookedTransactionMatching = new System.Windows.Forms.Button();
      this.ucOrderTransactionListBooked = new global::INotify.UI.ucOrderTransactionList();
      this.tabPageNonBooked = new System.Windows.Forms.TabPage();
      this.textBoxOrderId = new System.Windows.Forms.TextBox();
      this.labelOrderId = new System.Windows.Forms.Label();
      this.labelTransactionId = new System.Windows.Forms.Label();
      this.buttonUnBookedTransactionMatching = new System.Windows.Forms.Button();
      this.textBoxTransactionId = new System.Windows.Forms.TextBox();
      this.buttonClearNonBookedTransactions = new System.Windows.Forms.Button();
      this.dataGridViewNotBookedTransactions = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bindingSourceNonBookedTransactions = new System.Windows.Forms.BindingSource(this.components);
      this.tabPageDebugLog = new System.Windows.Forms.TabPage();
      this.buttonClearDebugWindow = new System.Windows.Forms.Button();
      this.textBoxLogMessages = new System.Windows.Forms.TextBox();
      this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.customerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CustomerCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.customerNickDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.customerLastnameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.customerEmailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.OrderNumberAlternative = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.OrderInvoiceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.OrderInvoiceKSeFNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.payOnDeliveryDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.createDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderItemDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.packageNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderCommentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabControlMain.SuspendLayout();
      this.tabPageInfo.SuspendLayout();
      this.tabPageQueues.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerAwaitingTransactionsOrders)).BeginInit();
      this.splitContainerAwaitingTransactionsOrders.Panel1.SuspendLayout();
      this.splitContainerAwaitingTransactionsOrders.Panel2.SuspendLayout();
      this.splitContainerAwaitingTransactionsOrders.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAwaitingTransactions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAwaitingTransactions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAwaitingOrders)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAwaitingOrders)).BeginInit();
      this.tabPageBooked.SuspendLayout();
      this.tabPageNonBooked.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNotBookedTransactions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNonBookedTransactions)).BeginInit();
      this.tabPageDebugLog.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelTransactionProcessedCounter
      // 
      this.labelTransactionProcessedCounter.AutoSize = true;
      this.labelTransactionProcessedCounter.Location = new System.Drawing.Point(8, 46);
      this.labelTransactionProcessedCounter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelTransactionProcessedCounter.Name = "labelTransactionProcessedCounter";
      this.labelTransactionProcessedCounter.Size = new System.Drawing.Size(202, 17);
      this.labelTransactionProcessedCounter.TabIndex = 0;
      this.labelTransactionProcessedCounter.Text = "Ilość prób rozliczenia operacji: ";
      // 
      // labelTransactionBookedCounter
      // 
      this.labelTransactionBookedCounter.AutoSize = true;
      this.labelTransactionBookedCounter.Location = new System.Drawing.Point(8, 76);
      this.labelTransactionBookedCounter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelTransactionBookedCounter.Name = "labelTransactionBookedCounter";
      this.labelTransactionBookedCounter.Size = new System.Drawing.Size(180, 17);
      this.labelTransactionBookedCounter.TabIndex = 1;
      this.labelTransactionBookedCounter.Text = "Ilość operacji rozliczonych: ";
      // 
      // labelTransactionCount
      // 
      this.labelTransactionCount.AutoSize = true;
      this.labelTransactionCount.Location = new System.Drawing.Point(8, 15);
      this.labelTransactionCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelTransactionCount.Name = "labelTransactionCount";
      this.labelTransactionCount.Size = new System.Drawing.Size(159, 17);
      this.labelTransactionCount.TabIndex = 2;
      this.labelTransactionCount.Text = "Ilość operacji w kolejce: ";
      // 
      // tabControlMain
      // 
      this.tabControlMain.Controls.Add(this.tabPageInfo);
      this.tabControlMain.Controls.Add(this.tabPageQueues);
      this.tabControlMain.Controls.Add(this.tabPageBooked);
      this.tabControlMain.Controls.Add(this.tabPageNonBooked);
      this.tabControlMain.Controls.Add(this.tabPageDebugLog);
      this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlMain.Location = new System.Drawing.Point(0, 0);
      this.tabControlMain.Margin = new System.Windows.Forms.Padding(4);
      this.tabControlMain.Name = "tabControlMain";
      this.tabControlMain.SelectedIndex = 0;
      this.tabControlMain.Size = new System.Drawing.Size(1120, 743);
      this.tabControlMain.TabIndex = 4;
      this.tabControlMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Selected);
      // 
      // tabPageInfo
      // 
      this.tabPageInfo.Controls.Add(this.labelTransactionNonBookedCounter);
      this.tabPageInfo.Controls.Add(this.linkLabelRefresh);
      this.tabPageInfo.Controls.Add(this.labelTransactionProcessedCounter);
      this.tabPageInfo.Controls.Add(this.labelTransactionBookedCounter);
      this.tabPageInfo.Controls.Add(this.labelTransactionCount);
      this.tabPageInfo.Location = new System.Drawing.Point(4, 25);
      this.tabPageInfo.Margin = new System.Windows.Forms.Padding(4);
      this.tabPageInfo.Name = "tabPageInfo";
      this.tabPageInfo.Padding = new System.Windows.Forms.Padding(4);
      this.tabPageInfo.Size = new System.Drawing.Size(1112, 714);
      this.tabPageInfo.TabIndex = 0;
      this.tabPageInfo.Text = "Info";
      this.tabPageInfo.UseVisualStyleBackColor = true;
      // 
      // labelTransactionNonBookedCounter
      // 
      this.labelTransactionNonBookedCounter.AutoSize = true;
      this.labelTransactionNonBookedCounter.Location = new System.Drawing.Point(8, 107);
      this.labelTransactionNonBookedCounter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelTransactionNonBookedCounter.Name = "labelTransactionNonBookedCounter";
      this.labelTransactionNonBookedCounter.Size = new System.Drawing.Size(199, 17);
      this.labelTransactionNonBookedCounter.TabIndex = 4;
      this.labelTransactionNonBookedCounter.Text = "Ilość operacji nierozliczonych: ";
      // 
      // linkLabelRefresh
      // 
      this.linkLabelRefresh.AutoSize = true;
      this.linkLabelRefresh.Location = new System.Drawing.Point(8, 142);
      this.linkLabelRefresh.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.linkLabelRefresh.Name = "linkLabelRefresh";
      this.linkLabelRefresh.Size = new System.Drawing.Size(128, 17);
      this.linkLabelRefresh.TabIndex = 3;
      this.linkLabelRefresh.TabStop = true;
      this.linkLabelRefresh.Text = "Odśwież statystykę";
      this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
      // 
      // tabPageQueues
      // 
      this.tabPageQueues.Controls.Add(this.buttonCopyId);
      this.tabPageQueues.Controls.Add(this.labelOrdersUniquenessHint);
      this.tabPageQueues.Controls.Add(this.splitContainerAwaitingTransactionsOrders);
      this.tabPageQueues.Location = new System.Drawing.Point(4, 25);
      this.tabPageQueues.Margin = new System.Windows.Forms.Padding(4);
      this.tabPageQueues.Name = "tabPageQueues";
      this.tabPageQueues.Padding = new System.Windows.Forms.Padding(4);
      this.tabPageQueues.Size = new System.Drawing.Size(1112, 714);
      this.tabPageQueues.TabIndex = 3;
      this.tabPageQueues.Text = "Operacje / zamówienia / faktury w kolejce";
      this.tabPageQueues.UseVisualStyleBackColor = true;
      // 
      // buttonCopyId
      // 
      this.buttonCopyId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonCopyId.Location = new System.Drawing.Point(4, 651);
      this.buttonCopyId.Margin = new System.Windows.Forms.Padding(4);
      this.buttonCopyId.Name = "buttonCopyId";
      this.buttonCopyId.Size = new System.Drawing.Size(503, 28);
      this.buttonCopyId.TabIndex = 3;
      this.buttonCopyId.Text = "Kopiuj id zaznaczonej pozycji i przenieś do zakładki \"operacje nierozliczone\"";
      this.buttonCopyId.UseVisualStyleBackColor = true;
      this.buttonCopyId.Click += new System.EventHandler(this.buttonCopyId_Click);
      // 
      // labelOrdersUniquenessHint
      // 
      this.labelOrdersUniquenessHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelOrdersUniquenessHint.AutoSize = true;
      this.labelOrdersUniquenessHint.Location = new System.Drawing.Point(0, 689);
      this.labelOrdersUniquenessHint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelOrdersUniquenessHint.Name = "labelOrdersUniquenessHint";
      this.labelOrdersUniquenessHint.Size = new System.Drawing.Size(1069, 17);
      this.labelOrdersUniquenessHint.TabIndex = 2;
      this.labelOrdersUniquenessHint.Text = "* Pozycje wykreślone nie są brane pod uwagę w procesie rozliczania z uwagi na brak unikatowości (nazwa klienta lub nazwisko powtarzają się dla tej samej kwoty brutto).";
      // 
      // splitContainerAwaitingTransactionsOrders
      // 
      this.splitContainerAwaitingTransactionsOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainerAwaitingTransactionsOrders.Cursor = System.Windows.Forms.Cursors.HSplit;
      this.splitContainerAwaitingTransactionsOrders.Location = new System.Drawing.Point(4, 4);
      this.splitContainerAwaitingTransactionsOrders.Margin = new System.Windows.Forms.Padding(4);
      this.splitContainerAwaitingTransactionsOrders.Name = "splitContainerAwaitingTransactionsOrders";
      this.splitContainerAwaitingTransactionsOrders.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainerAwaitingTransactionsOrders.Panel1
      // 
      this.splitContainerAwaitingTransactionsOrders.Panel1.Controls.Add(this.dataGridViewAwaitingTransactions);
      // 
      // splitContainerAwaitingTransactionsOrders.Panel2
      // 
      this.splitContainerAwaitingTransactionsOrders.Panel2.Controls.Add(this.dataGridViewAwaitingOrders);
      this.splitContainerAwaitingTransactionsOrders.Size = new System.Drawing.Size(1101, 640);
      this.splitContainerAwaitingTransactionsOrders.SplitterDistance = 192;
      this.splitContainerAwaitingTransactionsOrders.SplitterWidth = 25;
      this.splitContainerAwaitingTransactionsOrders.TabIndex = 1;
      // 
      // dataGridViewAwaitingTransactions
      // 
      this.dataGridViewAwaitingTransactions.AllowUserToAddRows = false;
      this.dataGridViewAwaitingTransactions.AllowUserToDeleteRows = false;
      this.dataGridViewAwaitingTransactions.AutoGenerateColumns = false;
      this.dataGridViewAwaitingTransactions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridViewAwaitingTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dataGridViewAwaitingTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewAwaitingTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.transactionIdDataGridViewTextBoxColumn,
            this.transactionRefNumberDataGridViewTextBoxColumn,
            this.transactionBookingDateDataGridViewTextBoxColumn,
            this.transactionAmountDataGridViewTextBoxColumn,
            this.transactionDescriptionDataGridViewTextBoxColumn,
            this.TransactionPaymentDetails});
      this.dataGridViewAwaitingTransactions.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.dataGridViewAwaitingTransactions.DataSource = this.bindingSourceAwaitingTransactions;
      this.dataGridViewAwaitingTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewAwaitingTransactions.Location = new System.Drawing.Point(0, 0);
      this.dataGridViewAwaitingTransactions.Margin = new System.Windows.Forms.Padding(4);
      this.dataGridViewAwaitingTransactions.Name = "dataGridViewAwaitingTransactions";
      this.dataGridViewAwaitingTransactions.ReadOnly = true;
      this.dataGridViewAwaitingTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewAwaitingTransactions.Size = new System.Drawing.Size(1101, 192);
      this.dataGridViewAwaitingTransactions.TabIndex = 1;
      this.dataGridViewAwaitingTransactions.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewTransactions_DataError);
      // 
      // transactionIdDataGridViewTextBoxColumn
      // 
      this.transactionIdDataGridViewTextBoxColumn.DataPropertyName = "TransactionId";
      this.transactionIdDataGridViewTextBoxColumn.HeaderText = "Id";
      this.transactionIdDataGridViewTextBoxColumn.Name = "transactionIdDataGridViewTextBoxColumn";
      this.transactionIdDataGridViewTextBoxColumn.ReadOnly = true;
      this.transactionIdDataGridViewTextBoxColumn.Width = 48;
      // 
      // transactionRefNumberDataGridViewTextBoxColumn
      // 
      this.transactionRefNumberDataGridViewTextBoxColumn.DataPropertyName = "TransactionRefNumber";
      this.transactionRefNumberDataGridViewTextBoxColumn.HeaderText = "Numer referencyjny";
      this.transactionRefNumberDataGridViewTextBoxColumn.Name = "transactionRefNumberDataGridViewTextBoxColumn";
      this.transactionRefNumberDataGridViewTextBoxColumn.ReadOnly = true;
      this.transactionRefNumberDataGridViewTextBoxColumn.Width = 147;
      // 
      // transactionBookingDateDataGridViewTextBoxColumn
      // 
      this.transactionBookingDateDataGridViewTextBoxColumn.DataPropertyName = "TransactionBookingDate";
      this.transactionBookingDateDataGridViewTextBoxColumn.HeaderText = "Data księgowania";
      this.transactionBookingDateDataGridViewTextBoxColumn.Name = "transactionBookingDateDataGridViewTextBoxColumn";
      this.transactionBookingDateDataGridViewTextBoxColumn.ReadOnly = true;
      this.transactionBookingDateDataGridViewTextBoxColumn.Width = 136;
      // 
      // transactionAmountDataGridViewTextBoxColumn
      // 
      this.transactionAmountDataGridViewTextBoxColumn.DataPropertyName = "TransactionAmount";
      dataGridViewCellStyle1.Format = "N2";
      dataGridViewCellStyle1.NullValue = null;
      this.transactionAmountDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
      this.transactionAmountDataGridViewTextBoxColumn.HeaderText = "Kwota";
      this.transactionAmountDataGridViewTextBoxColumn.Name = "transactionAmountDataGridViewTextBoxColumn";
      this.transactionAmountDataGridViewTextBoxColumn.ReadOnly = true;
      this.transactionAmountDataGridViewTextBoxColumn.Width = 75;
      // 
      // transactionDescriptionDataGridViewTextBoxColumn
      // 
      this.transactionDescriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.transactionDescriptionDataGridViewTextBoxColumn.DataPropertyName = "TransactionDescription";
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.transactionDescriptionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
      this.transactionDescriptionDataGridViewTextBoxColumn.HeaderText = "Opis operacji";
      this.transactionDescriptionDataGridViewTextBoxColumn.MinimumWidth = 260;
      this.transactionDescriptionDataGridViewTextBoxColumn.Name = "transactionDescriptionDataGridViewTextBoxColumn";
      this.transactionDescriptionDataGridViewTextBoxColumn.ReadOnly = true;
      this.transactionDescriptionDataGridViewTextBoxColumn.Width = 260;
      // 
      // TransactionPaymentDetails
      // 
      this.TransactionPaymentDetails.DataPropertyName = "TransactionPaymentDetails";
      this.TransactionPaymentDetails.HeaderText = "Tytułem";
      this.TransactionPaymentDetails.MinimumWidth = 50;
      this.TransactionPaymentDetails.Name = "TransactionPaymentDetails";
      this.TransactionPaymentDetails.ReadOnly = true;
      this.TransactionPaymentDetails.Width = 87;
      // 
      // bindingSourceAwaitingTransactions
      // 
      this.bindingSourceAwaitingTransactions.DataSource = typeof(ITransaction.ITransaction);
      // 
      // dataGridViewAwaitingOrders
      // 
      this.dataGridViewAwaitingOrders.AllowUserToAddRows = false;
      this.dataGridViewAwaitingOrders.AllowUserToDeleteRows = false;
      this.dataGridViewAwaitingOrders.AllowUserToOrderColumns = true;
      this.dataGridViewAwaitingOrders.AutoGenerateColumns = false;
      this.dataGridViewAwaitingOrders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridViewAwaitingOrders.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dataGridViewAwaitingOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewAwaitingOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.customerDataGridViewTextBoxColumn,
            this.CustomerCompany,
            this.customerNickDataGridViewTextBoxColumn,
            this.customerLastnameDataGridViewTextBoxColumn,
            this.customerEmailDataGridViewTextBoxColumn,
            this.orderNumberDataGridViewTextBoxColumn,
            this.OrderNumberAlternative,
            this.OrderInvoiceNumber,
            this.OrderInvoiceKSeFNumber,
            this.orderValueDataGridViewTextBoxColumn,
            this.payOnDeliveryDataGridViewTextBoxColumn,
            this.createDateDataGridViewTextBoxColumn,
            this.orderItemDataGridViewTextBoxColumn,
            this.packageNoDataGridViewTextBoxColumn,
            this.orderStatusDataGridViewTextBoxColumn,
            this.orderCommentDataGridViewTextBoxColumn});
      this.dataGridViewAwaitingOrders.Cursor = System.Windows.Forms.Cursors.Default;
      this.dataGridViewAwaitingOrders.DataSource = this.bindingSourceAwaitingOrders;
      this.dataGridViewAwaitingOrders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewAwaitingOrders.Location = new System.Drawing.Point(0, 0);
      this.dataGridViewAwaitingOrders.Margin = new System.Windows.Forms.Padding(4);
      this.dataGridViewAwaitingOrders.Name = "dataGridViewAwaitingOrders";
      this.dataGridViewAwaitingOrders.ReadOnly = true;
      this.dataGridViewAwaitingOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewAwaitingOrders.Size = new System.Drawing.Size(1101, 423);
      this.dataGridViewAwaitingOrders.TabIndex = 0;
      this.dataGridViewAwaitingOrders.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewOrders_CellFormatting);
      this.dataGridViewAwaitingOrders.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewOrders_ColumnHeaderMouseClick);
      this.dataGridViewAwaitingOrders.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewOrders_DataError);
      // 
      // bindingSourceAwaitingOrders
      // 
      this.bindingSourceAwaitingOrders.DataSource = typeof(IAutoOrderBooking.Order);
      // 
      // tabPageBooked
      // 
      this.tabPageBooked.Controls.Add(this.buttonDeleteLogFile);
      this.tabPageBooked.Controls.Add(this.buttonShowLogFile);
      this.tabPageBooked.Controls.Add(this.buttonBookedTransactionMatching);
      this.tabPageBooked.Controls.Add(this.ucOrderTransactionListBooked);
      this.tabPageBooked.Location = new System.Drawing.Point(4, 25);
      this.tabPageBooked.Margin = new System.Windows.Forms.Padding(4);
      this.tabPageBooked.Name = "tabPageBooked";
      this.tabPageBooked.Padding = new System.Windows.Forms.Padding(4);
      this.tabPageBooked.Size = new System.Drawing.Size(1112, 714);
      this.tabPageBooked.TabIndex = 4;
      this.tabPageBooked.Text = "Operacje rozliczone";
      this.tabPageBooked.UseVisualStyleBackColor = true;
      // 
      // buttonDeleteLogFile
      // 
      this.buttonDeleteLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonDeleteLogFile.Location = new System.Drawing.Point(711, 673);
      this.buttonDeleteLogFile.Margin = new System.Windows.Forms.Padding(4);
      this.buttonDeleteLogFile.Name = "buttonDeleteLogFile";
      this.buttonDeleteLogFile.Size = new System.Drawing.Size(207, 28);
      this.buttonDeleteLogFile.TabIndex = 3;
      this.buttonDeleteLogFile.Text = "Usuń plik loga";
      this.buttonDeleteLogFile.UseVisualStyleBackColor = true;
      this.buttonDeleteLogFile.Click += new System.EventHandler(this.buttonDeleteLogFile_Click);
      // 
      // buttonShowLogFile
      // 
      this.buttonShowLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowLogFile.Location = new System.Drawing.Point(485, 673);
      this.buttonShowLogFile.Margin = new System.Windows.Forms.Padding(4);
      this.buttonShowLogFile.Name = "buttonShowLogFile";
      this.buttonShowLogFile.Size = new System.Drawing.Size(217, 28);
      this.buttonShowLogFile.TabIndex = 2;
      this.buttonShowLogFile.Text = "Pokaż plik loga";
      this.buttonShowLogFile.UseVisualStyleBackColor = true;
      this.buttonShowLogFile.Click += new System.EventHandler(this.buttonShowLogFile_Click);
      // 
      // buttonBookedTransactionMatching
      // 
      this.buttonBookedTransactionMatching.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonBookedTransactionMatching.Location = new System.Drawing.Point(12, 673);
      this.buttonBookedTransactionMatching.Margin = new System.Windows.Forms.Padding(4);
      this.buttonBookedTransactionMatching.Name = "buttonBookedTransactionMatching";
      this.buttonBookedTransactionMatching.Size = new System.Drawing.Size(231, 28);
      this.buttonBookedTransactionMatching.TabIndex = 1;
      this.buttonBookedTransactionMatching.Text = "Pokaż ścieżkę księgowania";
      this.buttonBookedTransactionMatching.UseVisualStyleBackColor = true;
      this.buttonBookedTransactionMatching.Click += new System.EventHandler(this.buttonBookedTransactionMatching_Click);
      // 
      // ucOrderTransactionListBooked
      // 
      this.ucOrderTransactionListBooked.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ucOrderTransactionListBooked.Location = new System.Drawing.Point(4, 0);
      this.ucOrderTransactionListBooked.Margin = new System.Windows.Forms.Padding(5);
      this.ucOrderTransactionListBooked.Name = "ucOrderTransactionListBooked";
      this.ucOrderTransactionListBooked.Size = new System.Drawing.Size(1057, 665);
      this.ucOrderTransactionListBooked.TabIndex = 0;
      // 
      // tabPageNonBooked
      // 
      this.tabPageNonBooked.Controls.Add(this.textBoxOrderId);
      this.tabPageNonBooked.Controls.Add(this.labelOrderId);
      this.tabPageNonBooked.Controls.Add(this.labelTransactionId);
      this.tabPageNonBooked.Controls.Add(this.buttonUnBookedTransactionMatching);
      this.tabPageNonBooked.Controls.Add(this.textBoxTransactionId);
      this.tabPageNonBooked.Controls.Add(this.buttonClearNonBookedTransactions);
      this.tabPageNonBooked.Controls.Add(this.dataGridViewNotBookedTransactions);
      this.tabPageNonBooked.Location = new System.Drawing.Point(4, 25);
      this.tabPageNonBooked.Margin = new System.Windows.Forms.Padding(4);
      this.tabPageNonBooked.Name = "tabPageNonBooked";
      this.tabPageNonBooked.Padding = new System.Windows.Forms.Padding(4);
      this.tabPageNonBooked.Size = new System.Drawing.Size(1112, 714);
      this.tabPageNonBooked.TabIndex = 5;
      this.tabPageNonBooked.Text = "Operacje nierozliczone";
      this.tabPageNonBooked.UseVisualStyleBackColor = true;
      // 
      // textBoxOrderId
      // 
      this.textBoxOrderId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBoxOrderId.Location = new System.Drawing.Point(445, 676);
      this.textBoxOrderId.Margin = new System.Windows.Forms.Padding(4);
      this.textBoxOrderId.Name = "textBoxOrderId";
      this.textBoxOrderId.Size = new System.Drawing.Size(76, 22);
      this.textBoxOrderId.TabIndex = 5;
      // 
      // labelOrderId
      // 
      this.labelOrderId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelOrderId.AutoSize = true;
      this.labelOrderId.Location = new System.Drawing.Point(279, 679);
      this.labelOrderId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelOrderId.Name = "labelOrderId";
      this.labelOrderId.Size = new System.Drawing.Size(205, 17);
      this.labelOrderId.TabIndex = 8;
      this.labelOrderId.Text = "Id zamówienia / faktury z kolejki";
      // 
      // labelTransactionId
      // 
      this.labelTransactionId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelTransactionId.AutoSize = true;
      this.labelTransactionId.Location = new System.Drawing.Point(11, 679);
      this.labelTransactionId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelTransactionId.Name = "labelTransactionId";
      this.labelTransactionId.Size = new System.Drawing.Size(163, 17);
      this.labelTransactionId.TabIndex = 7;
      this.labelTransactionId.Text = "Id nierozliczonej operacji";
      // 
      // buttonUnBookedTransactionMatching
      // 
      this.buttonUnBookedTransactionMatching.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonUnBookedTransactionMatching.Location = new System.Drawing.Point(548, 673);
      this.buttonUnBookedTransactionMatching.Margin = new System.Windows.Forms.Padding(4);
      this.buttonUnBookedTransactionMatching.Name = "buttonUnBookedTransactionMatching";
      this.buttonUnBookedTransactionMatching.Size = new System.Drawing.Size(215, 28);
      this.buttonUnBookedTransactionMatching.TabIndex = 6;
      this.buttonUnBookedTransactionMatching.Text = "Pokaż ścieżkę księgowania";
      this.buttonUnBookedTransactionMatching.UseVisualStyleBackColor = true;
      this.buttonUnBookedTransactionMatching.Click += new System.EventHandler(this.buttonNonBookedTransactionMatching_Click);
      // 
      // textBoxTransactionId
      // 
      this.textBoxTransactionId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBoxTransactionId.Location = new System.Drawing.Point(181, 676);
      this.textBoxTransactionId.Margin = new System.Windows.Forms.Padding(4);
      this.textBoxTransactionId.Name = "textBoxTransactionId";
      this.textBoxTransactionId.ReadOnly = true;
      this.textBoxTransactionId.Size = new System.Drawing.Size(76, 22);
      this.textBoxTransactionId.TabIndex = 4;
      // 
      // buttonClearNonBookedTransactions
      // 
      this.buttonClearNonBookedTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonClearNonBookedTransactions.Location = new System.Drawing.Point(889, 673);
      this.buttonClearNonBookedTransactions.Margin = new System.Windows.Forms.Padding(4);
      this.buttonClearNonBookedTransactions.Name = "buttonClearNonBookedTransactions";
      this.buttonClearNonBookedTransactions.Size = new System.Drawing.Size(149, 28);
      this.buttonClearNonBookedTransactions.TabIndex = 3;
      this.buttonClearNonBookedTransactions.Text = "Wyczyść listę";
      this.buttonClearNonBookedTransactions.UseVisualStyleBackColor = true;
      this.buttonClearNonBookedTransactions.Click += new System.EventHandler(this.buttonClearNonBookedTransactions_Click);
      // 
      // dataGridViewNotBookedTransactions
      // 
      this.dataGridViewNotBookedTransactions.AllowUserToAddRows = false;
      this.dataGridViewNotBookedTransactions.AllowUserToDeleteRows = false;
      this.dataGridViewNotBookedTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridViewNotBookedTransactions.AutoGenerateColumns = false;
      this.dataGridViewNotBookedTransactions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridViewNotBookedTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dataGridViewNotBookedTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewNotBookedTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
      this.dataGridViewNotBookedTransactions.DataSource = this.bindingSourceNonBookedTransactions;
      this.dataGridViewNotBookedTransactions.Location = new System.Drawing.Point(4, 4);
      this.dataGridViewNotBookedTransactions.Margin = new System.Windows.Forms.Padding(4);
      this.dataGridViewNotBookedTransactions.Name = "dataGridViewNotBookedTransactions";
      this.dataGridViewNotBookedTransactions.ReadOnly = true;
      this.dataGridViewNotBookedTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewNotBookedTransactions.Size = new System.Drawing.Size(1048, 661);
      this.dataGridViewNotBookedTransactions.TabIndex = 2;
      this.dataGridViewNotBookedTransactions.SelectionChanged += new System.EventHandler(this.dataGridViewNotBookedTransactions_SelectionChanged);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "TransactionId";
      this.dataGridViewTextBoxColumn1.HeaderText = "Id";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.Width = 48;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.DataPropertyName = "TransactionRefNumber";
      this.dataGridViewTextBoxColumn2.HeaderText = "Numer referencyjny";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      this.dataGridViewTextBoxColumn2.Width = 147;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.DataPropertyName = "TransactionBookingDate";
      this.dataGridViewTextBoxColumn3.HeaderText = "Data księgowania";
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      this.dataGridViewTextBoxColumn3.Width = 136;
      // 
      // dataGridViewTextBoxColumn4
      // 
      this.dataGridViewTextBoxColumn4.DataPropertyName = "TransactionAmount";
      dataGridViewCellStyle3.Format = "N2";
      dataGridViewCellStyle3.NullValue = null;
      this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridViewTextBoxColumn4.HeaderText = "Kwota";
      this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
      this.dataGridViewTextBoxColumn4.ReadOnly = true;
      this.dataGridViewTextBoxColumn4.Width = 75;
      // 
      // dataGridViewTextBoxColumn5
      // 
      this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewTextBoxColumn5.DataPropertyName = "TransactionDescription";
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle4;
      this.dataGridViewTextBoxColumn5.HeaderText = "Opis operacji";
      this.dataGridViewTextBoxColumn5.MinimumWidth = 300;
      this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
      this.dataGridViewTextBoxColumn5.ReadOnly = true;
      this.dataGridViewTextBoxColumn5.Width = 300;
      // 
      // dataGridViewTextBoxColumn6
      // 
      this.dataGridViewTextBoxColumn6.DataPropertyName = "TransactionPaymentDetails";
      this.dataGridViewTextBoxColumn6.HeaderText = "Tytułem";
      this.dataGridViewTextBoxColumn6.MinimumWidth = 20;
      this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
      this.dataGridViewTextBoxColumn6.ReadOnly = true;
      this.dataGridViewTextBoxColumn6.Width = 87;
      // 
      // bindingSourceNonBookedTransactions
      // 
      this.bindingSourceNonBookedTransactions.DataSource = typeof(ITransaction.ITransaction);
      // 
      // tabPageDebugLog
      // 
      this.tabPageDebugLog.Controls.Add(this.buttonClearDebugWindow);
      this.tabPageDebugLog.Controls.Add(this.textBoxLogMessages);
      this.tabPageDebugLog.Location = new System.Drawing.Point(4, 25);
      this.tabPageDebugLog.Margin = new System.Windows.Forms.Padding(4);
      this.tabPageDebugLog.Name = "tabPageDebugLog";
      this.tabPageDebugLog.Padding = new System.Windows.Forms.Padding(4);
      this.tabPageDebugLog.Size = new System.Drawing.Size(1112, 714);
      this.tabPageDebugLog.TabIndex = 2;
      this.tabPageDebugLog.Text = "Komunikaty diagnostyczne";
      this.tabPageDebugLog.UseVisualStyleBackColor = true;
      // 
      // buttonClearDebugWindow
      // 
      this.buttonClearDebugWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonClearDebugWindow.Location = new System.Drawing.Point(916, 674);
      this.buttonClearDebugWindow.Margin = new System.Windows.Forms.Padding(4);
      this.buttonClearDebugWindow.Name = "buttonClearDebugWindow";
      this.buttonClearDebugWindow.Size = new System.Drawing.Size(129, 28);
      this.buttonClearDebugWindow.TabIndex = 2;
      this.buttonClearDebugWindow.Text = "Wyczyść log";
      this.buttonClearDebugWindow.UseVisualStyleBackColor = true;
      this.buttonClearDebugWindow.Click += new System.EventHandler(this.buttonClearDebugWindow_Click);
      // 
      // textBoxLogMessages
      // 
      this.textBoxLogMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLogMessages.Location = new System.Drawing.Point(4, 4);
      this.textBoxLogMessages.Margin = new System.Windows.Forms.Padding(4);
      this.textBoxLogMessages.Multiline = true;
      this.textBoxLogMessages.Name = "textBoxLogMessages";
      this.textBoxLogMessages.ReadOnly = true;
      this.textBoxLogMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxLogMessages.Size = new System.Drawing.Size(1047, 662);
      this.textBoxLogMessages.TabIndex = 1;
      this.textBoxLogMessages.TabStop = false;
      // 
      // idDataGridViewTextBoxColumn
      // 
      this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
      this.idDataGridViewTextBoxColumn.HeaderText = "Id";
      this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
      this.idDataGridViewTextBoxColumn.ReadOnly = true;
      this.idDataGridViewTextBoxColumn.Width = 48;
      // 
      // customerDataGridViewTextBoxColumn
      // 
      this.customerDataGridViewTextBoxColumn.DataPropertyName = "Customer";
      this.customerDataGridViewTextBoxColumn.HeaderText = "Klient (nazwa)";
      this.customerDataGridViewTextBoxColumn.Name = "customerDataGridViewTextBoxColumn";
      this.customerDataGridViewTextBoxColumn.ReadOnly = true;
      this.customerDataGridViewTextBoxColumn.Width = 126;
      // 
      // CustomerCompany
      // 
      this.CustomerCompany.DataPropertyName = "CustomerCompany";
      this.CustomerCompany.HeaderText = "Klient (firma)";
      this.CustomerCompany.Name = "CustomerCompany";
      this.CustomerCompany.ReadOnly = true;
      this.CustomerCompany.Width = 117;
      // 
      // customerNickDataGridViewTextBoxColumn
      // 
      this.customerNickDataGridViewTextBoxColumn.DataPropertyName = "CustomerNick";
      this.customerNickDataGridViewTextBoxColumn.HeaderText = "Klient (login)";
      this.customerNickDataGridViewTextBoxColumn.Name = "customerNickDataGridViewTextBoxColumn";
      this.customerNickDataGridViewTextBoxColumn.ReadOnly = true;
      this.customerNickDataGridViewTextBoxColumn.Width = 116;
      // 
      // customerLastnameDataGridViewTextBoxColumn
      // 
      this.customerLastnameDataGridViewTextBoxColumn.DataPropertyName = "CustomerLastname";
      this.customerLastnameDataGridViewTextBoxColumn.HeaderText = "Klient (nazwisko)";
      this.customerLastnameDataGridViewTextBoxColumn.Name = "customerLastnameDataGridViewTextBoxColumn";
      this.customerLastnameDataGridViewTextBoxColumn.ReadOnly = true;
      this.customerLastnameDataGridViewTextBoxColumn.Width = 131;
      // 
      // customerEmailDataGridViewTextBoxColumn
      // 
      this.customerEmailDataGridViewTextBoxColumn.DataPropertyName = "CustomerEmail";
      this.customerEmailDataGridViewTextBoxColumn.HeaderText = "Klient (e-mail)";
      this.customerEmailDataGridViewTextBoxColumn.Name = "customerEmailDataGridViewTextBoxColumn";
      this.customerEmailDataGridViewTextBoxColumn.ReadOnly = true;
      this.customerEmailDataGridViewTextBoxColumn.Width = 114;
      // 
      // orderNumberDataGridViewTextBoxColumn
      // 
      this.orderNumberDataGridViewTextBoxColumn.DataPropertyName = "OrderNumber";
      this.orderNumberDataGridViewTextBoxColumn.HeaderText = "Nr zamówienia/faktury";
      this.orderNumberDataGridViewTextBoxColumn.Name = "orderNumberDataGridViewTextBoxColumn";
      this.orderNumberDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderNumberDataGridViewTextBoxColumn.Width = 161;
      // 
      // OrderNumberAlternative
      // 
      this.OrderNumberAlternative.DataPropertyName = "OrderNumberAlternative";
      this.OrderNumberAlternative.HeaderText = "Nr alternatywny";
      this.OrderNumberAlternative.Name = "OrderNumberAlternative";
      this.OrderNumberAlternative.ReadOnly = true;
      this.OrderNumberAlternative.Width = 124;
      // 
      // OrderInvoiceNumber
      // 
      this.OrderInvoiceNumber.DataPropertyName = "OrderInvoiceNumber";
      this.OrderInvoiceNumber.HeaderText = "Nr dok. do zamówienia";
      this.OrderInvoiceNumber.Name = "OrderInvoiceNumber";
      this.OrderInvoiceNumber.ReadOnly = true;
      this.OrderInvoiceNumber.Width = 164;
      // 
      // OrderInvoiceKSeFNumber
      // 
      this.OrderInvoiceKSeFNumber.DataPropertyName = "OrderInvoiceKSeFNumber";
      this.OrderInvoiceKSeFNumber.HeaderText = "Nr KSeF faktury";
      this.OrderInvoiceKSeFNumber.Name = "OrderInvoiceKSeFNumber";
      this.OrderInvoiceKSeFNumber.ReadOnly = true;
      this.OrderInvoiceKSeFNumber.Width = 126;
      // 
      // orderValueDataGridViewTextBoxColumn
      // 
      this.orderValueDataGridViewTextBoxColumn.DataPropertyName = "OrderValue";
      dataGridViewCellStyle5.Format = "N2";
      dataGridViewCellStyle5.NullValue = null;
      this.orderValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
      this.orderValueDataGridViewTextBoxColumn.HeaderText = "Wartość zamówienia/faktury";
      this.orderValueDataGridViewTextBoxColumn.Name = "orderValueDataGridViewTextBoxColumn";
      this.orderValueDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderValueDataGridViewTextBoxColumn.Width = 194;
      // 
      // payOnDeliveryDataGridViewTextBoxColumn
      // 
      this.payOnDeliveryDataGridViewTextBoxColumn.DataPropertyName = "PayOnDelivery";
      this.payOnDeliveryDataGridViewTextBoxColumn.FalseValue = "False";
      this.payOnDeliveryDataGridViewTextBoxColumn.HeaderText = "Płatność przy odbiorze";
      this.payOnDeliveryDataGridViewTextBoxColumn.Name = "payOnDeliveryDataGridViewTextBoxColumn";
      this.payOnDeliveryDataGridViewTextBoxColumn.ReadOnly = true;
      this.payOnDeliveryDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.payOnDeliveryDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.payOnDeliveryDataGridViewTextBoxColumn.ThreeState = true;
      this.payOnDeliveryDataGridViewTextBoxColumn.TrueValue = "True";
      this.payOnDeliveryDataGridViewTextBoxColumn.Width = 165;
      // 
      // createDateDataGridViewTextBoxColumn
      // 
      this.createDateDataGridViewTextBoxColumn.DataPropertyName = "CreateDate";
      this.createDateDataGridViewTextBoxColumn.HeaderText = "Data zamówienia/faktury";
      this.createDateDataGridViewTextBoxColumn.Name = "createDateDataGridViewTextBoxColumn";
      this.createDateDataGridViewTextBoxColumn.ReadOnly = true;
      this.createDateDataGridViewTextBoxColumn.Width = 174;
      // 
      // orderItemDataGridViewTextBoxColumn
      // 
      this.orderItemDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.orderItemDataGridViewTextBoxColumn.DataPropertyName = "OrderItem";
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.orderItemDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
      this.orderItemDataGridViewTextBoxColumn.HeaderText = "Opis";
      this.orderItemDataGridViewTextBoxColumn.Name = "orderItemDataGridViewTextBoxColumn";
      this.orderItemDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderItemDataGridViewTextBoxColumn.Width = 66;
      // 
      // packageNoDataGridViewTextBoxColumn
      // 
      this.packageNoDataGridViewTextBoxColumn.DataPropertyName = "DeliveryNumber";
      this.packageNoDataGridViewTextBoxColumn.HeaderText = "Nr przesyłki";
      this.packageNoDataGridViewTextBoxColumn.Name = "packageNoDataGridViewTextBoxColumn";
      this.packageNoDataGridViewTextBoxColumn.ReadOnly = true;
      this.packageNoDataGridViewTextBoxColumn.Width = 102;
      // 
      // orderStatusDataGridViewTextBoxColumn
      // 
      this.orderStatusDataGridViewTextBoxColumn.DataPropertyName = "OrderStatus";
      this.orderStatusDataGridViewTextBoxColumn.HeaderText = "Status";
      this.orderStatusDataGridViewTextBoxColumn.Name = "orderStatusDataGridViewTextBoxColumn";
      this.orderStatusDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderStatusDataGridViewTextBoxColumn.Width = 77;
      // 
      // orderCommentDataGridViewTextBoxColumn
      // 
      this.orderCommentDataGridViewTextBoxColumn.DataPropertyName = "OrderComment";
      this.orderCommentDataGridViewTextBoxColumn.HeaderText = "Uwagi";
      this.orderCommentDataGridViewTextBoxColumn.Name = "orderCommentDataGridViewTextBoxColumn";
      this.orderCommentDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderCommentDataGridViewTextBoxColumn.Width = 75;
      // 
      // FormShopBookingNotify
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1120, 743);
      this.Controls.Add(this.tabControlMain);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.MinimumSize = new System.Drawing.Size(661, 235);
      this.Name = "FormShopBookingNotify";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Podgląd rozszerzenia";
      this.Load += new System.EventHandler(this.FormShopBookingNotify_Load);
      this.tabControlMain.ResumeLayout(false);
      this.tabPageInfo.ResumeLayout(false);
      this.tabPageInfo.PerformLayout();
      this.tabPageQueues.ResumeLayout(false);
      this.tabPageQueues.PerformLayout();
      this.splitContainerAwaitingTransactionsOrders.Panel1.ResumeLayout(false);
      this.splitContainerAwaitingTransactionsOrders.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerAwaitingTransactionsOrders)).EndInit();
      this.splitContainerAwaitingTransactionsOrders.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAwaitingTransactions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAwaitingTransactions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAwaitingOrders)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAwaitingOrders)).EndInit();
      this.tabPageBooked.ResumeLayout(false);
      this.tabPageNonBooked.ResumeLayout(false);
      this.tabPageNonBooked.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNotBookedTransactions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNonBookedTransactions)).EndInit();
      this.tabPageDebugLog.ResumeLayout(false);
      this.tabPageDebugLog.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Label labelTransactionProcessedCounter;
    private System.Windows.Forms.Label labelTransactionBookedCounter;
    private System.Windows.Forms.Label labelTransactionCount;
    private System.Windows.Forms.TabControl tabControlMain;
    private System.Windows.Forms.TabPage tabPageInfo;
    private System.Windows.Forms.LinkLabel linkLabelRefresh;
    private System.Windows.Forms.TabPage tabPageDebugLog;
    private System.Windows.Forms.TextBox textBoxLogMessages;
    private System.Windows.Forms.TabPage tabPageQueues;
    private System.Windows.Forms.BindingSource bindingSourceAwaitingTransactions;
    private System.Windows.Forms.SplitContainer splitContainerAwaitingTransactionsOrders;
    private System.Windows.Forms.DataGridView dataGridViewAwaitingOrders;
    private System.Windows.Forms.BindingSource bindingSourceAwaitingOrders;
    private System.Windows.Forms.DataGridView dataGridViewAwaitingTransactions;
    private System.Windows.Forms.TabPage tabPageBooked;
    private global::INotify.UI.ucOrderTransactionList ucOrderTransactionListBooked;
    private System.Windows.Forms.TabPage tabPageNonBooked;
    private System.Windows.Forms.DataGridView dataGridViewNotBookedTransactions;
    private System.Windows.Forms.BindingSource bindingSourceNonBookedTransactions;
    private System.Windows.Forms.Label labelTransactionNonBookedCounter;
    private System.Windows.Forms.DataGridViewTextBoxColumn transactionIdDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn transactionRefNumberDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn transactionBookingDateDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn transactionAmountDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn transactionDescriptionDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn TransactionPaymentDetails;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private System.Windows.Forms.Button buttonClearNonBookedTransactions;
    private System.Windows.Forms.Button buttonUnBookedTransactionMatching;
    private System.Windows.Forms.TextBox textBoxOrderId;
    private System.Windows.Forms.TextBox textBoxTransactionId;
    private System.Windows.Forms.Label labelOrderId;
    private System.Windows.Forms.Label labelTransactionId;
    private System.Windows.Forms.Button buttonClearDebugWindow;
    private System.Windows.Forms.Button buttonBookedTransactionMatching;
    private System.Windows.Forms.Label labelOrdersUniquenessHint;
    private System.Windows.Forms.Button buttonShowLogFile;
    private System.Windows.Forms.Button buttonDeleteLogFile;
    private System.Windows.Forms.Button buttonCopyId;
    private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn customerDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn CustomerCompany;
    private System.Windows.Forms.DataGridViewTextBoxColumn customerNickDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn customerLastnameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn customerEmailDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderNumberDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn OrderNumberAlternative;
    private System.Windows.Forms.DataGridViewTextBoxColumn OrderInvoiceNumber;
    private System.Windows.Forms.DataGridViewTextBoxColumn OrderInvoiceKSeFNumber;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderValueDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewCheckBoxColumn payOnDeliveryDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn createDateDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderItemDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn packageNoDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderStatusDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderCommentDataGridViewTextBoxColumn;
  }
}
