/*
 * Settings dialog for a NotifyInFakt instance. When the form loads it copies that instance's
 * NotifySettings into the controls, and it writes the controls back into the same settings object
 * when OK or the connection test is clicked. The settings object is shared with the caller rather
 * than copied here, so each save changes the live settings at once.
 */
using INotify;
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Supplies the title, the icon-free version text, the settings to edit and the
        /// connectivity test; it must be set before the form is shown, because the Load handler
        /// dereferences it.
        /// </summary>
        private NotifyInFakt _notifyInFakt;

        public FormNotifySettings(NotifyInFakt notifyInFakt)
        {
            InitializeComponent();
            _notifyInFakt = notifyInFakt;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = INotify.Resource.dorvaRel;
            Text = $"{_notifyInFakt.GateName} - wersja {_notifyInFakt.GateVer}";
            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            //API
            textBoxAPIUrl.Text = _notifyInFakt.NotifySettings.ApiSettings.APIUrl;
            textBoxAPIKey.Text = _notifyInFakt.NotifySettings.ApiSettings.APIKey;

            //Booking rules
            numericUpDownToleranceBelow.Value = _notifyInFakt.NotifySettings.ToleranceBelow;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, and
            // no range is set for these two boxes, so the stored tolerances must fall in the
            // default 0 to 100.
            numericUpDownToleranceAbove.Value = _notifyInFakt.NotifySettings.ToleranceAbove;
            // In a drop-down list, text matching an item selects it: a stored 30 selects "30",
            // while a stored 25 matches nothing and leaves no item selected.
            comboBoxBookingPeriodInDays.Text = _notifyInFakt.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyInFakt.NotifySettings.AllowedOrderNumberPrefixes;
            checkBoxBookByCustomer.Checked = _notifyInFakt.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyInFakt.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyInFakt.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyInFakt.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyInFakt.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyInFakt.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyInFakt.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notifyInFakt.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Settings are written before DialogResult is set, so the caller sees the new values
            // as soon as ShowDialog returns OK.
            SaveNotifySettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveNotifySettings()
        {
            //API
            _notifyInFakt.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            // Only the URL and key are trimmed; the remaining text fields are stored exactly as
            // typed.
            _notifyInFakt.NotifySettings.ApiSettings.APIKey = textBoxAPIKey.Text.Trim();

            //Booking rules
            _notifyInFakt.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyInFakt.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // The stored period must be one of the combo's listed values (3 to 90). The box is a
            // drop-down list, so any other value leaves Text empty and the stored value is then kept.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifyInFakt.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifyInFakt.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifyInFakt.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyInFakt.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyInFakt.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyInFakt.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyInFakt.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyInFakt.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyInFakt.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;

            _notifyInFakt.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Saving first makes the test use what is currently typed; those values stay in the
            // settings even if the dialog is then closed without OK.
            SaveNotifySettings();

            try
            {
                // The finally restores the cursor even if TestConnectivity throws. A false result
                // shows no message here, only success is reported.
                Cursor.Current = Cursors.WaitCursor;
                if (_notifyInFakt.TestConnectivity())
                {
                    _notifyInFakt.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
