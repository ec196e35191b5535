/*
 * Stores two independent boolean switches, both false after construction, and is looked up through
 * its fixed GUID key; it has no behavior.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DokumentyHandloweWalidacjaSettings : SettingsBase
    {
        public DokumentyHandloweWalidacjaSettings() : base()
        {
        }

        public Boolean WymuszajWyborMagazynu { get; set; }
        public Boolean ZezwalajNaUjemneStanyMagazynowe { get; set; }

        public static readonly Guid SettingsId = new Guid("{37935A1D-A052-4C28-AEA4-082A30DC9BC6}");
    }
}
