/*
 * Holds default codes and values with no initializers, so every string starts null and the
 * nullable values start empty; several come in pairs ending in Sprzedaz and Zakup.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DokumentyKsiegoweDomyslneSettings : SettingsBase
    {
        public DokumentyKsiegoweDomyslneSettings() : base()
        {
        }

        public String OznaczenieKodSprzedaz { get; set; }
        /// <summary>
        /// Nullable, so null is a third state apart from true and false.
        /// </summary>
        public Boolean? ZwolnienieZVAT { get; set; }
        public String AdnotacjaPrawnaSprzedaz { get; set; }
        public String ProceduraMarzy { get; set; }

        public String FormaPlatnosciKodSprzedaz { get; set; }
        public String FormaPlatnosciKodZakup { get; set; }
        public int? TerminPlatnosciDniSprzedaz{ get; set; }

        public String CennikKodSprzedaz { get; set; }
        public String CennikKodZakup { get; set; }

        public String MagazynKodSprzedaz{ get; set; }
        public String MagazynKodZakup { get; set; }

        public static readonly Guid SettingsId = new Guid("{20E5FB1B-708C-49D3-A166-548554196D97}");
    }
}
