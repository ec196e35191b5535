/*
 * Holds an interval, a daytime window with start and stop hours, and three schedule strings, keyed
 * by a fixed name string; the constants give the default interval of 60, a lower value of 5, and
 * the time format.
 */
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class MonitorSettings : SettingsBase
    {
        public static readonly string SettingsName = "MonitorSettings";

        public const int MONITOR_DEFAULT_INTERVAL_IN_MIN = 60;
        /// <summary>
        /// Not enforced here; MonitorInterval accepts any int, values below 5 included.
        /// </summary>
        public const int MONITOR_MIN_INTERVAL_IN_MIN = 5;
        /// <summary>
        /// A .NET custom format of two-digit 24-hour hours and minutes, such as "07:30".
        /// </summary>
        public const string MONITOR_SCHEDULE_FORMAT = "HH:mm";
        public MonitorSettings() 
            : base()
        {

        }

        public bool MonitorBasedOnSchedule { get; set; }

        public int MonitorInterval { get; set; } = MONITOR_DEFAULT_INTERVAL_IN_MIN;

        public bool MonitorDuringDaytimeOnly { get; set; } = true;

        public int MonitorDuringDaytimeOnlyHourStart { get; set; } = 6;

        public int MonitorDuringDaytimeOnlyHourStop { get; set; } = 22;

        /// <summary>
        /// All three schedule strings start empty, and nothing here parses them against the format
        /// constant.
        /// </summary>
        public string MonitorScheduleWeekdays { get; set; } = "";

        public string MonitorScheduleSaturday { get; set; } = "";

        public string MonitorScheduleSunday { get; set; } = "";
        
        public int GetLatestTransactionsAdditionalDays { get; set; }

        public bool SessionManagerPoolingEnabled { get; set; } = true;

        public bool SessionManagerContextSwitchingEnabled { get; set; } = true;

    }
}
