/*
 * Stores identity strings, an optional date, a structured Adres and a free-text address under a
 * fixed GUID key. The constructor sets most strings to empty values and creates an empty Adres, so
 * those members are non-null from the start.
 */
using System;

namespace dorvaRel.Configuration.Settings
{
    public class MojaFirmaSettings : SettingsBase
    {
        public string Nazwa { get; set; }

        public string NIPEU { get; set; }
        public string NIP { get; set; }

        public string REGON { get; set; }

        public string UrzadSkarbowyKod { get; set; }
        
        public string Email { get; set; }

        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public DateTime? DataUrodzenia { get; set; }

        public dorvaRel.Configuration.Settings.Adres AdresFirmy { get; set; }

        /// <summary>
        /// XmlSerializer writes this string under the element name "Adres", while AdresFirmy is
        /// written under its own property name; changing the attribute would stop stored values
        /// from loading into this property.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Adres")]
        public string AdresDoFaktury { get; set; }

        /// <summary>
        /// Not set in the constructor, so unlike the other strings it starts null.
        /// </summary>
        public string RachunekBankowy { get; set; }

        public static readonly Guid SettingsId = new Guid("{DD14B39E-71A7-446B-AB1E-C843A00E35F5}");

        public MojaFirmaSettings() : base()
        {
            this.Nazwa = "";

            this.NIPEU = "";
            this.NIP = "";

            this.REGON = "";

            this.UrzadSkarbowyKod = "";
            this.AdresFirmy = new dorvaRel.Configuration.Settings.Adres();
            
            this.AdresDoFaktury = "";
            
            this.Email = "";

            this.Imie = "";
            this.Nazwisko = "";
            this.DataUrodzenia = null;

        }
    }

    /// <summary>
    /// A plain address holder; KodKraju starts as "PL" and every other field as an empty string,
    /// with no format checks.
    /// </summary>
    public class Adres
    {
        public string KodKraju { get; set; } = "PL";
        public string Wojewodztwo { get; set; } = "";
        public string Powiat { get; set; } = "";
        public string Gmina { get; set; } = "";
        public string Miejscowosc { get; set; } = "";        
        public string Ulica { get; set; } = "";
        public string NumerDomu { get; set; } = "";
        public string NumerLokalu { get; set; } = "";
        public string KodPocztowy { get; set; } = "";
        public string Poczta { get; set; } = "";
    }
}
