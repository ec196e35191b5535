/*
 * Binds one MonitorSettings instance to the editors built in the designer part. On Load it fills
 * the three schedule pickers with time slots and copies each setting into its editor.
 * ApplySettings copies the editor values back onto the same instance, which the caller also holds,
 * and saves it through ConfigurationManager.
 */
using System;
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.UI.Settings;

namespace dorvaRel.Settings.UI
{
    public partial class XtraUserControlMonitorSettings : XtraUserControl, ISettingsApplyer
    {
        public XtraUserControlMonitorSettings(MonitorSettings monitorSettings)
        {
            InitializeComponent();
            MonitorSettings = monitorSettings;
        }

        public MonitorSettings MonitorSettings { get; private set; }

        /// <summary>
        /// The schedule items are created before the schedule EditValues are set, so the time slots
        /// exist when the stored values are assigned.
        /// </summary>
        private void XtraUserControlMonitorSettings_Load(object sender, EventArgs e)
        {
            CreateSchedule();

            checkEditMonitorDuringDaytimeOnly.Checked = MonitorSettings.MonitorDuringDaytimeOnly;
            spinEditMonitorHourStart.EditValue = MonitorSettings.MonitorDuringDaytimeOnlyHourStart;
            spinEditMonitorHourStop.EditValue = MonitorSettings.MonitorDuringDaytimeOnlyHourStop;
            checkEditMonitorBasedOnSchedule.Checked = MonitorSettings.MonitorBasedOnSchedule;
            checkedComboBoxEditScheduleWeekdays.EditValue = MonitorSettings.MonitorScheduleWeekdays;
            checkedComboBoxEditScheduleSaturday.EditValue = MonitorSettings.MonitorScheduleSaturday;
            checkedComboBoxEditScheduleSunday.EditValue = MonitorSettings.MonitorScheduleSunday;
            checkEditSessionManagerPoolingEnabled.Checked = MonitorSettings.SessionManagerPoolingEnabled;
            checkEditSessionManagerContextSwitchingEnabled.Checked = MonitorSettings.SessionManagerContextSwitchingEnabled;
            comboBoxEditGetLatestTransactionsAdditionalDays.EditValue = MonitorSettings.GetLatestTransactionsAdditionalDays;
        }

        /// <summary>
        /// Starts at midnight and steps 15 minutes until the date rolls over: 00:00, 00:15 … 23:45,
        /// so each picker gets 96 "HH:mm" entries. Items are appended without clearing.
        /// </summary>
        private void CreateSchedule()
        {
            for (DateTime time = DateTime.Today.Date; time.Date == DateTime.Today.Date; time = time.AddMinutes(15))
            {
                checkedComboBoxEditScheduleWeekdays.Properties.Items.Add(time.ToString("HH:mm"));
                checkedComboBoxEditScheduleSaturday.Properties.Items.Add(time.ToString("HH:mm"));
                checkedComboBoxEditScheduleSunday.Properties.Items.Add(time.ToString("HH:mm"));
            }
        }

        public void ApplySettings()
        {
            MonitorSettings.MonitorDuringDaytimeOnly = checkEditMonitorDuringDaytimeOnly.Checked;
            // Spin editors hold decimal values and whole numbers only (IsFloatValue is false).
            // Convert.ToInt32 turns an EditValue of 9m into 9, and a null EditValue into 0.
            MonitorSettings.MonitorDuringDaytimeOnlyHourStart = Convert.ToInt32(spinEditMonitorHourStart.EditValue);
            MonitorSettings.MonitorDuringDaytimeOnlyHourStop = Convert.ToInt32(spinEditMonitorHourStop.EditValue);
            MonitorSettings.MonitorBasedOnSchedule = checkEditMonitorBasedOnSchedule.Checked;
            // "as string" gives null when the picker's EditValue is not a string, for example when
            // nothing was ever assigned.
            MonitorSettings.MonitorScheduleWeekdays = checkedComboBoxEditScheduleWeekdays.EditValue as string;
            MonitorSettings.MonitorScheduleSaturday = checkedComboBoxEditScheduleSaturday.EditValue as string;
            MonitorSettings.MonitorScheduleSunday = checkedComboBoxEditScheduleSunday.EditValue as string;
            MonitorSettings.SessionManagerPoolingEnabled = checkEditSessionManagerPoolingEnabled.Checked;
            MonitorSettings.SessionManagerContextSwitchingEnabled = checkEditSessionManagerContextSwitchingEnabled.Checked;
            // Accepts either a string item such as "3" or a numeric value set on Load; both
            // convert to 3.
            MonitorSettings.GetLatestTransactionsAdditionalDays = Convert.ToInt32(comboBoxEditGetLatestTransactionsAdditionalDays.EditValue);

            // Runs only after every field is copied, so the saved settings are complete.
            ConfigurationManager.Instance.SaveSettings(MonitorSettings.SettingsName, MonitorSettings);
        }
    }
}
