/*
 * Holds three independent boolean switches, all false after construction, under a fixed GUID key;
 * it has no behavior.
 */
using System;

namespace dorvaRel.Configuration.Settings
{
    public class GlobalSettings : SettingsBase
    {
        public GlobalSettings() : base()
        {

        }
        
        public Boolean DisableSecurityAndLogins { get; set; }
        public Boolean DisableAuditLogs { get; set; }        
        public Boolean EnableIndividualAccountsSettings { get; set; }
        
        public static readonly Guid SettingsId = new Guid("{8C58686C-B99D-4082-9D8A-E8C64202DF7C}");

    }
}
