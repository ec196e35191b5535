/*
 * Edits the settings of the NotifyFirmino instance passed to the constructor, in place. On load
 * the form puts the gate name and version in its title and copies each setting into its control.
 * OK copies every control back and closes with DialogResult.OK. The connection test writes the
 * edited values into the same settings object before testing. Those values stay even if the dialog
 * is then closed another way, because nothing here restores them.
 */
using System;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Shared instance whose NotifySettings object is read and written directly, so every save
        /// is visible to the caller at once.
        /// </summary>
        private NotifyFirmino _notifyFirmino;

        public FormNotifySettings(NotifyFirmino notifyFirmino)
        {
            InitializeComponent();
            // Must be non-null before Load fires, since the load handler and both button handlers
            // dereference it.
            _notifyFirmino = notifyFirmino;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            this.Text = string.Format("{0} - wersja {1}", _notifyFirmino.GateName, _notifyFirmino.GateVer);
            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            textBoxAPIUrl.Text = _notifyFirmino.NotifySettings.ApiSettings.APIUrl;
            textBoxAuthLogin.Text = _notifyFirmino.NotifySettings.Auth.Login;
            textBoxAuthPassword.Text = _notifyFirmino.NotifySettings.Auth.Password;

            // The designer leaves Minimum and Maximum at their defaults of 0 and 100, and
            // NumericUpDown throws for values outside that range, so stored tolerances must fall
            // within it.
            numericUpDownToleranceBelow.Value = _notifyFirmino.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifyFirmino.NotifySettings.ToleranceAbove;
            // Setting Text on a drop-down list only selects a matching item. A stored value not in
            // the list, such as 5, selects nothing and leaves the text empty, so saving keeps 5.
            comboBoxBookingPeriodInDays.Text = _notifyFirmino.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyFirmino.NotifySettings.AllowedOrderNumberPrefixes;
            checkBoxMarkTransactionAsPaid.Checked = _notifyFirmino.NotifySettings.MarkTransactionAsPaid;
            checkBoxBookByCustomer.Checked = _notifyFirmino.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyFirmino.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyFirmino.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyFirmino.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyFirmino.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyFirmino.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyFirmino.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notifyFirmino.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            // Set before closing so the caller's ShowDialog returns OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void SaveNotifySettings()
        {
            // Only the URL, login and password are trimmed. The other text fields are stored
            // exactly as typed, including spaces.
            _notifyFirmino.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifyFirmino.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
            _notifyFirmino.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();
            _notifyFirmino.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyFirmino.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // The combo box is a drop-down list, so its text is one of the listed day counts or
            // empty when nothing is selected. Empty text keeps the stored value.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifyFirmino.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifyFirmino.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifyFirmino.NotifySettings.MarkTransactionAsPaid = checkBoxMarkTransactionAsPaid.Checked;
            _notifyFirmino.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyFirmino.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyFirmino.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyFirmino.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyFirmino.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyFirmino.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyFirmino.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;

            _notifyFirmino.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Saves first so the test runs with the values currently typed in the form.
            SaveNotifySettings();
            try
            {
                // The cursor is set inside try so the finally block restores it even if
                // TestConnectivity throws. The exception still propagates from this handler.
                Cursor.Current = Cursors.WaitCursor;
                // Only success is reported here; a false result shows no message from this
                // handler.
                if (_notifyFirmino.TestConnectivity())
                {
                    _notifyFirmino.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
