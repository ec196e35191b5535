/*
 * Declares a settings type with no properties of its own, found only through its fixed GUID key.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DaneFirmySettings : SettingsBase
    {
        public DaneFirmySettings()
            : base()
        {

        }

        public static readonly Guid SettingsId = new Guid("{D7D5C089-514D-4631-AA30-CE845B71696C}");
    }
}
