/*
 * Dialog that edits the NotifySettings of the exporter passed to it. On load it copies each
 * setting into its control and binds the mapping grid to the settings' DataTable. The OK button
 * copies the controls back. Because the grid is bound to that same table, mapping edits land in it
 * directly and are not part of the copy on OK.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel
{
	public partial class FormNotifySettings : Form
	{
		public FormNotifySettings(NotifyMySQLExporter notifyMySQLExporter)
		{
			InitializeComponent();
			_notifyMySQLExporter = notifyMySQLExporter;
		}

		/// <summary>
		/// Runs when the dialog is shown. The title becomes, for example, "Eksport operacji do bazy
		/// MySQL - wersja 2.1".
		/// </summary>
		private void FormNotifySettings_Load(object sender, EventArgs e)
		{
			Icon = INotify.Resource.dorvaRel;
			Text = string.Format("{0} - wersja {1}", _notifyMySQLExporter.GateName, _notifyMySQLExporter.GateVer);
			LoadNotifySettings();
		}

		private void LoadNotifySettings()
		{
			textBoxHost.Text = _notifyMySQLExporter.NotifySettings.Host;
			textBoxPort.Text = _notifyMySQLExporter.NotifySettings.Port;
			textBoxDatabase.Text = _notifyMySQLExporter.NotifySettings.Database;
			textBoxDatabaseTable.Text = _notifyMySQLExporter.NotifySettings.DatabaseTable;
			textBoxUserLogin.Text = _notifyMySQLExporter.NotifySettings.UserLogin;
			textBoxUserPassword.Text = _notifyMySQLExporter.NotifySettings.UserPassword;
			checkBoxExportIncomingPayments.Checked = _notifyMySQLExporter.NotifySettings.ExportIncomingPayments;
			checkBoxExportOutgoingPayments.Checked = _notifyMySQLExporter.NotifySettings.ExportOutgoingPayments;
			textBoxAssignStatusName.Text = _notifyMySQLExporter.NotifySettings.AssignStatusNameAfterImport;
			textBoxAssignGroupName.Text = _notifyMySQLExporter.NotifySettings.AssignGroupNameAfterImport;
			// The grid is bound to the table rather than given a copy, so destination edits in the
			// grid write straight into the exporter's mapping table, even if the dialog is closed
			// without OK.
			dataGridViewColumnMapping.DataSource = _notifyMySQLExporter.NotifySettings.ColumnMapping;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveNotifySettings();
		}

		/// <summary>
		/// Called from the OK click. The button's DialogResult then closes the dialog.
		/// </summary>
		private void SaveNotifySettings()
		{
			_notifyMySQLExporter.NotifySettings.Host = textBoxHost.Text;
			_notifyMySQLExporter.NotifySettings.Port = textBoxPort.Text;
			_notifyMySQLExporter.NotifySettings.Database = textBoxDatabase.Text;
			_notifyMySQLExporter.NotifySettings.DatabaseTable = textBoxDatabaseTable.Text;
			_notifyMySQLExporter.NotifySettings.UserLogin = textBoxUserLogin.Text;
			_notifyMySQLExporter.NotifySettings.UserPassword = textBoxUserPassword.Text;
			_notifyMySQLExporter.NotifySettings.ExportIncomingPayments = checkBoxExportIncomingPayments.Checked;
			_notifyMySQLExporter.NotifySettings.ExportOutgoingPayments = checkBoxExportOutgoingPayments.Checked;
			_notifyMySQLExporter.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
			_notifyMySQLExporter.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
		}
	}
}
