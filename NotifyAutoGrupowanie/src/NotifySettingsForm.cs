/*
 * Edits the plugin's rule list in a grid and moves rules to and from tab-separated UTF-8 files. On
 * load, the grid is bound to a BindingList that wraps NotifySettings.PhraseGroupMappings, so grid
 * edits, import and clear all change the plugin's list directly. Export writes a header row, which
 * import skips, so exported files can be imported again.
 */
using INotify;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dorvaRel
{
	public partial class NotifySettingsForm : Form
	{
		private NotifyAutoGrupowanie _notifyAutoGrupowanie;

		/// <summary>
		/// Only a placeholder; the Load handler replaces it before the grid is bound.
		/// </summary>
		BindingList<PhraseGroupMapping> _data = new BindingList<PhraseGroupMapping>();

        public NotifySettingsForm(NotifyAutoGrupowanie notifyAutoGrupowanie)
		{
			InitializeComponent();
			_notifyAutoGrupowanie = notifyAutoGrupowanie;
		}

		private void NotifySettingsForm_Load(object sender, EventArgs e)
		{
			Icon = Resource.dorvaRel;
			Text = string.Format("{0} - wersja {1}", _notifyAutoGrupowanie.GateName, _notifyAutoGrupowanie.GateVer);

			// Wraps the plugin's list rather than copying it, and must run before DataSource is
			// set.
			_data = new BindingList<PhraseGroupMapping>(_notifyAutoGrupowanie.NotifySettings.PhraseGroupMappings);

			// Only the four designer columns are shown. They bind to the mapping properties
			// through DataPropertyName.
			dataGridViewPhraseGroupMapping.AutoGenerateColumns = false;
			dataGridViewPhraseGroupMapping.DataSource = _data;

		}

		private void buttonImportCSV_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Wskaż plik tekstowy w formacie CSV z separatorem TAB i kolumnami jak w tabeli powyżej.\r\nWiersze z pliku zostaną dopisane do istniejących już zapisów.", "Automatyczne grupowanie operacji", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string[] lines = File.ReadAllLines(openFileDialog1.FileName, System.Text.Encoding.UTF8);
				// Starts at 1 to skip the header row that export writes. Fields are not trimmed
				// here, because matching trims them later.
				for (int lineNo = 1; lineNo < lines.Length; lineNo++)
				{
					// Rows with fewer than three tab-separated fields are skipped; the fourth,
					// status, is optional and defaults to empty.
					string[] lineItems = lines[lineNo].Split(new string[] { "\t" }, StringSplitOptions.None);
					if (lineItems.Length < 3)
						continue;
					_data.Add(new PhraseGroupMapping() { TransactionType = lineItems[0], Phrase = lineItems[1], Group = lineItems[2], Status = lineItems.Length > 3 ? lineItems[3] : "" }); ;
				}
			}
		}

		private void buttonExportCSV_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StringBuilder sb = new StringBuilder();
				// Columns are written in the order import reads them: type, phrase, group, status.
				sb.AppendLine(string.Join("\t", dataGridViewPhraseGroupMapping.Columns[0].HeaderText, dataGridViewPhraseGroupMapping.Columns[1].HeaderText, dataGridViewPhraseGroupMapping.Columns[2].HeaderText, dataGridViewPhraseGroupMapping.Columns[3].HeaderText));
				for (int i = 0; i < _data.Count; i++)
				{
					string line = string.Join("\t", _data[i].TransactionType,  _data[i].Phrase, _data[i].Group, _data[i].Status);
					sb.AppendLine(line);
				}
				string text = sb.ToString();
				System.IO.File.WriteAllText(saveFileDialog1.FileName, text, Encoding.UTF8);
			}
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			// Clears the underlying rule list at once.
			_data.Clear();
		}
	}
}
