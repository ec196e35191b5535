/*
 * A user control that shows order–transaction matches in two stacked, read-only grids:
 * transactions on top and orders below, where row i of each grid is the same match. LoadData keeps
 * the match list for later lookup and binds each grid to a projection of it. The two
 * SelectionChanged handlers then mirror a selected row into the other grid. They share the
 * _selectionChangeInProgress flag with LoadData to block re-entrant calls.
 * GetMatchDataCollectorLog looks up the stored log message for the pair selected in both grids,
 * and SetTitles only changes three column headers.
 */
#nullable enable
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace INotify.UI
{
    public class ucOrderTransactionList : UserControl
    {
        /// <summary>
        /// Owns both BindingSources, which are created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer? components = null;
        /// <summary>
        /// Horizontal split: Panel1 holds the transactions grid and Panel2 the orders grid.
        /// </summary>
        private SplitContainer splitContainer1 = null!;
        private DataGridView dataGridViewOrders = null!;
        private DataGridView dataGridViewTransactions = null!;
        private BindingSource bindingSourceOrders = null!;
        private BindingSource bindingSourceTransactions = null!;
        private DataGridViewTextBoxColumn ColumnId = null!;
        private DataGridViewTextBoxColumn transactionRefNumberDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn transactionBookingDateDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn transactionAmountDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn transactionDescriptionDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn TransactionPaymentDetails = null!;
        private DataGridViewTextBoxColumn transactionNoteDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn customerDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn CustomerCompany = null!;
        private DataGridViewTextBoxColumn customerNickDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn customerLastnameDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn customerEmailDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn orderNumberDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn OrderNumberAlternative = null!;
        private DataGridViewTextBoxColumn OrderInvoiceNumber = null!;
        private DataGridViewTextBoxColumn OrderInvoiceKSeFNumber = null!;
        private DataGridViewTextBoxColumn orderValueDataGridViewTextBoxColumn = null!;
        /// <summary>
        /// A check box column bound to PayOnDelivery.
        /// </summary>
        private DataGridViewCheckBoxColumn payOnDeliveryDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn createDateDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn orderItemDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn packageNoDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn orderStatusDataGridViewTextBoxColumn = null!;
        private DataGridViewTextBoxColumn orderCommentDataGridViewTextBoxColumn = null!;

        /// <summary>
        /// Both grids are empty until LoadData binds a list.
        /// </summary>
        public ucOrderTransactionList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only header text changes, so this can be called before or after LoadData without
        /// touching the bindings.
        /// </summary>
        public void SetTitles(char orderType)
        {
            // Any other character leaves the combined designer titles unchanged. 'Z' and 'F' set
            // the same value title and differ only in the number and date titles.
            if (orderType == 'Z')
            {
                orderNumberDataGridViewTextBoxColumn.HeaderText = "Nr zamówienia";
                orderValueDataGridViewTextBoxColumn.HeaderText = "Do zapłaty";
                createDateDataGridViewTextBoxColumn.HeaderText = "Data zamówienia";
            }
            else if (orderType == 'F')
            {
                orderNumberDataGridViewTextBoxColumn.HeaderText = "Nr faktury";
                orderValueDataGridViewTextBoxColumn.HeaderText = "Do zapłaty";
                createDateDataGridViewTextBoxColumn.HeaderText = "Data faktury";
            }
        }

        /// <summary>
        /// The caller's list itself, kept only for GetMatchDataCollectorLog. The grids show
        /// separate lists built by ToList, so later changes to the caller's list do not appear in
        /// the grids.
        /// </summary>
        private List<OrderTransactionMatch> _list = null!;
        public void LoadData(List<OrderTransactionMatch> list)
        {
            // Assigned before the try, so _list holds the new list even if a projection below
            // throws.
            _list = list;

            try
            {
                // Raising this flag first makes both SelectionChanged handlers return early while
                // the data sources are swapped, so the grids do not mirror half-rebuilt selections
                // onto each other.
                _selectionChangeInProgress = true;

                // Stops list-change notifications while each DataSource is replaced twice, first
                // with null and then with the new list.
                bindingSourceOrders.RaiseListChangedEvents = false;
                bindingSourceTransactions.RaiseListChangedEvents = false;

                // The flag is already set, so any SelectionChanged this raises returns early.
                dataGridViewOrders.ClearSelection();
                dataGridViewTransactions.ClearSelection();

                bindingSourceOrders.SuspendBinding();
                bindingSourceTransactions.SuspendBinding();

                // Detaches the old lists from both sources before either new list is attached.
                bindingSourceOrders.DataSource = null;
                bindingSourceTransactions.DataSource = null;

                // Both lists are projected from the same list in the same order, so row i in
                // either grid is the same match. The row-for-row selection relies on this, so
                // neither list may be sorted or filtered on its own.
                bindingSourceOrders.DataSource = list.Select(s => s.IOrder).ToList();
                bindingSourceTransactions.DataSource = list.Select(s => s.ITransaction).ToList();
            }
            finally
            {
                bindingSourceOrders.RaiseListChangedEvents = true;
                bindingSourceTransactions.RaiseListChangedEvents = true;

                // ResumeBinding runs after events are re-enabled, so the grids refresh from the
                // new lists once. The finally block restores this state even if a projection
                // throws.
                bindingSourceOrders.ResumeBinding();
                bindingSourceTransactions.ResumeBinding();

                // Cleared only after both bindings resume, so SelectionChanged events raised
                // during rebinding are ignored and do not pair rows.
                _selectionChangeInProgress = false;
            }
        }

        /// <summary>
        /// After a user selection in one grid, the other grid holds at most one selected row. The
        /// grid the user changed keeps whatever rows it has selected.
        /// </summary>
        public DataGridViewSelectedRowCollection SelectedTransactions
        {
            get { return dataGridViewTransactions.SelectedRows; }
        }

        public DataGridViewSelectedRowCollection SelectedOrders
        {
            get { return dataGridViewOrders.SelectedRows; }
        }

        /// <summary>
        /// Returns "" unless both grids have a selected row. With mirrored selection, that means
        /// the user selected an index that exists in both grids.
        /// </summary>
        public string GetMatchDataCollectorLog()
        {
            if(dataGridViewTransactions.SelectedRows.Count > 0 && dataGridViewOrders.SelectedRows.Count > 0)
            {
                // Only the first selected row of each grid is used, even under multi-select.
                IOrder order = (IOrder)dataGridViewOrders.SelectedRows[0].DataBoundItem;
                ITransaction.ITransaction transaction = (ITransaction.ITransaction)dataGridViewTransactions.SelectedRows[0].DataBoundItem;
                // This compares both the order and the transaction by reference. SingleOrDefault
                // throws if the same pair occurs twice in _list. No match, or a null log, yields
                // an empty string.
                return _list.Where(w => w.IOrder == order && w.ITransaction == transaction).Select(s => s.MatchDataCollector.LoggedMsg).SingleOrDefault() ?? "";
            }
            return "";
        }
#region grey

        /// <summary>
        /// Shared by LoadData and both SelectionChanged handlers; true only inside one of those
        /// three bodies.
        /// </summary>
        private bool _selectionChangeInProgress = false;

        /// <summary>
        /// Example: the user selects transaction row 3. The orders grid is cleared and its row 3 is
        /// selected, and both grids scroll so that row 3 is the first row shown.
        /// </summary>
        private void dataGridViewTransactions_SelectionChanged(object sender, EventArgs e)
        {
            // Setting Selected on the other grid raises that grid's SelectionChanged. The flag
            // stops the two handlers from calling each other back and forth.
            if (_selectionChangeInProgress) return;

            try
            {
                _selectionChangeInProgress = true;
                // Clearing first leaves only the mirrored row selected in the other grid.
                dataGridViewOrders.ClearSelection();

                if (dataGridViewTransactions.SelectedRows.Count > 0)
                {
                    // Получаем индекс выбранной строки
                    var index = dataGridViewTransactions.SelectedRows[0].Index;
                    if (index < dataGridViewTransactions.Rows.Count)
                    {
                        dataGridViewTransactions.Rows[index].Selected = true;
                        // Scrolling both grids to the same index keeps the pair visible together.
                        dataGridViewTransactions.FirstDisplayedScrollingRowIndex = index;
                    }

                    // The index is checked against the other grid so a shorter list cannot throw.
                    // With lists from LoadData, both grids have the same count.
                    if (index < dataGridViewOrders.Rows.Count)
                    {
                        // Выбираем такую же строку во второй таблице
                        dataGridViewOrders.Rows[index].Selected = true;
                        dataGridViewOrders.FirstDisplayedScrollingRowIndex = index;
                    }

                }
            }
            finally
            {
                // Reset in finally so that if scrolling throws, later selection changes still
                // mirror.
                _selectionChangeInProgress = false;
            }
        }

        /// <summary>
        /// This mirrors dataGridViewTransactions_SelectionChanged, with the roles of the two grids
        /// reversed.
        /// </summary>
        private void dataGridViewOrders_SelectionChanged(object sender, EventArgs e)
        {
            if (_selectionChangeInProgress) return;

            try
            {
                _selectionChangeInProgress = true;
                dataGridViewTransactions.ClearSelection();
                if (dataGridViewOrders.SelectedRows.Count > 0)
                {
                    // Получаем индекс выбранной строки
                    var index = dataGridViewOrders.SelectedRows[0].Index;
                    if (index < dataGridViewOrders.Rows.Count)
                    {
                        dataGridViewOrders.Rows[index].Selected = true;
                        dataGridViewOrders.FirstDisplayedScrollingRowIndex = index;
                    }

                    if (index < dataGridViewTransactions.Rows.Count)
                    {
                        // Выбираем такую же строку во второй таблице
                        dataGridViewTransactions.Rows[index].Selected = true;
                        dataGridViewTransactions.FirstDisplayedScrollingRowIndex = index;
                    }

                }
            }
            finally
            {
                _selectionChangeInProgress = false;
            }
        }

        /// <summary>
        /// With ThrowException false, a binding or formatting error in a transactions cell is
        /// dropped: nothing is thrown and no dialog is shown.
        /// </summary>
        private void dataGridViewTransactions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Ignorujemy błędy walidacji
            e.ThrowException = false;
        }

        /// <summary>
        /// Same handling as the transactions grid, applied to the orders grid.
        /// </summary>
        private void dataGridViewOrders_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Ignorujemy błędy walidacji
            e.ThrowException = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container disposes the two BindingSources. The grids and the split
            // container are child controls, so base.Dispose disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the DataError and SelectionChanged handlers.
        /// AutoGenerateColumns is false, so each grid shows only its listed columns, bound by
        /// DataPropertyName. Every column is read-only and selection is by full row. The
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout pairs batch the setup so it is applied
        /// once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle descriptionCellStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.dataGridViewTransactions = new DataGridView();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.transactionRefNumberDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.transactionBookingDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.transactionAmountDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.transactionDescriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.TransactionPaymentDetails = new DataGridViewTextBoxColumn();
            this.transactionNoteDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.bindingSourceTransactions = new BindingSource(this.components);
            this.dataGridViewOrders = new DataGridView();
            this.bindingSourceOrders = new BindingSource(this.components);
            this.idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.customerDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.CustomerCompany = new DataGridViewTextBoxColumn();
            this.customerNickDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.customerLastnameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.customerEmailDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.orderNumberDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.OrderNumberAlternative = new DataGridViewTextBoxColumn();
            this.OrderInvoiceNumber = new DataGridViewTextBoxColumn();
            this.OrderInvoiceKSeFNumber = new DataGridViewTextBoxColumn();
            this.orderValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.payOnDeliveryDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
            this.createDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.orderItemDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.packageNoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.orderStatusDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.orderCommentDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewTransactions)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceTransactions)).BeginInit();
            ((ISupportInitialize)(this.dataGridViewOrders)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Cursor = Cursors.HSplit;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewTransactions);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewOrders);
            this.splitContainer1.Size = new Size(901, 407);
            this.splitContainer1.SplitterDistance = 212;
            this.splitContainer1.SplitterWidth = 25;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridViewTransactions
            // 
            this.dataGridViewTransactions.AllowUserToAddRows = false;
            this.dataGridViewTransactions.AllowUserToDeleteRows = false;
            this.dataGridViewTransactions.AutoGenerateColumns = false;
            this.dataGridViewTransactions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewTransactions.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewTransactions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTransactions.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnId,
                this.transactionRefNumberDataGridViewTextBoxColumn,
                this.transactionBookingDateDataGridViewTextBoxColumn,
                this.transactionAmountDataGridViewTextBoxColumn,
                this.transactionDescriptionDataGridViewTextBoxColumn,
                this.TransactionPaymentDetails,
                this.transactionNoteDataGridViewTextBoxColumn});
            this.dataGridViewTransactions.Cursor = Cursors.Default;
            this.dataGridViewTransactions.DataSource = this.bindingSourceTransactions;
            this.dataGridViewTransactions.Dock = DockStyle.Fill;
            this.dataGridViewTransactions.Location = new Point(0, 0);
            this.dataGridViewTransactions.Margin = new Padding(4);
            this.dataGridViewTransactions.Name = "dataGridViewTransactions";
            this.dataGridViewTransactions.ReadOnly = true;
            this.dataGridViewTransactions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTransactions.Size = new Size(901, 212);
            this.dataGridViewTransactions.TabIndex = 0;
            this.dataGridViewTransactions.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewTransactions_DataError);
            this.dataGridViewTransactions.SelectionChanged += new EventHandler(this.dataGridViewTransactions_SelectionChanged);
            // 
            // ColumnId
            // 
            this.ColumnId.DataPropertyName = "TransactionId";
            this.ColumnId.HeaderText = "Id";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Width = 48;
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
            this.transactionAmountDataGridViewTextBoxColumn.HeaderText = "Kwota";
            this.transactionAmountDataGridViewTextBoxColumn.Name = "transactionAmountDataGridViewTextBoxColumn";
            this.transactionAmountDataGridViewTextBoxColumn.ReadOnly = true;
            this.transactionAmountDataGridViewTextBoxColumn.Width = 75;
            // 
            // transactionDescriptionDataGridViewTextBoxColumn
            // 
            this.transactionDescriptionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.transactionDescriptionDataGridViewTextBoxColumn.DataPropertyName = "TransactionDescription";
            descriptionCellStyle.WrapMode = DataGridViewTriState.True;
            this.transactionDescriptionDataGridViewTextBoxColumn.DefaultCellStyle = descriptionCellStyle;
            this.transactionDescriptionDataGridViewTextBoxColumn.HeaderText = "Opis operacji";
            this.transactionDescriptionDataGridViewTextBoxColumn.MinimumWidth = 300;
            this.transactionDescriptionDataGridViewTextBoxColumn.Name = "transactionDescriptionDataGridViewTextBoxColumn";
            this.transactionDescriptionDataGridViewTextBoxColumn.ReadOnly = true;
            this.transactionDescriptionDataGridViewTextBoxColumn.Width = 300;
            // 
            // TransactionPaymentDetails
            // 
            this.TransactionPaymentDetails.DataPropertyName = "TransactionPaymentDetails";
            this.TransactionPaymentDetails.HeaderText = "Tytułem";
            this.TransactionPaymentDetails.MinimumWidth = 40;
            this.TransactionPaymentDetails.Name = "TransactionPaymentDetails";
            this.TransactionPaymentDetails.ReadOnly = true;
            this.TransactionPaymentDetails.Width = 87;
            // 
            // transactionNoteDataGridViewTextBoxColumn
            // 
            this.transactionNoteDataGridViewTextBoxColumn.DataPropertyName = "TransactionNote";
            this.transactionNoteDataGridViewTextBoxColumn.HeaderText = "Notatka";
            this.transactionNoteDataGridViewTextBoxColumn.MinimumWidth = 125;
            this.transactionNoteDataGridViewTextBoxColumn.Name = "transactionNoteDataGridViewTextBoxColumn";
            this.transactionNoteDataGridViewTextBoxColumn.ReadOnly = true;
            this.transactionNoteDataGridViewTextBoxColumn.Width = 125;
            // 
            // bindingSourceTransactions
            // 
            this.bindingSourceTransactions.DataSource = typeof(ITransaction.ITransaction);
            // 
            // dataGridViewOrders
            // 
            this.dataGridViewOrders.AllowUserToAddRows = false;
            this.dataGridViewOrders.AllowUserToDeleteRows = false;
            this.dataGridViewOrders.AutoGenerateColumns = false;
            this.dataGridViewOrders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewOrders.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOrders.Columns.AddRange(new DataGridViewColumn[] {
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
            this.dataGridViewOrders.Cursor = Cursors.Default;
            this.dataGridViewOrders.DataSource = this.bindingSourceOrders;
            this.dataGridViewOrders.Dock = DockStyle.Fill;
            this.dataGridViewOrders.Location = new Point(0, 0);
            this.dataGridViewOrders.Margin = new Padding(4);
            this.dataGridViewOrders.Name = "dataGridViewOrders";
            this.dataGridViewOrders.ReadOnly = true;
            this.dataGridViewOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOrders.Size = new Size(901, 170);
            this.dataGridViewOrders.TabIndex = 0;
            this.dataGridViewOrders.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewOrders_DataError);
            this.dataGridViewOrders.SelectionChanged += new EventHandler(this.dataGridViewOrders_SelectionChanged);
            // 
            // bindingSourceOrders
            // 
            this.bindingSourceOrders.DataSource = typeof(IAutoOrderBooking.Order);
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
            this.orderValueDataGridViewTextBoxColumn.HeaderText = "Wartość zamówienia/faktury";
            this.orderValueDataGridViewTextBoxColumn.Name = "orderValueDataGridViewTextBoxColumn";
            this.orderValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.orderValueDataGridViewTextBoxColumn.Width = 194;
            // 
            // payOnDeliveryDataGridViewTextBoxColumn
            // 
            this.payOnDeliveryDataGridViewTextBoxColumn.DataPropertyName = "PayOnDelivery";
            this.payOnDeliveryDataGridViewTextBoxColumn.HeaderText = "Płatność przy odbiorze";
            this.payOnDeliveryDataGridViewTextBoxColumn.Name = "payOnDeliveryDataGridViewTextBoxColumn";
            this.payOnDeliveryDataGridViewTextBoxColumn.ReadOnly = true;
            this.payOnDeliveryDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.payOnDeliveryDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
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
            this.orderItemDataGridViewTextBoxColumn.DataPropertyName = "OrderItem";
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
            // ucOrderTransactionList
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Margin = new Padding(4);
            this.Name = "ucOrderTransactionList";
            this.Size = new Size(901, 407);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewTransactions)).EndInit();
            ((ISupportInitialize)(this.bindingSourceTransactions)).EndInit();
            ((ISupportInitialize)(this.dataGridViewOrders)).EndInit();
            ((ISupportInitialize)(this.bindingSourceOrders)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
