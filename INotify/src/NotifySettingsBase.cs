namespace INotify
{
    // Contains a set of settings arguments
    public class NotifySettingsBase : BookingRulesBase
    {
        public NotifySettingsBase() : base()
        {
            // Repeat accounting/processing
            RepeatAccountingProcess = false;
        }

        // Repeat accounting/processing
        public bool LogDebug { get; set; }
        public bool RepeatAccountingProcess { get; set; }
    }
}
