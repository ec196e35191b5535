/*
 * Holds a flag that starts false and two code strings, one defaulting to "GOTOWKA" and one
 * starting empty, under a fixed GUID key.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class OperacjeKasoweSettings : SettingsBase
    {
        public OperacjeKasoweSettings() : base()
        {
        }

        public Boolean TworzOperacjeKasoweDlaDokumentowHandlowych { get; set; }

        public string TworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod { get; set; } = "GOTOWKA";

        public string TworzOperacjeKasoweDlaDokumentowHandlowychKasaKod { get; set; } = "";


        public static readonly Guid SettingsId = new Guid("{F4D9D370-1887-4D91-9C2C-0EF9FCED8CEB}");
    }
}
