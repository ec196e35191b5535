/*
 * Shows what a booking extension is doing: the bank transactions and orders or invoices waiting in
 * its queue, the pairs it has booked, the transactions it could not book, and its log text. All of
 * this comes from the BookingNotifyBase and the booking engine passed to the two-argument
 * constructor, and every handler reads those two fields. On Load the captions are adjusted for
 * invoices or orders, then BindData rebinds each grid to the notify's lists. BindData runs again
 * on every tab change and every statistics refresh. The non-booked tab pairs a selected
 * transaction id with a typed order id, then replays the uniqueness and matching checks to show
 * the booking path.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ITransaction;
using IAutoOrderBooking;

namespace INotify
{
  public partial class FormShopBookingNotify : Form
  {
    private BookingNotifyBase _notify;
    private IAutoOrderBooking.Interface.IAutoOrderBooking _orderBooking;
    /// <summary>
    /// Direction of the last header-click sort on the awaiting-orders grid; it is toggled on every
    /// click, whichever column is clicked.
    /// </summary>
    private bool _isSortAscending = false;
    /// <summary>
    /// Column whose header shows the sort glyph, so the glyph can be cleared when another column is
    /// sorted.
    /// </summary>
    private DataGridViewColumn _sortColumn;

    public FormShopBookingNotify()
    {
      InitializeComponent();
    }

    public FormShopBookingNotify(BookingNotifyBase notify, IAutoOrderBooking.Interface.IAutoOrderBooking orderBooking)
      : this()
    {
      // Window title combines the gate name and its version; it replaces the designer caption.
      Text = string.Format("{0} - wersja {1}", notify.GateName, notify.GateVer);
      _notify = notify;
      _orderBooking = orderBooking;
    }

    private void FormShopBookingNotify_Load(object sender, EventArgs e)
    {
      Icon = Resource.dorvaRel;
      tabControlMain.SelectedIndex = 0;
      // Invoice-based notifies get invoice captions and 'F' titles for the booked list, while the
      // three order-based kinds get order captions and 'Z'. Any other kind keeps the combined
      // designer captions.
      if (_notify is InvoiceBookingNotifyBase)
      {
        tabPageQueues.Text = "Operacje / faktury w kolejce";
        labelOrderId.Text = "Id faktury z kolejki";
        createDateDataGridViewTextBoxColumn.HeaderText = "Data faktury";
        orderValueDataGridViewTextBoxColumn.HeaderText = "Do zapłaty";
        orderNumberDataGridViewTextBoxColumn.HeaderText = "Nr faktury";
        ucOrderTransactionListBooked.SetTitles('F');
      }
      else if (_notify is OrderBookingNotifyBase || _notify is SaleManagerBookingNotifyBase || _notify is SaleManager2BookingNotifyBase)
      {
        tabPageQueues.Text = "Operacje / zamówienia w kolejce";
        labelOrderId.Text = "Id zamówienia z kolejki";
        createDateDataGridViewTextBoxColumn.HeaderText = "Data zamówienia";
        orderValueDataGridViewTextBoxColumn.HeaderText = "Do zapłaty";
        orderNumberDataGridViewTextBoxColumn.HeaderText = "Nr zamówienia";
        ucOrderTransactionListBooked.SetTitles('Z');
      }
      BindData();
      RefreshStats();
    }

    /// <summary>
    /// Each call builds new BindingLists over the notify's current lists, so the grids pick up
    /// items added since the last bind. Any header sort is dropped, because the sort bound a sorted
    /// copy.
    /// </summary>
    private void BindData()
    {
      if (_notify.LoggingEnabled)
      {
        // Log text is copied only when logging is enabled; otherwise the box keeps whatever it
        // held before.
        textBoxLogMessages.Text = _orderBooking.Logger.LogMessages;
      }
      bindingSourceAwaitingTransactions.DataSource = new BindingList<ITransaction.ITransaction>(_notify._awaitingTransactionsList);
      bindingSourceAwaitingOrders.DataSource = new BindingList<Order>(_notify._ordersList);
      ucOrderTransactionListBooked.LoadData(_orderBooking.BookedOrdersTransactions);
      bindingSourceNonBookedTransactions.DataSource = new BindingList<ITransaction.ITransaction>(_notify._nonBookedTransactionsList);
    }

    private void tabControlMain_Selected(object sender, TabControlEventArgs e)
    {
      BindData();
    }

    /// <summary>
    /// The counters come from the booking engine, except the queue size, which is the count of the
    /// notify's awaiting list at this moment.
    /// </summary>
    private void RefreshStats()
    {
      labelTransactionCount.Text = "Ilość operacji w kolejce: " + _notify._awaitingTransactionsList.Count;
      labelTransactionProcessedCounter.Text = "Ilość prób rozliczenia operacji: " + _orderBooking.TransactionProcessedCounter;
      labelTransactionBookedCounter.Text = "Ilość operacji rozliczonych: " + _orderBooking.TransactionBookedCounter;
      labelTransactionNonBookedCounter.Text = "Ilość operacji nierozliczonych: " + _orderBooking.TransactionNonBookedCounter;
      BindData();
    }

    private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      RefreshStats();
    }

    private void dataGridViewOrders_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Runs for every cell, so the uniqueness check is repeated per cell against the whole orders
      // list. The null collector means no log is gathered here.
      var o = (Order)dataGridViewAwaitingOrders.Rows[e.RowIndex].DataBoundItem;
      if (o != null)
      {
        Font currentFont = dataGridViewAwaitingOrders.DefaultCellStyle.Font;
        if (!AutoOrderBooking.IsUniquenessPassed(o, _notify._ordersList, _orderBooking.BookingRules, null))
        {
          // Struck-out rows are the orders that fail uniqueness, matching the hint label under the
          // grid.
          e.CellStyle.Font = new Font(currentFont, FontStyle.Strikeout);
        }
      }
    }

    private void dataGridViewOrders_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      DataGridViewColumn newColumn = dataGridViewAwaitingOrders.Columns[e.ColumnIndex];
      // The first click ever sorts ascending, and each later click flips direction. Example: click
      // column A (no previous column) gives ascending, then click column B gives descending.
      _isSortAscending = _sortColumn == null || !_isSortAscending;

      var lst = (BindingList<Order>)bindingSourceAwaitingOrders.DataSource;

      if (_isSortAscending)
      {
        // The sort key is read by reflection from the property named by the column's
        // DataPropertyName and compared as object. ToList sorts a copy, so the notify's own list
        // order is untouched.
        lst = new BindingList<Order>(lst.OrderBy(o => o.GetType().GetProperty(dataGridViewAwaitingOrders.Columns[e.ColumnIndex].DataPropertyName).GetValue(o, null)).ToList());
      }
      else
      {
        lst = new BindingList<Order>(lst.OrderByDescending(o => o.GetType().GetProperty(dataGridViewAwaitingOrders.Columns[e.ColumnIndex].DataPropertyName).GetValue(o, null)).ToList());
      }

      bindingSourceAwaitingOrders.DataSource = lst;

      if (_sortColumn != null)
      {
        _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
      }

      newColumn.HeaderCell.SortGlyphDirection = _isSortAscending ? SortOrder.Ascending : SortOrder.Descending;
      _sortColumn = newColumn;
    }

    /// <summary>
    /// Suppressing the exception stops the grid from raising its default error dialog for a cell
    /// value it cannot display.
    /// </summary>
    private void dataGridViewTransactions_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Obsługa wyjątku
      e.ThrowException = false;
    }

    private void dataGridViewOrders_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Obsługa wyjątku
      e.ThrowException = false;
    }

    private void buttonBookedTransactionMatching_Click(object sender, System.EventArgs e)
    {
      //opis, księgowania z wybranej płatności
      if (ucOrderTransactionListBooked.SelectedOrders.Count > 0 && ucOrderTransactionListBooked.SelectedTransactions.Count > 0)
      {
        // Needs at least one order and one transaction selected in the user control before asking
        // it for the match log.
        string s = ucOrderTransactionListBooked.GetMatchDataCollectorLog();
        MessageBox.Show(this, s, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        MessageBox.Show(this, "Nie zaznaczono żadnej pozycji.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void buttonNonBookedTransactionMatching_Click(object sender, EventArgs e)
    {
      //opis, księgowania z wybranej płatności
      var transactionId = 0;
      // If parsing fails, transactionId stays 0 and the lookup searches for id 0.
      int.TryParse(textBoxTransactionId.Text ?? "", out transactionId);
      var orderId = textBoxOrderId.Text ?? "";
      // If ids repeat, LastOrDefault picks the last matching entry. The order id is compared as
      // exact text.
      var transaction = _notify._nonBookedTransactionsList.Where(w => w.TransactionId == transactionId).LastOrDefault();
      var order = _notify._ordersList.Where(w => w.Id == orderId).LastOrDefault();
      if (transaction != null && order != null)
      {
        var dataCollector = new MatchDataCollector();
        // Matching is traced only when the order passes uniqueness. Otherwise the log holds just
        // the uniqueness messages.
        if (AutoOrderBooking.IsUniquenessPassed(order, _notify._ordersList, _orderBooking.BookingRules, dataCollector.SbLogMsg))
        {
          AutoOrderBooking.IsMatchingTransactionWithOrderNumber(transaction, order, _orderBooking.BookingRules, dataCollector);
        }
        // Reading also empties the collector's buffer.
        var matchLog = dataCollector.SbLogReadAndClear();
        var s = "";
        s += "\r\nOperacja (opis):\r\n" + transaction.TransactionDescription;
        s += "\r\nOperacja (kontrahent):\r\n" + transaction.TransactionPartnerName;
        s += "\r\nOperacja (tytułem):\r\n" + transaction.TransactionPaymentDetails;
        s += "\r\nOperacja (kwota):\r\n" + transaction.TransactionAmount;
        s += "\r\n";
        s += "\r\n" + order.ToCompactText();
        s += "\r\n";
        s += "\r\nŚcieżka księgowania:\r\n" + matchLog;
        // Trim drops the leading line break added by the first section.
        MessageBox.Show(this, s.Trim(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        // Only the field whose lookup failed is blanked, so a valid id is kept for the next try.
        if (transaction == null)
        {
          textBoxTransactionId.Text = "";
        }
        if (order == null)
        {
          textBoxOrderId.Text = "";
        }
        MessageBox.Show(this, "Podaj poprawne numery id w obu polach.\r\nWskaż id nierozliczonej operacji (z listy powyżej) oraz wpisz id pasującej do niej faktury/zamówienia (z kolejki), aby zobaczyć ścieżkę księgowania faktury/zamówienia dla wybranej płatności.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
    }

    private void dataGridViewNotBookedTransactions_SelectionChanged(object sender, EventArgs e)
    {
      if (dataGridViewNotBookedTransactions.SelectedRows.Count > 0)
      {
        // The transaction id box is read-only, so selecting a row here is the only way to fill it.
        var transaction = (ITransaction.ITransaction)dataGridViewNotBookedTransactions.SelectedRows[0].DataBoundItem;
        if (transaction != null)
        {
          textBoxTransactionId.Text = transaction.TransactionId.ToString();
        }
      }
    }

    private void buttonClearNonBookedTransactions_Click(object sender, EventArgs e)
    {
      // Clearing the binding source clears the BindingList, which wraps the notify's non-booked
      // list from the last BindData rather than a copy.
      bindingSourceNonBookedTransactions.Clear();
    }

    private void buttonClearDebugWindow_Click(object sender, EventArgs e)
    {
      textBoxLogMessages.Text = "";
    }

    private void buttonShowLogFile_Click(object sender, EventArgs e)
    {
      // The log path is the user app-data folder, then Plugins, then the notify's GUID with a .log
      // extension. Both log buttons do nothing if that file is absent.
      var logFilePath = Path.Combine(Path.Combine(dorvaRel.Configuration.AppConfiguration.Instance.GetUserAppDataPath(), "Plugins"), _notify.PresistGuid.ToString() + ".log");
      if (File.Exists(logFilePath))
      {
        dorvaRel.Base.Classes.App.OpenWithDefaultProgram(logFilePath);
      }
    }

    private void buttonDeleteLogFile_Click(object sender, EventArgs e)
    {
      var logFilePath = Path.Combine(Path.Combine(dorvaRel.Configuration.AppConfiguration.Instance.GetUserAppDataPath(), "Plugins"), _notify.PresistGuid.ToString() + ".log");
      if (File.Exists(logFilePath))
      {
        File.Delete(logFilePath);
      }
    }

    private void buttonCopyId_Click(object sender, EventArgs e)
    {
      if (dataGridViewAwaitingOrders.SelectedRows.Count > 0)
      {
        var order = (Order)dataGridViewAwaitingOrders.SelectedRows[0].DataBoundItem;
        textBoxOrderId.Text = order.Id;
        // Changing the selected tab raises Selected, so the grids are rebound before the
        // non-booked tab shows.
        tabControlMain.SelectedTab = tabPageNonBooked;
      }
      else
      {
        // With no selected row, the order id is cleared rather than left pointing at an earlier
        // choice.
        textBoxOrderId.Text = "";
      }
    }
  }
}
