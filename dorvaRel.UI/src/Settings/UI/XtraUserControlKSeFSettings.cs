/*
 * Fills the editors from the KSeFSettings object on Load and copies them back in ApplySettings,
 * which saves the object and refreshes dependent configuration. The environment lookup holds a
 * dictionary code, and the test, demo and production groups are shown or hidden to match it.
 * Loading a certificate goes from the button, to an environment check, a password prompt and a
 * file dialog, then to extension, existence and type checks. The certificate and key are then
 * stored as PEM for the chosen environment, and the toggles are refreshed. Each toggle carries its
 * environment code in Tag, and switching one off clears that environment's certificate.
 */
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Helpers;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.Services;
using dorvaRel.Services.KSeF;
using dorvaRel.UI;
using dorvaRel.UI.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlKSeFSettings : MyXtraUserControl, ISettingsApplyer
    {
        /// <summary>
        /// Only the reference is kept here; the editors are filled in the Load handler, so the
        /// settings object must be set before the control is shown.
        /// </summary>
        public XtraUserControlKSeFSettings(KSeFSettings ksefSettings)
        {
            InitializeComponent();

            this.KSeFSettings = ksefSettings;
        }

        protected List<Slownik> _slownikSrodowiskoKSeF;

        public KSeFSettings KSeFSettings { get; private set; }

        private void XtraUserControlKSeFSettings_Load(object sender, EventArgs e)
        {
            // In the designer no repository exists, so nothing is loaded and the editors keep
            // their designer state.
            if (dorvaRelUI.IsDesignMode == false)
            {
                // WYPEŁNIENIE CONTROLE-I WARTOŚCIAMI

                _slownikSrodowiskoKSeF = (dorvaRelRepository.Instance.Slowniki.GetSlownikSrodowiskoKSeF()).ToList();
                // The list goes through SlownikHelper.MakeNullable with the "(Nieokreślone)" text
                // before it is bound.
                SlownikHelper.MakeNullable(_slownikSrodowiskoKSeF, "(Nieokreślone)");

                lookUpEditAktywneSrodowiskoKSeF.Properties.DataSource = _slownikSrodowiskoKSeF;
                lookUpEditAktywneSrodowiskoKSeF.Properties.DisplayMember = nameof(Slownik.Wartosc);
                // With Kod as ValueMember, EditValue holds the code string. That is the value
                // compared in the EditValueChanged handler and passed to
                // SetCertType1/SetCertType2.
                lookUpEditAktywneSrodowiskoKSeF.Properties.ValueMember = nameof(Slownik.Kod);

                checkEditWlaczObslugeKSeF.EditValue = KSeFSettings.WlaczObslugeKSeF;
                // The DataSource is bound above so this value can resolve to a row. Assigning
                // EditValue raises EditValueChanged, which sets which environment groups are
                // visible.
                lookUpEditAktywneSrodowiskoKSeF.EditValue = KSeFSettings.AktywneSrodowisko;
                textEditFASchema.EditValue = KSeFSettings.FASchema;
                comboBoxEditContextIdentifierType.EditValue = KSeFSettings.ContextIdentifierType;
                textEditContextIdentifier.EditValue = KSeFSettings.ContextIdentifier ?? "";
                // With no stored choice, the radio group falls back to "T", one of its two item
                // values ("T" and "C").
                radioGroupAuthType.EditValue = KSeFSettings.AuthType ?? "T";

                textEditTokenTEST.EditValue = KSeFSettings.TokenTEST ?? "";
                textEditTokenDEMO.EditValue = KSeFSettings.TokenDEMO ?? "";
                textEditTokenPROD.EditValue = KSeFSettings.TokenPROD ?? "";

                // Both certificate types are refreshed so each toggle shows whether a certificate
                // is already stored.
                SetCertTypeGUI("1");
                SetCertTypeGUI("2");

                textEditInvoiceStatusDelay.EditValue = KSeFSettings.InvoiceStatusDelay;
            }
        }

        /// <summary>
        /// Each toggle is on exactly when its stored PEM string is non-empty. It is read-only while
        /// off, so it can't be switched on without loading a file, but a loaded one can be switched
        /// off. A certTyp other than "1" or "2" changes nothing.
        /// </summary>
        private void SetCertTypeGUI(string certTyp)
        {
            if (certTyp == "1")
            {
                toggleSwitchCertType1TEST.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType1TEST) == false;
                toggleSwitchCertType1TEST.ReadOnly = toggleSwitchCertType1TEST.IsOn == false;
                toggleSwitchCertType1DEMO.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType1DEMO) == false;
                toggleSwitchCertType1DEMO.ReadOnly = toggleSwitchCertType1DEMO.IsOn == false;
                toggleSwitchCertType1PROD.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType1PROD) == false;
                toggleSwitchCertType1PROD.ReadOnly = toggleSwitchCertType1PROD.IsOn == false;
            }
            if (certTyp == "2")
            {
                toggleSwitchCertType2TEST.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType2TEST) == false;
                toggleSwitchCertType2TEST.ReadOnly = toggleSwitchCertType2TEST.IsOn == false;
                toggleSwitchCertType2DEMO.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType2DEMO) == false;
                toggleSwitchCertType2DEMO.ReadOnly = toggleSwitchCertType2DEMO.IsOn == false;
                toggleSwitchCertType2PROD.IsOn = string.IsNullOrEmpty(KSeFSettings.CertType2PROD) == false;
                toggleSwitchCertType2PROD.ReadOnly = toggleSwitchCertType2PROD.IsOn == false;
            }
        }

        public void ApplySettings()
        {
            // The cast assumes the check editor holds a bool, which the Load handler sets from
            // WlaczObslugeKSeF.
            KSeFSettings.WlaczObslugeKSeF = (bool)checkEditWlaczObslugeKSeF.EditValue;
            // Null editor values are saved as "", so an unselected environment is stored as an
            // empty code.
            KSeFSettings.AktywneSrodowisko = lookUpEditAktywneSrodowiskoKSeF.EditValue as string ?? "";
            KSeFSettings.FASchema = textEditFASchema.EditValue as string ?? "";
            KSeFSettings.ContextIdentifierType = comboBoxEditContextIdentifierType.EditValue as string ?? "";
            KSeFSettings.ContextIdentifier = textEditContextIdentifier.EditValue as string ?? "";
            KSeFSettings.AuthType = radioGroupAuthType.EditValue as string ?? "";
            KSeFSettings.TokenTEST = textEditTokenTEST.EditValue as string ?? "";
            KSeFSettings.TokenDEMO = textEditTokenDEMO.EditValue as string ?? "";
            KSeFSettings.TokenPROD = textEditTokenPROD.EditValue as string ?? "";
            // Convert.ToInt32 turns the text into the delay. For example, "1500" gives 1500 and a
            // null value gives 0, while non-numeric text throws FormatException before anything is
            // saved.
            KSeFSettings.InvoiceStatusDelay = Convert.ToInt32(textEditInvoiceStatusDelay.EditValue);

            // Certificates are not read from the editors. They were already written into
            // KSeFSettings by SetCertType1/SetCertType2 when loaded or cleared, and are saved here
            // with the rest.
            ConfigurationManager.Instance.SaveSettings(KSeFSettings.SettingsName, KSeFSettings);

            // Po zmianie serwis nie wie o zmianach typu certyfikatów ⇒ trzeba ustawić zależne pola w serwisie
            ConfigurationManager.SetDependentConfigurationSettingsKSeF(KSeFSettings);
        }

        private void lookUpEditAktywneSrodowiskoKSeF_EditValueChanged(object sender, EventArgs e)
        {
            string aktywneSrodowisko = lookUpEditAktywneSrodowiskoKSeF.EditValue as string;

            // An empty selection shows all three groups. A code other than "T", "D" or "P" leaves
            // the visibility as it was.
            if (string.IsNullOrEmpty(aktywneSrodowisko) == true)
            {
                layoutControlGroupENVT.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlGroupENVD.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlGroupENVP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else if (aktywneSrodowisko == "T")
            {
                layoutControlGroupENVT.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlGroupENVD.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupENVP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else if (aktywneSrodowisko == "D")
            {
                layoutControlGroupENVT.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupENVD.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlGroupENVP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else if (aktywneSrodowisko == "P")
            {
                layoutControlGroupENVT.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupENVD.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupENVP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

        }

        private void simpleButtonLoadCertType1_Click(object sender, EventArgs e)
        {
            WczytajCertyfikatTypu("1");
        }

        private void simpleButtonLoadCertType2_Click(object sender, EventArgs e)
        {
            WczytajCertyfikatTypu("2");
        }

        private void WczytajCertyfikatTypu(string certTyp)
        {
            // The certificate is stored under the selected environment code, so nothing is asked
            // until an environment is chosen.
            string aktywneSrodowisko = lookUpEditAktywneSrodowiskoKSeF.EditValue as string ?? "";
            if (string.IsNullOrEmpty(aktywneSrodowisko) == false)
            {
                // A cancelled input box gives null, which becomes "" and leads to the
                // missing-password message. The file dialog is never opened.
                string password = XtraInputBox.Show(this, "Podaj hasło do klucz prywatnego:", dorvaRelUI.MainFormAppName, "") ?? "";
                if (string.IsNullOrEmpty(password) == true)
                {
                    XtraMessageBox.Show(this, "Nie podano hasła do klucza prywatnego (certyfikatu).", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (WskazPlikiCertyfikatuKSeF(certTyp, password) == true)
                {
                    // The message uses the lookup's display text in lower case, not its code.
                    XtraMessageBox.Show(this, "Ceryfikat typu " + certTyp + " i klucz prywatny zostały wczytane na środowisko " + ((lookUpEditAktywneSrodowiskoKSeF.Text ?? "").ToLower()) + ".", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Only the type just loaded is refreshed, so its toggle for the selected
                    // environment turns on.
                    SetCertTypeGUI(certTyp);
                }
            }
            else
            {
                XtraMessageBox.Show(this, "Wybierz środowisko KSeF, dla którego chcesz wczytać certyfikat.", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled. With two files, the one with extension
        /// ".crt" is the certificate and the other the key. If neither is ".crt", both names stay
        /// empty and loading fails. With three or more files, both also stay empty.
        /// </summary>
        private bool WskazPlikiCertyfikatuKSeF(string certTyp, string password)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string certFile = "";
                    string privKeyFile = "";

                    if (ofd.FileNames.Length == 2)
                    {
                        if (Path.GetExtension(ofd.FileNames[0]) == ".crt")
                        {
                            certFile = ofd.FileNames[0];
                            privKeyFile = ofd.FileNames[1];
                        }
                        else if (Path.GetExtension(ofd.FileNames[1]) == ".crt")
                        {
                            certFile = ofd.FileNames[1];
                            privKeyFile = ofd.FileNames[0];
                        }
                    }
                    else if (ofd.FileNames.Length == 1)
                    {
                        // One file means the key is expected beside it under the same base name.
                        // For example, a.crt pairs with a.key in the same folder.
                        certFile = ofd.FileName;
                        privKeyFile = Path.Combine(Path.GetDirectoryName(certFile), Path.GetFileNameWithoutExtension(certFile) + ".key");
                    }

                    return WczytajWybranePlikiCertyfikatuKSeF(certTyp, certFile, privKeyFile, password);
                }
            }
            return false;
        }

        private bool WczytajWybranePlikiCertyfikatuKSeF(string certTyp, string certFile, string privKeyFile, string password)
        {
            // Extension checks are case-sensitive, so "x.CRT" fails here. All failures before the
            // type check return false with no message.
            if (Path.GetExtension(certFile) == ".crt" && Path.GetExtension(privKeyFile) == ".key")
            {
                if (File.Exists(certFile) == true && File.Exists(privKeyFile) == true)
                {
                    if (certTyp == "1")
                    {
                        // When a type-1 request does not match, the message is shown and the
                        // type-2 block is skipped because certTyp differs, so the result is false.
                        if (KSeFService.IsCertType1(certFile))
                        {
                            // Wczytanie pliku certyfikatu z privatnym kluczem do string'a PEM
                            string certificateAndPrivateKeyPEM = KSeFService.LoadCertificateAndPrivateKeyFromFileToPEM(certFile, privKeyFile, password);

                            // The PEM is stored for the environment selected in the lookup, not
                            // for the one whose group was last visible.
                            KSeFSettings.SetCertType1(lookUpEditAktywneSrodowiskoKSeF.EditValue as string ?? "", certificateAndPrivateKeyPEM);

                            return true;
                        }
                        else
                        {
                            XtraMessageBox.Show(this, "Ceryfikat nie jest typu " + certTyp + ".", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    if (certTyp == "2")
                    {
                        if (KSeFService.IsCertType2(certFile))
                        {
                            // Wczytanie pliku certyfikatu z privatnym kluczem do string'a PEM
                            string certificateAndPrivateKeyPEM = KSeFService.LoadCertificateAndPrivateKeyFromFileToPEM(certFile, privKeyFile, password);

                            KSeFSettings.SetCertType2(lookUpEditAktywneSrodowiskoKSeF.EditValue as string ?? "", certificateAndPrivateKeyPEM);

                            return true;
                        }
                        else
                        {
                            XtraMessageBox.Show(this, "Ceryfikat nie jest typu " + certTyp + ".", dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            return false;
        }

        private void toggleSwitchCertType1_Toggled(object sender, EventArgs e)
        {
            // The toggle's Tag holds the environment code ("T", "D" or "P"), set for each switch
            // in InitializeComponent.
            ToggleSwitch toggleSwitch = (ToggleSwitch)sender;

            // Only switching off does anything: it clears that environment's type-1 certificate.
            // Switching on can only come from SetCertTypeGUI after a load.
            if (toggleSwitch.IsOn == false)
            {
                KSeFSettings.SetCertType1(toggleSwitch.Tag as string ?? "", "");
            }

            // The refresh makes the now-off toggle read-only, so it can't be turned back on
            // without loading a file.
            SetCertTypeGUI("1");
        }

        private void toggleSwitchCertType2_Toggled(object sender, EventArgs e)
        {
            ToggleSwitch toggleSwitch = (ToggleSwitch)sender;

            if (toggleSwitch.IsOn == false)
            {
                // Same as for type 1, but clears the type-2 certificate of the environment named
                // in Tag.
                KSeFSettings.SetCertType2(toggleSwitch.Tag as string ?? "", "");
            }

            SetCertTypeGUI("2");
        }
    }
}
