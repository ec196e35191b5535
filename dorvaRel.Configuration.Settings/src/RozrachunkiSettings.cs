/*
 * A flag that starts false and a code string that defaults to "PRZELEW", stored under a fixed GUID
 * key; it has no logic.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class RozrachunkiSettings : SettingsBase
    {
        public RozrachunkiSettings() : base()
        {
        }

        public Boolean TworzRozrachunkiDlaDokumentowHandlowych { get; set; }

        public string TworzRozrachunkiDlaDokumentowHandlowychFormaPlatnosciKod { get; set; } = "PRZELEW";

        public static readonly Guid SettingsId = new Guid("{7072D9E7-B70F-4B3F-BCC8-FB4B9D4DA531}");

    }
}
