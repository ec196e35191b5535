/*
 * Holds one numbering pattern for each document code, under a fixed GUID key. Each pattern begins
 * with its own code, followed by slash-separated placeholders enclosed in @ pairs. The class only
 * stores the patterns and does not expand them.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class NumeracjeDokumentowSettings : SettingsBase
    {
        public NumeracjeDokumentowSettings() : base()
        {
        }

        public string FS { get; set; } = "FS/@AUTO_M@/@MM@/@RRRR@";
        public string FSK { get; set; } = "FSK/@AUTO_M@/@MM@/@RRRR@";

        public string FVS { get; set; } = "FVS/@AUTO_M@/@MM@/@RRRR@";
        public string FVSK { get; set; } = "FVSK/@AUTO_M@/@MM@/@RRRR@";

        public string FZ { get; set; } = "FZ/@AUTO_M@/@MM@/@RRRR@";
        public string FZK { get; set; } = "FZK/@AUTO_M@/@MM@/@RRRR@";

        public string FVZ { get; set; } = "FVZ/@AUTO_M@/@MM@/@RRRR@";
        public string FVZK { get; set; } = "FVZK/@AUTO_M@/@MM@/@RRRR@";

        public string PVS { get; set; } = "PVS/@AUTO_M@/@MM@/@RRRR@";

        public string PRO { get; set; } = "PRO/@AUTO_M@/@MM@/@RRRR@";
        public string PROV { get; set; } = "PROV/@AUTO_M@/@MM@/@RRRR@";

        public string NW { get; set; } = "NW/@AUTO_M@/@MM@/@RRRR@";

        public string KP { get; set; } = "KP/@RF_KOD@/@AUTO_M@/@MM@/@RRRR@";
        public string KW { get; set; } = "KW/@RF_KOD@/@AUTO_M@/@MM@/@RRRR@";

        public string BP { get; set; } = "BP/@RF_KOD@/@AUTO_M@/@MM@/@RRRR@";
        public string BW { get; set; } = "BW/@RF_KOD@/@AUTO_M@/@MM@/@RRRR@";

        public static readonly Guid SettingsId = new Guid("{C15D31A0-6FE3-464C-962B-91A5DF7F7372}");
    }
}
