namespace dorvaRel.UI.Ogolne
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraLayout.Utils;

    using dorvaRel.Properties;
    using dorvaRel.SessionManager.Events;
    using System.Text.RegularExpressions;

    public partial class XtraFormAuthCode : MyXtraForm
    {
        private bool _autoCancellationEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraFormAuthCode"/> class.
        /// </summary>
        public XtraFormAuthCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the code no.
        /// </summary>
        /// <value>
        /// The code no.
        /// </value>
        public string CodeNo { get; set; }

        public string CodeNoHint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [account history PSD2].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [account history PSD2]; otherwise, <c>false</c>.
        /// </value>
        public bool AccountHistoryPSD2 { get; set; }

        /// <summary>
        /// Gets or sets the type of the authentication code.
        /// </summary>
        /// <value>
        /// The type of the authentication code.
        /// </value>
        public AuthenticationCodeRequestedEA.AuthCodeTypeEnum AuthCodeType { get; set; }

        public string AuthCodeValidator { get; set; }

        /// <summary>
        /// Gets or sets the information MSG.
        /// </summary>
        /// <value>
        /// The information MSG.
        /// </value>
        public string InfoMsg { get; set; }

        public string OTPExchangeURL { get; set; }


        /// <summary>
        /// Gets or sets the captcha.
        /// </summary>
        /// <value>
        /// The captcha.
        /// </value>
        public byte[] Captcha { get; set; }

        /// <summary>
        /// Gets or sets the auth code.
        /// </summary>
        /// <value>
        /// The auth code.
        /// </value>
        public string AuthCode
        {
            get
            {
                return this.textEditAuthCode.Text;
            }

            set
            {
                this.textEditAuthCode.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="XtraFormAuthCode"/> was cancelled automatically.
        /// </summary>
        /// <value>
        ///   <c>true</c> if cancelled; otherwise, <c>false</c>.
        /// </value>
        public bool AutoCancelled { get; set; }

        /// <summary>
        /// Handles the Load event of the XtraFormAuthCode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void XtraFormAuthCode_Load(object sender, EventArgs e)
        {
            // The flag is set by SetAutoCancellation, which must run before the form loads;
            // calling it afterwards only changes the interval and never starts the timer.
            if (_autoCancellationEnabled) this.timerAutoCancelation.Enabled = true;

            if (!string.IsNullOrEmpty(this.OTPExchangeURL))
            {
                this.timerOTPExchange.Start();
            }

            // Both suffixes are appended to the designer title, so loading the form again would
            // append a second suffix.
            if (this.AccountHistoryPSD2)
                this.Text = this.Text + " - dostęp do historii rachunku PSD2";
            else this.Text = this.Text + " - logowanie do systemu";

            if (this.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.ImageToTextCaptcha)
            {
                this.layoutControlItemAuthCode.Text = "Przepisz kod z obrazka:";

                this.layoutControlItemCaptcha.Visibility = LayoutVisibility.Always;
                this.layoutControlItemGraph.Visibility = LayoutVisibility.Never;
                // Captcha must hold image bytes when AuthCodeType is Captcha; a null array fails
                // here because the stream cannot be built.
                using (var ms = new MemoryStream(this.Captcha))
                {
                    var returnImage = Image.FromStream(ms);
                    this.pictureBoxCaptcha.Image = returnImage;
                }
            }
            else if (this.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS)
            {
                this.layoutControlItemAuthCode.Text = string.Format("Wprowadź kod jednorazowy:");
                this.layoutControlItemCaptcha.Visibility = LayoutVisibility.Never;
                this.pictureEditGryph.Image = Resources.auth_sms;
                this.layoutControlItemGraph.Visibility = LayoutVisibility.Always;
            }
            else if (this.AuthCodeType == AuthenticationCodeRequestedEA.AuthCodeTypeEnum.Token)
            {
                this.layoutControlItemAuthCode.Text = string.Format("Wprowadź kod z tokena:");
                // Reassigning the field with its own current text keeps any code preset through
                // AuthCode before the form loads.
                this.textEditAuthCode.EditValue = AuthCode;

                this.layoutControlItemCaptcha.Visibility = LayoutVisibility.Never;
                this.pictureEditGryph.Image = Resources.auth_token;
                this.layoutControlItemGraph.Visibility = LayoutVisibility.Always;
            }


            // With no hint, the hint row is hidden entirely rather than shown blank.
            if (!string.IsNullOrEmpty(this.CodeNoHint))
            {
                this.labelControlCodeNoHint.Text = this.CodeNoHint ?? "";
                this.layoutControlItemCodeNoHint.Visibility = LayoutVisibility.Always;
            }
            else
            {
                this.layoutControlItemCodeNoHint.Visibility = LayoutVisibility.Never;
            }


            this.labelControlMsgInfo.Text = this.InfoMsg ?? "";

        }

        /// <summary>
        /// The default is five minutes, the same 300000 ms set in the designer. The value becomes
        /// the timer interval, so it must be positive.
        /// </summary>
        public void SetAutoCancellation(int milisec = 5 * 60 * 1000)
        {
            _autoCancellationEnabled = true;
            timerAutoCancelation.Interval = milisec;
        }

        /// <summary>
        /// AutoCancelled lets the caller tell a timeout apart from a cancellation by the user,
        /// since both end with DialogResult.Cancel.
        /// </summary>
        private void AutoCancellation()
        {
            AutoCancelled = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Invalid input keeps the form open and shows the error icon next to the field instead
            // of closing it.
            if (this.ValidateData())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the textEditAuthCode Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void textEditAuthCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter submits through the same validation as the OK button.
            if (e.KeyChar == (char)13)
            {
                this.simpleButtonOK_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Validating event of the XtraFormAuthCode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void XtraFormAuthCode_Validating(object sender, CancelEventArgs e)
        {
            // The result is ignored and e.Cancel is never set, so this only refreshes the error
            // mark and never blocks focus changes.
            this.ValidateData();
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if correct; otherwise, <c>false</c>.
        /// </returns>
        private bool ValidateData()
        {
            // The pattern is anchored at both ends, so the whole text must match, not a substring.
            // A null or empty AuthCodeValidator leaves only "^$", which accepts nothing but an
            // empty field.
            var isValid = Regex.Match(textEditAuthCode.Text, "^" + this.AuthCodeValidator + "$", RegexOptions.Singleline).Success;

            if (isValid)
            {
                this.errorProvider1.SetError(this.textEditAuthCode, "");
                return isValid;
            }

            this.errorProvider1.SetError(this.textEditAuthCode, "Wprowadzono błędne dane.");
            return isValid;
        }

        private void timerAutoCancelation_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before closing so the tick cannot fire a second time while the
            // form is shutting down.
            this.timerAutoCancelation.Enabled = false;
            this.AutoCancellation();
        }

        private async void timerOTPExchange_Tick(object sender, EventArgs e)
        {
            var seconds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

            using (var wc = new WebClient())
            {
                try
                {
                    // The timestamp is appended with "&t=", so OTPExchangeURL must already carry a
                    // query string; the millisecond value makes each request URL distinct. A
                    // WebException leaves the field unchanged and the next tick tries again.
                    var otp = (await wc.DownloadStringTaskAsync(this.OTPExchangeURL.Trim() + $"&t={seconds}") ?? "").Trim('"');

                    if (!string.IsNullOrEmpty(otp))
                    {
                        this.textEditAuthCode.EditValue = otp;
                        // The fetched code stays visible for three seconds before submission. The
                        // timer keeps running meanwhile, so later ticks can overwrite the field or
                        // submit again until the form closes.
                        await Task.Delay(3000);
                        this.simpleButtonOK_Click(sender, EventArgs.Empty);
                    }
                }
                catch (WebException)
                {
                }
            }
        }

        /// <summary>
        /// Both timers are stopped so no tick runs against the closed form.
        /// </summary>
        private void XtraFormAuthCode_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (timerAutoCancelation.Enabled)
            {
                timerAutoCancelation.Stop();
            }

            if (this.timerOTPExchange.Enabled)
            {
                this.timerOTPExchange.Stop();
            }
        }
    }
}
