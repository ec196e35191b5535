namespace dorvaRel.ORM.Models.MojeRachunki
{
    /// <summary>
    /// Connection and monitoring options for one account; text fields start empty rather than null.
    /// </summary>
    public class AccountSettings
    {
        public AccountSettings()
        {
            this.AccountSettingsLogin = string.Empty;
            this.AccountSettingsPassword = string.Empty;
            this.AccountSettingsToken = string.Empty;
            this.AccountSettingsUserContext = string.Empty;
            this.AccountSettingsCustom = string.Empty;
        }

        public int AccountSettingsId { get; set; }
        public bool AccountSettingsMonitored { get; set; }
        /// <summary>
        /// Interval for checking a monitored account; the unit is not fixed here.
        /// </summary>
        public int AccountSettingsMonitoredInterval { get; set; }
        public bool AccountSettingsAutoDownloadTransactions { get; set; }
        public string AccountSettingsLogin { get; set; }
        public string AccountSettingsPassword { get; set; }
        public string AccountSettingsToken { get; set; }
        /// <summary>
        /// Nullable so an unset choice differs from an explicit false.
        /// </summary>
        public bool? AccountSettingsNoToken { get; set; }
        public string AccountSettingsUserContext { get; set; }
        public bool AccountSettingsNotChecked { get; set; }
        public int AccountId { get; set; }
        public int? SecurityUserId { get; set; }
        public string AccountSettingsCustom { get; set; }

    }

}
