/*
 * Four nullable flags and one code string, none of them initialized, so all start null; null is a
 * third state apart from true and false. Stored under a fixed GUID key.
 */
using System;

using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class ProfilFirmySettings : SettingsBase
    {
        public ProfilFirmySettings() : base()
        {
        }

        public Boolean? PodatnikVat { get; set; }
        public Boolean? MetodaKasowa { get; set; }

        public Boolean? EwidencjaPrzychodow { get; set; }
        public String StawkaRyczaltuKod { get; set; }

        public Boolean? PKPIR { get; set; }
        public Boolean? RejestrVAT { get; set; }

        public static readonly Guid SettingsId = new Guid("{46C43B65-6009-4BAA-80C0-ECBBCD3EA384}");


    }
}
