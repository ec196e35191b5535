using System.Windows.Forms;

namespace dorvaRel.UI
{
    /// <summary>
    /// State of the running program that the screens share: the main window, the application's
    /// name and version and the look settings read at start.
    /// </summary>
    public static class dorvaRelUI
    {
        #region Properties

        /// <summary>
        /// Caption of the program's message boxes.
        /// </summary>
        public static string MainFormAppName { get; set; } = "dorvaRel";

        public static string AppVersion { get; set; }

        /// <summary>
        /// The main window; messages from other threads are posted to it.
        /// </summary>
        public static Form MainForm { get; set; }

        public static FormCollection ApplicationOpenForms { get; set; }

        /// <summary>
        /// True while the controls are hosted by a forms designer instead of the running program.
        /// </summary>
        public static bool IsDesignMode
        {
            get { return dorvaRel.Base.Classes.App.IsDesignMode; }
        }

        /// <summary>
        /// Whether the users' changes to layouts and grids are stored when a screen closes.
        /// </summary>
        public static bool KeepLookChanges { get; set; } = true;

        /// <summary>
        /// Set once the designed look has been restored for all screens; then stored layouts are
        /// neither applied nor saved.
        /// </summary>
        public static bool LookRestoreApplied { get; set; }

        /// <summary>
        /// Whether the optional pop-up alerts are shown.
        /// </summary>
        public static bool ShowAlerts { get; set; } = true;

        #endregion
    }
}
