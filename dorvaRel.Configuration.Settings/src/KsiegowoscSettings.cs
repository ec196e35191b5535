/*
 * Holds three independent boolean switches, all false after construction, and is looked up through
 * its fixed GUID key; it carries no behavior of its own.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class KsiegowoscSettings : SettingsBase
    {
        public KsiegowoscSettings() 
            : base()
        {

        }
        
        public Boolean PodpowiadajRodzajOperacjiGospodarczej { get; set; }
        public Boolean PodpowiadajKsiegujNaPozycji { get; set; }
        public Boolean PodpowiadajOpisKsiegowy { get; set; }

        public static readonly Guid SettingsId = new Guid("{5AD8984A-6BB0-4754-99B4-37A1975A2F2D}");

    }
}
