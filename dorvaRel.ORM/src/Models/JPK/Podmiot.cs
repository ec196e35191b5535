/*
 * Describes the filing party, with every string preset to empty and an address object created by
 * the constructor. ToJPKPodmiot builds one from the company settings. PodmiotAdresFull exposes the
 * address as text through PodmiotAdres.ToString.
 */
using dorvaRel.Configuration.Settings;
using System;

namespace dorvaRel.ORM.Models.JPK
{
    using dorvaRel.ORM.Models.Ogolne;
    public class Podmiot
    {
        public string Nazwa { get; set; } = "";
        public string NIPEU { get; set; } = "";
        public string NIP { get; set; } = "";
        public string REGON { get; set; } = "";
        public string UrzadSkarbowyKod { get; set; } = "";
        public string Email { get; set; } = "";
        // OsobaFizyczna
        public string Imie { get; set; } = "";
        public string Nazwisko { get; set; } = "";
        public DateTime? DataUrodzenia { get; set; }

        public Podmiot()
        {
            this.PodmiotAdres = new PodmiotAdres();
        }

        public PodmiotAdres PodmiotAdres { get; set; }

        /// <summary>
        /// Computed on each read. It returns empty text when PodmiotAdres has been set to null,
        /// rather than failing.
        /// </summary>
        public string PodmiotAdresFull
        {
            get
            {
                if (this.PodmiotAdres == null)
                {
                    return "";
                }
                else
                {
                    return this.PodmiotAdres.ToString();
                }
            }
            set
            {
                // Nie robi się nic - zapobiega błędowi, przy imporcie.
            }
        }

        /// <summary>
        /// Copies the name, identifiers, contact and personal fields, plus a new address, from the
        /// settings. NIPEU is not copied and stays empty. Both mf and mf.AdresFirmy are
        /// dereferenced, so neither may be null. The settings fields NumerDomu and NumerLokalu map
        /// to NrDomu and NrLokalu.
        /// </summary>
        public static Podmiot ToJPKPodmiot(MojaFirmaSettings mf)
        {
            return new Podmiot()
            {
                Nazwa = mf.Nazwa,
                NIP = mf.NIP,
                REGON = mf.REGON,
                UrzadSkarbowyKod = mf.UrzadSkarbowyKod,
                Email = mf.Email,
                Imie = mf.Imie,
                Nazwisko = mf.Nazwisko,
                DataUrodzenia = mf.DataUrodzenia,
                PodmiotAdres = new PodmiotAdres()
                {
                    KodKraju = mf.AdresFirmy.KodKraju,
                    Wojewodztwo = mf.AdresFirmy.Wojewodztwo,
                    Powiat = mf.AdresFirmy.Powiat,
                    Gmina = mf.AdresFirmy.Gmina,
                    Miejscowosc = mf.AdresFirmy.Miejscowosc,
                    Ulica = mf.AdresFirmy.Ulica,
                    NrDomu = mf.AdresFirmy.NumerDomu,
                    NrLokalu = mf.AdresFirmy.NumerLokalu,
                    KodPocztowy = mf.AdresFirmy.KodPocztowy,
                    Poczta = mf.AdresFirmy.Poczta
                }
            };
        }
    }





}
