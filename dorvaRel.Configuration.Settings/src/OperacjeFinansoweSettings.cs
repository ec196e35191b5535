/*
 * Holds two groups of identification switches, all true by default, plus one regular-expression
 * string that starts empty, under a fixed GUID key.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class OperacjeFinansoweSettings : SettingsBase
    {
        public OperacjeFinansoweSettings() : base()
        {
        }

        public Boolean IdentyfikujByRachunekBankowy { get; set; } = true;

        public Boolean IdentyfikujByNumerKSeF { get; set; } = true;

        public Boolean IdentyfikujByNazwaKontrahenta { get; set; } = true;

        public Boolean IdentyfikujByIdentyfikatorPodatkowy { get; set; } = true;

        public Boolean IdentyfikujByNumerDokumentu { get; set; } = true;

        public Boolean IdentyfikujByIdentyfikatorWlasny { get; set; } = true;

        /// <summary>
        /// Starts empty; nothing here compiles or checks the pattern, so a malformed expression
        /// only fails when it is compiled.
        /// </summary>
        public string IdentyfikujByIdentyfikatorWlasnyRegEx { get; set; } = "";


        /// <summary>
        /// A second group of switches, named with the IdentyfikujPlatnosc prefix; like the first
        /// group, each one starts true.
        /// </summary>
        public Boolean IdentyfikujPlatnoscByKontrahentKwotaNumerDokumentu { get; set; } = true;

        public Boolean IdentyfikujPlatnoscByKontrahentKwota { get; set; } = true;

        public Boolean IdentyfikujPlatnoscByKwotaNumerDokumentu { get; set; } = true;

        public Boolean IdentyfikujPlatnoscByKwotaNIP { get; set; } = true;

        public Boolean IdentyfikujPlatnoscAktualizujPoleTytulem { get; set; } = true;

        public static readonly Guid SettingsId = new Guid("{40A66E2B-22C7-4AB5-879D-7CF02A6F3AA3}");
    }
}
