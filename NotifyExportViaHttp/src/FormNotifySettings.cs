/*
 * Settings dialog that edits the NotifySettings object of the NotifyExportViaHttp instance handed
 * to the constructor. When the form loads, the designer-wired Load handler sets the icon and title
 * and then copies each setting into its control. Clicking OK copies the controls back into the
 * same settings object, and the button's OK dialog result then closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        /// <summary>
        /// Okno ustawień
        /// </summary>
        public FormNotifySettings(NotifyExportViaHttp notifyExportViaHttp)
        {
            InitializeComponent();
            // Kept for the Load handler and for both copy methods, so a null argument only fails
            // once the form loads.
            _notifyExportViaHttp = notifyExportViaHttp;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            // The title is built from the instance's GateName and GateVer, replacing the
            // designer's text.
            Text = $"{_notifyExportViaHttp.GateName} - wersja {_notifyExportViaHttp.GateVer}";

            LoadSettings();
        }
        /// <summary>
        /// Wczytanie ustawień
        /// </summary>
        private void LoadSettings()
        {
            // BasicAuth is dereferenced below, so it must already exist on NotifySettings.
            textBoxAPIUrl.Text = _notifyExportViaHttp.NotifySettings.APIUrl;
            textBoxAPIKey.Text = _notifyExportViaHttp.NotifySettings.APIKey;

            textBoxAuthLogin.Text = _notifyExportViaHttp.NotifySettings.BasicAuth.Login;
            textBoxAuthPassword.Text = _notifyExportViaHttp.NotifySettings.BasicAuth.Password;

            // Both combo boxes are drop-down lists whose items are set in the designer, so the
            // stored strings are matched against those items.
            comboBoxExportFormat.Text = _notifyExportViaHttp.NotifySettings.ExportFormat;
            comboBoxCharEncoding.Text = _notifyExportViaHttp.NotifySettings.CharEncoding;
            textBoxAdditionalFields.Text = _notifyExportViaHttp.NotifySettings.AdditionalFields;

            checkBoxExportIncomingPayments.Checked = _notifyExportViaHttp.NotifySettings.ExportIncomingPayments;
            checkBoxExportOutgoingPayments.Checked = _notifyExportViaHttp.NotifySettings.ExportOutgoingPayments;

            textBoxAssignStatusName.Text = _notifyExportViaHttp.NotifySettings.AssignStatusNameAfterExport;
            textBoxAssignGroupName.Text = _notifyExportViaHttp.NotifySettings.AssignGroupNameAfterExport;

            checkBoxUpdateTransactionAfterExport.Checked = _notifyExportViaHttp.NotifySettings.UpdateTransactionAfterExport;

            // The ignored-transaction list goes to the user control on the second tab.
            // SaveSettings does not assign it back.
            ucIgnoreTransactionList1.LoadData(_notifyExportViaHttp.NotifySettings.IgnoredTransactions);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This runs before the dialog closes with the button's OK result.
            SaveSettings();
        }
        /// <summary>
        /// Zapis opcji
        /// </summary>
        private void SaveSettings()
        {
            // Values are written straight into the shared settings object, so the instance sees
            // them at once.
            _notifyExportViaHttp.NotifySettings.APIUrl = textBoxAPIUrl.Text;
            _notifyExportViaHttp.NotifySettings.APIKey = textBoxAPIKey.Text;

            _notifyExportViaHttp.NotifySettings.BasicAuth.Login = textBoxAuthLogin.Text;
            _notifyExportViaHttp.NotifySettings.BasicAuth.Password = textBoxAuthPassword.Text;

            _notifyExportViaHttp.NotifySettings.ExportFormat = comboBoxExportFormat.Text;
            _notifyExportViaHttp.NotifySettings.CharEncoding = comboBoxCharEncoding.Text;
            _notifyExportViaHttp.NotifySettings.AdditionalFields = textBoxAdditionalFields.Text;

            _notifyExportViaHttp.NotifySettings.ExportIncomingPayments = checkBoxExportIncomingPayments.Checked;
            _notifyExportViaHttp.NotifySettings.ExportOutgoingPayments = checkBoxExportOutgoingPayments.Checked;

            _notifyExportViaHttp.NotifySettings.AssignStatusNameAfterExport = textBoxAssignStatusName.Text;
            _notifyExportViaHttp.NotifySettings.AssignGroupNameAfterExport = textBoxAssignGroupName.Text;

            _notifyExportViaHttp.NotifySettings.UpdateTransactionAfterExport = checkBoxUpdateTransactionAfterExport.Checked;
        }
    }
}
