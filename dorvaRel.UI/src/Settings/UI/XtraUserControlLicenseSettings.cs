using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.UI.Settings;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlLicenseSettings : DevExpress.XtraEditors.XtraUserControl, ISettingsApplyer
    {
        private bool licenseChanged = false;
        private bool powerUserMode = false;
        private bool licenseRemoved = false;

        public XtraUserControlLicenseSettings(LicenseSettings licenseSettings)
        {
            InitializeComponent();
            this.LicenseSettings = licenseSettings;
        }

        public LicenseSettings LicenseSettings { get; private set; }

        private void XtraUserControlLicenseSettings_Load(object sender, EventArgs e)
        {
            textEditLicenseID.EditValue = LicenseSettings.LicenseID;
            textEditLicenseKey.EditValue = LicenseSettings.LicenseKey;

            if (ORM.dorvaRelRepository.Instance.CurrentLoggedSecurityUserId != ORM.dorvaRelRepository.Instance.DefaultSzefId)
            {
                layoutControlItemRemoveLicense.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                simpleButtonRemoveLicense.Visible = true;
            }
            else
            {
                layoutControlItemRemoveLicense.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                simpleButtonRemoveLicense.Visible = false;
            }
        }

        private void buttonBuyNow_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://shop.example/index.php?zobacz=cennik");
        }

        #region ISettingsApplyer interface implementation

        public void ApplySettings()
        {
            if (!licenseRemoved)
            {
                LicenseSettings.LicenseID = textEditLicenseID.Text.Trim();
                LicenseSettings.LicenseKey = textEditLicenseKey.Text.Trim();
                
                if (dorvaRelRepository.Instance.CurrentLoggedSecurityUserId != dorvaRelRepository.Instance.DefaultSzefId)
                {
                    ConfigurationManager.Instance.SaveSettings(LicenseSettings.SettingsName, LicenseSettings);
                }
                else
                {
                    ConfigurationManager.Instance.SaveSettings(LicenseSettings.SettingsId, LicenseSettings);
                }
            }

            if ( licenseChanged )
            {
                ErrorSink.Instance.ShowInformation("Teraz nastąpi restart aplikacji.");
                System.Windows.Forms.Application.Restart();
            }
        }

        #endregion

        private void simpleButtonRemoveLicense_Click(object sender, EventArgs e)
        {
            if (dorvaRelRepository.Instance.CurrentLoggedSecurityUserId != dorvaRelRepository.Instance.DefaultSzefId)
            {
                ORM.dorvaRelRepository.Instance.SystemRep.DeleteSystemSettings(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, LicenseSettings.SettingsName);

                textEditLicenseID.EditValue = "";
                textEditLicenseKey.EditValue = "";

                ErrorSink.Instance.ShowInformation("Licencja użytkownika została usunięta.");
            
                licenseRemoved = true;
                licenseChanged = true;
            }
        }

        private void buttonLicenseKeyMail_Click(object sender, EventArgs e)
        {
            var lStr = textEditLicenseID.Text.Split(new string[] { " " }, StringSplitOptions.None);

            Process.Start("mailto:" + lStr[lStr.Length - 2] + "?" + "subject=" + "emSzmal 3 Licencja" + "&" + "body=" 
                + "Id licencji:"
                + HttpUtility.UrlEncode("\r\n") + textEditLicenseID.Text
                + HttpUtility.UrlEncode("\r\n") 
                + "Klucz licencji:"
                + HttpUtility.UrlEncode("\r\n") + textEditLicenseKey.Text
                + HttpUtility.UrlEncode("\r\n")
                + HttpUtility.UrlEncode("\r\n")
                + "Uwaga: w przypadku aktualizacji licencji zmienia się zarówno id, jak i klucz licencji."
                + HttpUtility.UrlEncode("\r\n")
                + HttpUtility.UrlEncode("\r\n")
                + "Wprowadź dane licencji do programu zgodnie z dokumentacją - sekcja %22Pytania i odpowiedzi%22."
                + HttpUtility.UrlEncode("\r\n")
                + HttpUtility.UrlEncode("\r\n")  
                + "=> W załączniku do tego maila znajdziesz wizualizację e-faktury za złożone zamówienie. <="
                );
        }

        private void textEditLicenseID_KeyPress(object sender, KeyPressEventArgs e)
        {
            licenseChanged = true;

            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                if (powerUserMode)
                {
                    string data = textEditLicenseID.Text.Trim();
                    if (LicenseKeyHelper.IsLicenseIDFormatFine(data))
                    {
                        textEditLicenseKey.EditValue = LicenseKeyHelper.GetKeyForLicenseID2(data);
                    }
                    else
                    {
                        textEditLicenseKey.EditValue = "License invalid!";
                    }
                }
                else
                {
                    if ( textEditLicenseID.Text == new string(LicenseKeyHelper.INIT_DATA_2))
                    {
                        textEditLicenseID.Text = "emSzmal 3 PRO + eCommerce + Biznes" + " " + "support@vendor.example" + " " + DateTime.Today.ToString("dd.MM.yyyy");
                        powerUserMode = true;
                        textEditLicenseKey.Properties.PasswordChar = '\0';
                        layoutControlItemGenerateLicenseKeyMail.ContentVisible = true;
                    }
                }
            }
        }

        private void textEditLicenseKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            licenseChanged = true;
        }

        private void textEditLicenseID_Leave(object sender, EventArgs e)
        {
            if ( Regex.Match(textEditLicenseID.Text, @"^emSzmal 3 PRO .*@.* \d{2}\.\d{2}\.\d{4}$").Success )
            {
                errorProvider1.SetError(textEditLicenseID, "");
            }
            else
            {
                errorProvider1.SetError(textEditLicenseID, "Wprowadzono niepoprawny identyfikator licencji (poprawny format: emSzmal 3 PRO...xxx@xxx.pl dd.mm.rrrr).");
            }
        }

        private void textEditLicenseKey_Leave(object sender, EventArgs e)
        {
            if (Regex.Match(textEditLicenseKey.Text, @"^[0-9A-Z]{32}$").Success)
            {
                errorProvider1.SetError(textEditLicenseKey, "");

                this.licenseChanged = true;
            }
            else
            {
                errorProvider1.SetError(textEditLicenseKey, "Wprowadzono niepoprawny klucz licencji (poprawny format: 32 znaki alfanumeryczne).");
            }
        }

        private void buttonLicenseClipboard_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                string clipboard = Clipboard.GetText();

                if (clipboard.Contains("Id licencji:") && clipboard.Contains("Klucz licencji:"))
                {
                    clipboard = Regex.Replace(clipboard, @"Id licencji:\s*", "");
                    clipboard = Regex.Replace(clipboard, @"Klucz licencji:\s*", "");
                    clipboard = clipboard.Replace("\r\n", "|");
                    clipboard = clipboard.Replace("\r", "|");
                    clipboard = clipboard.Replace("\n", "|");
                    clipboard = Regex.Replace(clipboard, @"\|{1,}", "|");
                    clipboard = clipboard.Trim().Trim(new char[] { '|' });
                    
                    var arr = clipboard.Split(new char[] { '|' });

                    if ( arr.Length != 2 )
                    {
                        ErrorSink.Instance.ShowInformation("Format licencji jest niepoprawny.");
                        return;
                    }
                    
                    textEditLicenseID.Text = arr[0].Trim();
                    textEditLicenseKey.Text = arr[1].Trim();
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("W schowku brak jest informacji o id lub kluczu licencji.");
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Skopiuj do schowka otrzymane dane licencji.");
            }
        }
    }
}
