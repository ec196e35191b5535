/*
 * Holds display switches plus a group of members that repeat those in MonitorSettings with the
 * same defaults; the class is keyed by a fixed name string.
 */
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class GeneralSettings: SettingsBase
    {
        public static readonly string SettingsName = "GeneralSettings";

        /// <summary>
        /// Because bool already defaults to false, ShowAlerts is the only flag here that ends up
        /// different from its unset value.
        /// </summary>
        public GeneralSettings() 
            : base()
        {
            this.ShowAlerts = true;
            this.ShowErrors = false;
            this.ReportErrorsByEmail = false;
        }
        public int GetLatestTransactionsAdditionalDays { get; set; }
        public bool ShowAlerts { get; set; }
        public bool ShowErrors { get; set; }
        public bool ReportErrorsByEmail { get; set; }
        /// <summary>
        /// A public field, not a property like its neighbours; it starts false.
        /// </summary>
        public bool ReNotifyReverseOrder;
        public int MonitorInterval { get; set; } = 60;
        public bool MonitorDuringDaytimeOnly { get; set; } = true;
        /// <summary>
        /// Nothing here checks that the start hour lies below the stop hour or that either lies
        /// within 0 to 23.
        /// </summary>
        public int MonitorDuringDaytimeOnlyHourStart { get; set; } = 6;
        public int MonitorDuringDaytimeOnlyHourStop { get; set; } = 22;
        public bool SessionManagerPoolingEnabled { get; set; } = true;
        public bool CheckForUpdates { get; set; } = true;
    }
}
