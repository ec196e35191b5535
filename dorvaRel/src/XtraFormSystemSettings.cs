using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Settings.UI;
using dorvaRel.UI;
using dorvaRel.UI.Settings;

namespace dorvaRel
{
    /// <summary>
    /// Ustawienia: każdy zarejestrowany obiekt ustawień dostaje zakładkę z edytorem. Obiekty bez
    /// własnego edytora są edytowane w siatce właściwości i zapisywane pod swoją nazwą lub id.
    /// </summary>
    public class XtraFormSystemSettings : MyXtraForm
    {
        private readonly bool _erpSettings;
        private readonly List<Action> _applyers = new List<Action>();

        /// <summary>
        /// erpSettings: okno ustawień firmy (moduł Moja firma), przekazywane edytorom danych firmy.
        /// </summary>
        public XtraFormSystemSettings(bool erpSettings)
        {
            InitializeComponent();
            _erpSettings = erpSettings;
            Text = erpSettings ? "Ustawienia firmy" : "Ustawienia programu";
        }

        public void RegisterSettingsObject(string caption, SettingsBase settings)
        {
            Control editor = CreateEditor(settings);
            editor.Dock = DockStyle.Fill;
            var tabPage = new TabPage(caption);
            tabPage.Controls.Add(editor);
            tabControlSettings.TabPages.Add(tabPage);
        }

        private Control CreateEditor(SettingsBase settings)
        {
            Control editor = null;
            if (settings is LicenseSettings) editor = new XtraUserControlLicenseSettings((LicenseSettings)settings);
            else if (settings is MonitorSettings) editor = new XtraUserControlMonitorSettings((MonitorSettings)settings);
            else if (settings is MojaFirmaSettings) editor = new XtraUserControlMojaFirmaSettings((MojaFirmaSettings)settings, _erpSettings);
            else if (settings is DaneFirmySettings) editor = new XtraUserControlDaneFirmySettings((DaneFirmySettings)settings, _erpSettings);
            else if (settings is DokumentyHandloweWydrukiObrazySettings) editor = new XtraUserControlDokumentyHandloweWydrukiObrazy((DokumentyHandloweWydrukiObrazySettings)settings);
            else if (settings is DokumentyKsiegoweDomyslneSettings) editor = new XtraUserControlDokumentyKsiegoweDomyslne((DokumentyKsiegoweDomyslneSettings)settings);
            else if (settings is KSeFSettings) editor = new XtraUserControlKSeFSettings((KSeFSettings)settings);
            else if (settings is NumeracjeDokumentowSettings) editor = new XtraUserControlNumeracjeDokumentow((NumeracjeDokumentowSettings)settings);
            else if (settings is OperacjeKasoweSettings) editor = new XtraUserControlOperacjeKasowe((OperacjeKasoweSettings)settings);
            else if (settings is PSPLinksSettings) editor = new XtraUserControlPSPLinksSettings((PSPLinksSettings)settings);

            if (editor is ISettingsApplyer)
            {
                // An editor fills its fields in its Load, when its tab is first shown: a tab never opened
                // keeps the stored settings instead of saving its empty fields over them.
                bool loaded = !(editor is UserControl);
                if (!loaded) ((UserControl)editor).Load += (s, e) => loaded = true;
                _applyers.Add(() => { if (loaded) ((ISettingsApplyer)editor).ApplySettings(); });
                return editor;
            }

            _applyers.Add(() => SaveSettings(settings));
            return new PropertyGrid { SelectedObject = settings };
        }

        /// <summary>
        /// Zapis pod SettingsName, a gdy klasa go nie ma - pod SettingsId, tak jak czyta je
        /// ConfigurationManager.
        /// </summary>
        private static void SaveSettings(SettingsBase settings)
        {
            FieldInfo name = settings.GetType().GetField("SettingsName", BindingFlags.Public | BindingFlags.Static);
            if (name != null)
            {
                ConfigurationManager.Instance.SaveSettings((string)name.GetValue(null), settings);
            }
            else
            {
                ConfigurationManager.Instance.SaveSettings((Guid)settings.GetType().GetField("SettingsId", BindingFlags.Public | BindingFlags.Static).GetValue(null), settings);
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            Validate();
            foreach (Action apply in _applyers)
            {
                apply();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabControlSettings = new TabControl();
            panelButtons = new Panel();
            simpleButtonOK = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            SuspendLayout();
            // 
            // tabControlSettings
            // 
            tabControlSettings.Dock = DockStyle.Fill;
            tabControlSettings.Name = "tabControlSettings";
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(simpleButtonOK);
            panelButtons.Controls.Add(simpleButtonCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Name = "panelButtons";
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Dock = DockStyle.Right;
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Dock = DockStyle.Right;
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // XtraFormSystemSettings
            // 
            ClientSize = new System.Drawing.Size(900, 640);
            Controls.Add(tabControlSettings);
            Controls.Add(panelButtons);
            Name = "XtraFormSystemSettings";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        private IContainer components = null;
        private TabControl tabControlSettings;
        private Panel panelButtons;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;

        #endregion
    }
}
