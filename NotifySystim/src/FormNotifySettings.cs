/*
 * Edits the settings held by the NotifySystim passed to the constructor. Load fills the controls
 * from NotifySettings, and both OK and the connection test copy the control values back into that
 * same object. Closing the form any other way writes nothing, unless a connection test has already
 * saved the values. Only the OK button sets DialogResult to OK.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Every read and write goes through this instance's NotifySettings, so edits reach the
        /// caller's object directly.
        /// </summary>
        private readonly NotifySystim _notifySystim;
        public FormNotifySettings(NotifySystim notifySystim)
        {
            InitializeComponent();
            _notifySystim = notifySystim;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            this.Text = string.Format("{0} - wersja {1}", _notifySystim.GateName, _notifySystim.GateVer);
            // Runs after InitializeComponent, so every control exists before it is filled.
            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            textBoxAPIUrl.Text = _notifySystim.NotifySettings.ApiSettings.APIUrl;
            textBoxAuthLogin.Text = _notifySystim.NotifySettings.Auth.Login;
            textBoxAuthPassword.Text = _notifySystim.NotifySettings.Auth.Password;
            // NumericUpDown with no Minimum or Maximum set accepts only 0 to 100, and assigning a
            // value outside that range throws.
            numericUpDownToleranceBelow.Value = _notifySystim.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifySystim.NotifySettings.ToleranceAbove;
            // The list is DropDownList, so a stored period that is not one of the offered items
            // leaves nothing selected.
            comboBoxBookingPeriodInDays.Text = _notifySystim.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifySystim.NotifySettings.AllowedOrderNumberPrefixes;
            checkBoxBookUnrecognizedPayments.Checked = _notifySystim.NotifySettings.BookUnrecognizedPayments;
            // This box is disabled in the designer, so its stored value round-trips unchanged.
            checkBoxMarkTransactionAsPaid.Checked = _notifySystim.NotifySettings.MarkTransactionAsPaid;
            checkBoxBookByCustomer.Checked = _notifySystim.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifySystim.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifySystim.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifySystim.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifySystim.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifySystim.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifySystim.NotifySettings.TransactionProcessedComment;
            checkBoxLogDebug.Checked = _notifySystim.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            // Settings are saved before DialogResult is set, so a caller that sees OK reads the
            // updated values.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveNotifySettings()
        {
            // Only the URL, login and password are trimmed; the prefix, group, status and comment
            // texts are stored as typed.
            _notifySystim.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifySystim.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
            _notifySystim.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();
            _notifySystim.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifySystim.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // The list offers only whole numbers from 3 to 60; with none selected the stored
            // period is kept.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifySystim.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifySystim.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifySystim.NotifySettings.BookUnrecognizedPayments = checkBoxBookUnrecognizedPayments.Checked;
            _notifySystim.NotifySettings.MarkTransactionAsPaid = checkBoxMarkTransactionAsPaid.Checked;
            _notifySystim.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifySystim.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifySystim.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifySystim.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifySystim.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifySystim.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifySystim.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
            _notifySystim.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        /// <summary>
        /// Saves first so the test runs against the values now in the form. Those values then stay
        /// in the settings even if the dialog is not confirmed with OK.
        /// </summary>
        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Only success shows a message here; a false result shows nothing from this
                // method.
                if (_notifySystim.TestConnectivity())
                {
                    _notifySystim.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                // Runs in finally, so the cursor is restored even when TestConnectivity throws.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
