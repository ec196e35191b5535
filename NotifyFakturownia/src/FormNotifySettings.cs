/*
 * Shows the plugin's settings in a tabbed dialog and writes them back into the NotifySettings
 * object of the NotifyFakturownia instance passed to the constructor. The Load handler copies
 * every setting into its control. The OK and connection-test handlers both copy every control back
 * into that object. Closing the window any other way changes nothing, unless a connection test has
 * already run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IAutoOrderBooking;
using Newtonsoft.Json;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {

        /// <summary>
        /// Owner whose NotifySettings the form reads and writes directly; the form keeps no
        /// settings values of its own.
        /// </summary>
        readonly NotifyFakturownia _notifyFakturownia;

        /// <summary>
        /// Controls are built here but filled only in Load, so the dialog shows the settings as
        /// they are when it is first displayed.
        /// </summary>
        public FormNotifySettings(NotifyFakturownia notifyFakturownia)
        {
            InitializeComponent();
            _notifyFakturownia = notifyFakturownia;
        }    

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            LoadNotifySettings();
        }

        private void LoadNotifySettings ()
        {       
            // Replaces the fixed caption set in the designer with the gate name and version taken
            // from the owner.
            Text = string.Format("{0} - wersja {1}", _notifyFakturownia.GateName, _notifyFakturownia.GateVer);            
            textBoxAPIUrl.Text = _notifyFakturownia.NotifySettings.ApiSettings.APIUrl;
            textBoxAPIKey.Text = _notifyFakturownia.NotifySettings.ApiSettings.APIKey;

            checkBoxImportCreditTransactions.Checked = _notifyFakturownia.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyFakturownia.NotifySettings.ImportDebitTransactions;
            // The designer leaves these NumericUpDown controls at their default range of 0 to 100,
            // so a stored tolerance outside that range makes the Value setter throw.
            numericUpDownToleranceBelow.Value = _notifyFakturownia.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifyFakturownia.NotifySettings.ToleranceAbove;
            // With a DropDownList, setting Text selects the item with the same text. A stored
            // value that is not in the list, such as 5, selects nothing, and saving then keeps 5.
            comboBoxBookingPeriodInDays.Text = _notifyFakturownia.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyFakturownia.NotifySettings.AllowedOrderNumberPrefixes;
            textBoxPaymentDataFormat.Text = _notifyFakturownia.NotifySettings.PaymentDataFormat;
            checkBoxBookUnrecognizedPayments.Checked = _notifyFakturownia.NotifySettings.BookUnrecognizedPayments;
            checkBoxBookByCustomer.Checked = _notifyFakturownia.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyFakturownia.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyFakturownia.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyFakturownia.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyFakturownia.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyFakturownia.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyFakturownia.NotifySettings.TransactionProcessedComment;
            checkBoxSendMail.Checked = _notifyFakturownia.NotifySettings.SendMail;

            checkBoxLogDebug.Checked = _notifyFakturownia.NotifySettings.LogDebug;
        }

        /// <summary>
        /// Saving is done before DialogResult is set, so a caller that checks for OK finds the
        /// settings already updated.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            DialogResult = DialogResult.OK;
            Close();      
        }

        private void SaveNotifySettings ()
        {
            // Only the URL and key are trimmed; the other text fields are stored exactly as typed,
            // including empty strings.
            _notifyFakturownia.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifyFakturownia.NotifySettings.ApiSettings.APIKey = textBoxAPIKey.Text.Trim();
            _notifyFakturownia.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyFakturownia.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyFakturownia.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyFakturownia.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // The combo box is a drop-down list, so its text is always one of the listed day
            // counts (3 to 90). If no item is selected, the text is empty and the stored value is kept.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifyFakturownia.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifyFakturownia.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifyFakturownia.NotifySettings.PaymentDataFormat = textBoxPaymentDataFormat.Text;
            _notifyFakturownia.NotifySettings.BookUnrecognizedPayments = checkBoxBookUnrecognizedPayments.Checked;
            _notifyFakturownia.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyFakturownia.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyFakturownia.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyFakturownia.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyFakturownia.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyFakturownia.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyFakturownia.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
            _notifyFakturownia.NotifySettings.SendMail = checkBoxSendMail.Checked;

            _notifyFakturownia.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Saves first so TestConnectivity uses the values on screen. These edits stay in the
            // settings object even if the dialog is later closed without OK.
            SaveNotifySettings();

            try
            {
                // The wait cursor covers the blocking test call. The finally block restores the
                // cursor even if TestConnectivity throws, and the exception still propagates.
                Cursor.Current = Cursors.WaitCursor;

                // A message is shown only when the test returns true; on false this handler shows
                // nothing.
                if (_notifyFakturownia.TestConnectivity())
                    _notifyFakturownia.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
