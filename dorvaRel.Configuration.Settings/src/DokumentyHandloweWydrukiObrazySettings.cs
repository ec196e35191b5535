/*
 * Stores two flags that start false, seven flags that start true, a comma-separated code list and
 * a path string, all under a fixed GUID key.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DokumentyHandloweWydrukiObrazySettings : SettingsBase
    {
        public DokumentyHandloweWydrukiObrazySettings() : base()
        {
        }

        public Boolean GenerujObrazEFaktury { get; set; }

        public Boolean GenerujObrazDokumentu { get; set; }

        /// <summary>
        /// The default list is comma-separated with no spaces, and each code in it has a matching
        /// pattern property in NumeracjeDokumentowSettings, though FZK and FVZK are not listed.
        /// </summary>
        public string GenerujObrazDokumentuTypyDokumentow { get; set; } = "FS,FVS,FSK,FVSK,FZ,FVZ,PVS,PRO,PROV,NW";

        /// <summary>
        /// Starts empty; nothing here checks that the path exists.
        /// </summary>
        public string GenerujObrazDokumentuSciezka { get; set; } = "";

        public Boolean PokazNumerKSeF { get; set; } = true;

        public Boolean PokazKodQRKSeF { get; set; } = true;

        public Boolean PokazSekcjeUwagi { get; set; } = true;

        public Boolean PokazSekcjeAtrybuty { get; set; } = true;

        public Boolean PokazSekcjePodpisy { get; set; } = true;

        public Boolean PokazLinkPlatniczy { get; set; } = true;

        public Boolean PokazLinkPlatniczyKodQR { get; set; } = true;

        public static readonly Guid SettingsId = new Guid("{205E0B82-7945-47FD-B8A7-E6542AD21BBC}");
    }
}
