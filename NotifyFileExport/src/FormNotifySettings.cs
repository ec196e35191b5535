/*
 * Modal dialog that edits the NotifySettings object of the NotifyFileExport instance passed to its
 * constructor. On Load it copies the settings into the controls. Only the OK button copies them
 * back, trimming both paths, so closing the window any other way discards the edits. A non-empty
 * XSLT path unchecks and disables the append checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class FormNotifySettings : Form
    {
        private NotifyFileExport _NotifyFileExport;

        public FormNotifySettings(NotifyFileExport notifyFileExport)
        {
            InitializeComponent();

            _NotifyFileExport = notifyFileExport;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = INotify.Resource.dorvaRel;
            this.Text = $"{_NotifyFileExport.GateName} - wersja {_NotifyFileExport.GateVer}";

            LoadPluginSettings();
        }

        private void LoadPluginSettings()
        {
            // The combo uses DropDownList style, so a stored value matching neither item, or an
            // empty one, leaves no item selected and is saved back as an empty string.
            comboBoxFormatZapisu.Text = _NotifyFileExport.NotifySettings.FormatZapisu ?? "";
            textBoxOutputFile.Text = _NotifyFileExport.NotifySettings.NazwaPliku;
            checkBoxDopisujOperacjeDoPliku.Checked = _NotifyFileExport.NotifySettings.DopisujOperacjeDoPliku;
            // Setting this raises TextChanged. When a transform path is stored, that handler
            // overrides the append checkbox loaded just above.
            textBoxXSLTFile.Text = _NotifyFileExport.NotifySettings.TransformataXSLT;
        }

        private void buttonChooseFile_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxOutputFile.Text = saveFileDialog1.FileName;
            }
        }

        private void buttonChooseXSLTFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxXSLTFile.Text = openFileDialog1.FileName;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SavePluginSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SavePluginSettings()
        {
            _NotifyFileExport.NotifySettings.FormatZapisu = comboBoxFormatZapisu.Text ?? "";
            // Surrounding spaces are dropped. The worker treats an empty name as an error and
            // exports nothing.
            _NotifyFileExport.NotifySettings.NazwaPliku = textBoxOutputFile.Text.Trim();
            _NotifyFileExport.NotifySettings.DopisujOperacjeDoPliku = checkBoxDopisujOperacjeDoPliku.Checked;
            _NotifyFileExport.NotifySettings.TransformataXSLT = textBoxXSLTFile.Text.Trim();
        }

        private void textBoxXSLTFile_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxXSLTFile.Text))
            {
                checkBoxDopisujOperacjeDoPliku.Checked = false;
                checkBoxDopisujOperacjeDoPliku.Enabled = false;
            }
            else
            {
                checkBoxDopisujOperacjeDoPliku.Enabled = true;
            }
        }
    }
}
