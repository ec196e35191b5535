using System;
using System.ComponentModel;
using System.Diagnostics;

namespace dorvaRel.Base.Classes
{
    /// <summary>
    /// Application-wide helpers shared by the program's parts.
    /// </summary>
    public static class App
    {
        #region Properties

        /// <summary>
        /// True while a control is hosted by a forms designer instead of the running program.
        /// </summary>
        public static bool IsDesignMode
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime
                    || string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens a file with the program the system associates with it.
        /// </summary>
        public static void OpenWithDefaultProgram(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens the user's e-mail program with a new message to the given address.
        /// </summary>
        public static void SendEmail(string to, string subject, string body)
        {
            string mailto = string.Format("mailto:{0}?subject={1}&body={2}", to ?? string.Empty,
                Uri.EscapeDataString(subject ?? string.Empty), Uri.EscapeDataString(body ?? string.Empty));
            Process.Start(new ProcessStartInfo(mailto) { UseShellExecute = true });
        }

        #endregion
    }
}
