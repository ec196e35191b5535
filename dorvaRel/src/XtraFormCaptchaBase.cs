using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using dorvaRel.SessionManager.Events;
using dorvaRel.UI;
using dorvaRel.UI.Classes.WebBrowser;

namespace dorvaRel
{
    /// <summary>
    /// Wspólna część okien, w których użytkownik rozwiązuje w przeglądarce wbudowanej zabezpieczenie
    /// serwisu (captcha, antybot, ręczne logowanie); wynik trafia do AuthCode żądania.
    /// </summary>
    public class XtraFormCaptchaBase : MyXtraForm
    {
        private AuthenticationCodeRequestedEA _ea;
        private IWebBrowserConsumer _consumer;

        public XtraFormCaptchaBase()
        {
            InitializeComponent();
        }

        public string InfoMsg { get; set; }

        public void SetAutoCancellation(int milisec = 5 * 60 * 1000)
        {
            timerAutoCancelation.Interval = milisec;
            timerAutoCancelation.Enabled = true;
        }

        /// <summary>
        /// Wstawia przeglądarkę do okna; wywoływane przez okno konkretnej przeglądarki.
        /// </summary>
        protected void HostBrowser(Control browser, IWebBrowserConsumer consumer)
        {
            browser.Dock = DockStyle.Fill;
            panelBrowser.Controls.Add(browser);
            _consumer = consumer;
        }

        protected virtual void NavigateTo(string url)
        {
        }

        /// <summary>
        /// Otwiera stronę zabezpieczenia z żądania. Ciasteczko pasujące do AntiBotSuccessValueRegEx
        /// kończy okno z OK.
        /// </summary>
        public void InitAndLaunch(AuthenticationCodeRequestedEA e)
        {
            _ea = e;
            labelControlInfo.Text = InfoMsg ?? "";
            _consumer.CookieTracking = true;
            _consumer.SetCookieEvent += consumer_SetCookieEvent;
            NavigateTo(!string.IsNullOrEmpty(e.CaptchaURL) ? e.CaptchaURL : e.AntiBotURL);
        }

        private void consumer_SetCookieEvent(object sender, WebBrowserConsumerBase.SetCookieEA e)
        {
            if (!string.IsNullOrEmpty(_ea.AntiBotSuccessValueRegEx) && Regex.IsMatch(e.Name + "=" + e.Value, _ea.AntiBotSuccessValueRegEx))
            {
                _ea.AuthCode = e.Value;
                BeginInvoke(new MethodInvoker(() => { DialogResult = DialogResult.OK; Close(); }));
            }
        }

        /// <summary>
        /// Po rozwiązaniu captchy jej odpowiedź jest odczytywana ze strony.
        /// </summary>
        private async void simpleButtonOK_Click(object sender, EventArgs e)
        {
            if (_ea != null && _ea.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.GoogleReCaptchaV2)
            {
                _ea.AuthCode = (await _consumer.ExecuteScript("document.getElementById('g-recaptcha-response').value") ?? "").Trim('"');
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void timerAutoCancelation_Tick(object sender, EventArgs e)
        {
            timerAutoCancelation.Enabled = false;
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
            components = new Container();
            labelControlInfo = new LabelControl();
            panelBrowser = new Panel();
            panelButtons = new Panel();
            simpleButtonOK = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            timerAutoCancelation = new Timer(components);
            SuspendLayout();
            // 
            // labelControlInfo
            // 
            labelControlInfo.Dock = DockStyle.Top;
            labelControlInfo.Name = "labelControlInfo";
            // 
            // panelBrowser
            // 
            panelBrowser.Dock = DockStyle.Fill;
            panelBrowser.Name = "panelBrowser";
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(simpleButtonCancel);
            panelButtons.Controls.Add(simpleButtonOK);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Name = "panelButtons";
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Dock = DockStyle.Right;
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.Text = "Gotowe";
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
            // timerAutoCancelation
            // 
            timerAutoCancelation.Interval = 300000;
            timerAutoCancelation.Tick += new EventHandler(timerAutoCancelation_Tick);
            // 
            // XtraFormCaptchaBase
            // 
            ClientSize = new System.Drawing.Size(900, 700);
            Controls.Add(panelBrowser);
            Controls.Add(panelButtons);
            Controls.Add(labelControlInfo);
            Name = "XtraFormCaptchaBase";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Weryfikacja w serwisie internetowym";
            ResumeLayout(false);
        }

        private IContainer components = null;
        private LabelControl labelControlInfo;
        private Panel panelBrowser;
        private Panel panelButtons;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private Timer timerAutoCancelation;

        #endregion
    }
}
