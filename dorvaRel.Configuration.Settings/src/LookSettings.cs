/*
 * Holds appearance choices under a fixed name string key; the constructor sets the skin name to
 * "Black" and turns KeepLookChanges on, while both minimize flags start false.
 */
using System;
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{    
    public class LookSettings : SettingsBase
    {
        public static readonly String SettingsName = "LookSettings";

        public LookSettings() : base()
        {
            this.MinimizeOnStartup = false;
            this.MinimalizeToIcon = false;
            this.KeepLookChanges = true;
            this.SkinName = "Black";
        }

        public string DomyslnyOkresHistoriiOperacji { get; set; } = "";

        public bool MinimizeOnStartup { get; set; }

        public bool MinimalizeToIcon { get; set; }        

        public bool KeepLookChanges { get; set; }

        public string SkinName { get; set; }
    }

}
