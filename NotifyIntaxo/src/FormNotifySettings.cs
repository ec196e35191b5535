/*
 * Lets the user edit the settings held by a NotifyIntaxo instance. When the form loads, each
 * setting is copied from NotifySettings into its control. OK and the connection test both copy the
 * control values back into that same settings object. Nothing is held aside for undo, so values
 * saved by a connection test stay in place even if the dialog is then closed without OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        private NotifyIntaxo _notifyIntaxo;

        /// <summary>
        /// InitializeComponent must run first. The controls are filled only later, in Load, so the
        /// settings are read when the form is shown, not when it is constructed.
        /// </summary>
        public FormNotifySettings(NotifyIntaxo notifyIntaxo)
        {
            InitializeComponent();
            _notifyIntaxo = notifyIntaxo;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            // Replaces the caption set in InitializeComponent with the gate name and version.
            Text = $"{_notifyIntaxo.GateName} - wersja {_notifyIntaxo.GateVer}";

            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            textBoxAPIUrl.Text = _notifyIntaxo.NotifySettings.ApiSettings.APIUrl;
            textBoxAuthLogin.Text = _notifyIntaxo.NotifySettings.Auth.Login;
            textBoxAuthPassword.Text = _notifyIntaxo.NotifySettings.Auth.Password;
            // The value must lie within the control's Minimum and Maximum, which the designer
            // leaves at the defaults of 0 to 100. A stored tolerance outside that range makes this
            // setter throw.
            numericUpDownToleranceBelow.Value = _notifyIntaxo.NotifySettings.ToleranceBelow;
            numericUpDownToleranceAbove.Value = _notifyIntaxo.NotifySettings.ToleranceAbove;
            // In a DropDownList combo, setting Text only selects an entry that matches it. For
            // example, 14 selects "14", while 5 matches nothing and leaves the box empty.
            comboBoxBookingPeriodInDays.Text = _notifyIntaxo.NotifySettings.BookingPeriodInDays.ToString();
            textBoxAllowedOrderNumberPrefixes.Text = _notifyIntaxo.NotifySettings.AllowedOrderNumberPrefixes;
            checkBoxMarkTransactionAsPaid.Checked = _notifyIntaxo.NotifySettings.MarkTransactionAsPaid;
            checkBoxBookByCustomer.Checked = _notifyIntaxo.NotifySettings.BookByCustomerNameOrNick;
            checkBoxBookByCustomerLastname.Checked = _notifyIntaxo.NotifySettings.BookByCustomerLastname;
            checkBoxBookByOrderNumber.Checked = _notifyIntaxo.NotifySettings.BookByOrderNumber;
            checkBoxBookOnlyIfOrderNumberIsProvided.Checked = _notifyIntaxo.NotifySettings.BookOnlyIfOrderNumberIsProvided;
            textBoxAssignTransactionGroupName.Text = _notifyIntaxo.NotifySettings.AssignTransactionGroupName;
            textBoxAssignTransactionStatusName.Text = _notifyIntaxo.NotifySettings.AssignTransactionStatusName;
            textBoxTransactionProcessedComment.Text = _notifyIntaxo.NotifySettings.TransactionProcessedComment;

            checkBoxLogDebug.Checked = _notifyIntaxo.NotifySettings.LogDebug;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            // Sets the result so that a caller using ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveNotifySettings()
        {
            // Only the URL, login and password are trimmed; for example, " abc " is stored as
            // "abc". The other text fields are stored exactly as typed.
            _notifyIntaxo.NotifySettings.ApiSettings.APIUrl = textBoxAPIUrl.Text.Trim();
            _notifyIntaxo.NotifySettings.Auth.Login = textBoxAuthLogin.Text.Trim();
            _notifyIntaxo.NotifySettings.Auth.Password = textBoxAuthPassword.Text.Trim();
            _notifyIntaxo.NotifySettings.ToleranceBelow = numericUpDownToleranceBelow.Value;
            _notifyIntaxo.NotifySettings.ToleranceAbove = numericUpDownToleranceAbove.Value;
            // A period outside the list leaves the text empty, and the stored value is then kept.
            int bookingPeriodInDays;
            if (int.TryParse(comboBoxBookingPeriodInDays.Text, out bookingPeriodInDays))
                _notifyIntaxo.NotifySettings.BookingPeriodInDays = bookingPeriodInDays;
            _notifyIntaxo.NotifySettings.AllowedOrderNumberPrefixes = textBoxAllowedOrderNumberPrefixes.Text;
            _notifyIntaxo.NotifySettings.MarkTransactionAsPaid = checkBoxMarkTransactionAsPaid.Checked;
            _notifyIntaxo.NotifySettings.BookByCustomerNameOrNick = checkBoxBookByCustomer.Checked;
            _notifyIntaxo.NotifySettings.BookByCustomerLastname = checkBoxBookByCustomerLastname.Checked;
            _notifyIntaxo.NotifySettings.BookByOrderNumber = checkBoxBookByOrderNumber.Checked;
            _notifyIntaxo.NotifySettings.BookOnlyIfOrderNumberIsProvided = checkBoxBookOnlyIfOrderNumberIsProvided.Checked;
            _notifyIntaxo.NotifySettings.AssignTransactionGroupName = textBoxAssignTransactionGroupName.Text;
            _notifyIntaxo.NotifySettings.AssignTransactionStatusName = textBoxAssignTransactionStatusName.Text;
            _notifyIntaxo.NotifySettings.TransactionProcessedComment = textBoxTransactionProcessedComment.Text;
            _notifyIntaxo.NotifySettings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Copies the on-screen values into the settings before testing, so these edits stay
            // stored even if OK is never pressed.
            SaveNotifySettings();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A message appears here only on success; a false result shows nothing from this
                // method. The finally block restores the cursor even if the test throws.
                if (_notifyIntaxo.TestConnectivity())
                    _notifyIntaxo.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
