using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Where the program's errors and messages go: message boxes, alerts of the main window, and
    /// the list of errors caught since the last look at it.
    /// </summary>
    public class ErrorSink
    {
        #region Fields

        private static ErrorSink _instance;
        private readonly List<string> _errors = new List<string>();
        private int _errorsCount;
        private int _successCount;

        #endregion

        #region Properties

        public static ErrorSink Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ErrorSink();
                return _instance;
            }
        }

        /// <summary>
        /// In silent mode errors are only recorded and announced by an alert, without a message box.
        /// </summary>
        public bool IsSilentMode { get; set; }

        public bool ReportErrorsByEmail { get; set; }

        /// <summary>
        /// The main window's alert control; without it alerts are not shown.
        /// </summary>
        public AlertControl AlertControl { get; set; }

        /// <summary>
        /// The open error list window, if any.
        /// </summary>
        public Form XtraFormErrorView { get; set; }

        #endregion

        #region Events

        public event EventHandler ExceptionRaised;

        public event EventHandler ErrorViewerShown;

        #endregion

        #region Errors

        /// <summary>
        /// Records the error without showing it.
        /// </summary>
        public void CatchError(Exception ex, string description)
        {
            if (ex == null)
                return;

            var sb = new StringBuilder();
            sb.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!string.IsNullOrEmpty(description))
                sb.AppendLine(description);
            sb.AppendLine(ex.Message);
            if (ex.InnerException != null)
                sb.AppendLine(ex.InnerException.Message);
            sb.AppendLine(ex.StackTrace);

            lock (_errors)
            {
                _errors.Add(sb.ToString());
                _errorsCount++;
            }

            ExceptionRaised?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Records the error and shows it: in a message box (with the source when showDetails),
        /// or in silent mode as an alert that opens the error list.
        /// </summary>
        public void CatchAndDisplayError(Exception ex, string description = "", bool showDetails = true)
        {
            if (ex == null)
                return;

            CatchError(ex, description);

            string text = (string.IsNullOrEmpty(description) ? "" : description + Environment.NewLine) + ex.Message;
            if (showDetails)
                text += Environment.NewLine + Environment.NewLine + "Źródło błędu:" + Environment.NewLine + ex.StackTrace;

            if (IsSilentMode)
                ShowAlertInfo(new AlertInfoEx("Błąd", ex.Message) { Action = "ShowErrors" });
            else
                ShowError(text);
        }

        /// <summary>
        /// Returns the caption of the error list button and the counts behind it.
        /// </summary>
        public string GetErrorStats(ref int errorsCount, ref int successCount)
        {
            lock (_errors)
            {
                errorsCount = _errorsCount;
                successCount = _successCount;
            }
            return errorsCount > 0 ? string.Format("Błędy ({0})", errorsCount) : "Błędy";
        }

        public void ResetStats()
        {
            lock (_errors)
            {
                _errorsCount = 0;
                _successCount = 0;
            }
        }

        /// <summary>
        /// Opens the list of recorded errors.
        /// </summary>
        public void ShowErrors()
        {
            if (XtraFormErrorView == null || XtraFormErrorView.IsDisposed)
            {
                var memo = new MemoEdit { Dock = DockStyle.Fill };
                memo.Properties.ReadOnly = true;
                var form = new XtraForm { Text = "Lista błędów", Size = new Size(700, 450), StartPosition = FormStartPosition.CenterScreen };
                // Like the program's other windows it closes by its own button (or Esc).
                var close = new SimpleButton { Text = "Zamknij", Dock = DockStyle.Bottom, Height = 26 };
                close.Click += (s, e) => form.Close();
                form.CancelButton = close;
                form.Controls.Add(memo);
                form.Controls.Add(close);
                form.FormClosed += (s, e) => XtraFormErrorView = null;
                XtraFormErrorView = form;
            }

            lock (_errors)
                XtraFormErrorView.Controls.OfType<MemoEdit>().First().Text = string.Join(Environment.NewLine, _errors);

            XtraFormErrorView.Show();
            XtraFormErrorView.BringToFront();
            ErrorViewerShown?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Messages

        public void ShowError(string text)
        {
            ShowMessage(text, MessageBoxIcon.Error);
        }

        public void ShowWarning(string text)
        {
            ShowMessage(text, MessageBoxIcon.Warning);
        }

        public void ShowInformation(string text)
        {
            ShowMessage(text, MessageBoxIcon.Information);
        }

        public void ShowOnlyForRegistredUsers()
        {
            ShowInformation("Ta funkcja jest dostępna tylko w zarejestrowanej wersji programu.");
        }

        /// <summary>
        /// Shows an alert of the main window. An important alert stays pinned; a link opens when it
        /// is clicked. Alerts with ssStartOption are optional and follow the ShowAlerts setting.
        /// </summary>
        public void ShowAlert(string text, string caption = "", bool important = false, string url = null, Image image = null, bool ssStartOption = false)
        {
            if (ssStartOption && !dorvaRelUI.ShowAlerts)
                return;

            lock (_errors)
                _successCount++;

            ShowAlertInfo(new AlertInfoEx(string.IsNullOrEmpty(caption) ? dorvaRelUI.MainFormAppName : caption, text) { Image = image, Pinned = important, Hyperlink = url });
        }

        private void ShowAlertInfo(AlertInfoEx info)
        {
            Form owner = dorvaRelUI.MainForm;
            if (AlertControl == null || owner == null || owner.IsDisposed)
                return;

            if (owner.InvokeRequired)
                owner.BeginInvoke(new Action(() => AlertControl.Show(owner, info)));
            else
                AlertControl.Show(owner, info);
        }

        private void ShowMessage(string text, MessageBoxIcon icon)
        {
            Form owner = dorvaRelUI.MainForm;
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
                owner.Invoke(new Action(() => XtraMessageBox.Show(owner, text, dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, icon)));
            else
                XtraMessageBox.Show(text, dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, icon);
        }

        #endregion
    }
}
