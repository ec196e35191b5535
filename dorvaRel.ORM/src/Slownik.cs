/*
 * A dictionary entry: a code and a value belonging to a SlownikNaglowek, with flags for what may
 * be edited or deleted, an optional position, and inverse collections for each entity type that
 * points at an entry. Two methods copy it into lighter objects: ToModel into the settings model
 * and ToSlownikKodWartosc into a code/value pair. The constructor fills every collection, so none
 * is null on a new entry.
 */
using dorvaRel.ORM.Audit;
using dorvaRel.ORM.Models.Ustawienia;
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class Slownik : IAuditedEntity
    {
        /// <summary>
        /// Copies the nine scalar fields, leaving out SlownikNaglowekId, into the settings model;
        /// no navigation collection is carried over, so the model holds no related rows. Inside
        /// this namespace the bare name Slownik means this class, so the model type is reached by
        /// its qualified name.
        /// </summary>
        public dorvaRel.ORM.Models.Ustawienia.Slownik ToModel()
        {
            return new Models.Ustawienia.Slownik()
            {
                CzyEdytowalnePowiazanie = this.CzyEdytowalnePowiazanie,
                CzyEdytowalny = this.CzyEdytowalny,
                CzyEdytowalnyKod = this.CzyEdytowalnyKod,
                CzyUsuwalny = this.CzyUsuwalny,
                Id = this.Id,
                Kod = this.Kod,
                Powiazanie = this.Powiazanie,
                Pozycja = this.Pozycja,
                Wartosc = this.Wartosc
            };
        }
        /// <summary>
        /// Keeps only Id, Kod and Wartosc, and drops the edit flags, Powiazanie and Pozycja.
        /// </summary>
        public SlownikKodWartosc ToSlownikKodWartosc()
        {
            return new SlownikKodWartosc()
            {
                Id = this.Id,
                Kod = this.Kod,
                Wartosc = this.Wartosc
            };
        }
        /// <summary>
        /// All 24 collections start empty, so callers can enumerate or add to any of them on a new
        /// entry without null checks; properties with numeric suffixes are separate relationships
        /// to the same entity type, and each has its own set.
        /// </summary>
        public Slownik()
        {
            this.Adres = new HashSet<Adres>();
            this.KontrahentAdres = new HashSet<KontrahentAdres>();
            this.Kontrahent = new HashSet<Kontrahent>();
            this.ZapisKsiegowy = new HashSet<ZapisKsiegowy>();
            this.Asortyment = new HashSet<Asortyment>();
            this.Asortyment1 = new HashSet<Asortyment>();
            this.Asortyment2 = new HashSet<Asortyment>();
            this.Asortyment3 = new HashSet<Asortyment>();
            this.Asortyment4 = new HashSet<Asortyment>();
            this.Dokument = new HashSet<Dokument>();
            this.DokumentPozycja = new HashSet<DokumentPozycja>();
            this.DokumentPozycja1 = new HashSet<DokumentPozycja>();
            this.KontrahentKontakt = new HashSet<KontrahentKontakt>();
            this.Dokument1 = new HashSet<Dokument>();
            this.Cennik = new HashSet<Cennik>();
            this.Cennik1 = new HashSet<Cennik>();
            this.RejestrVATPozycja = new HashSet<RejestrVATPozycja>();
            this.Dokument11 = new HashSet<Dokument>();
            this.Dokument2 = new HashSet<Dokument>();
            this.RejestrVAT = new HashSet<RejestrVAT>();
            this.StanMagazynowy = new HashSet<StanMagazynowy>();
            this.DokumentPozycja11 = new HashSet<DokumentPozycja>();
            this.AtrybutEncji = new HashSet<AtrybutEncji>();
            this.DaneFirmy = new HashSet<DaneFirmy>();
        }
    
        public int Id { get; set; }
        public string Kod { get; set; }
        public string Wartosc { get; set; }
        public bool CzyUsuwalny { get; set; }
        public bool CzyEdytowalny { get; set; }
        public bool CzyEdytowalnyKod { get; set; }
        /// <summary>
        /// Foreign key to the owning SlownikNaglowek, whose Slownik collection lists this entry.
        /// </summary>
        public int SlownikNaglowekId { get; set; }
        public string Powiazanie { get; set; }
        public bool CzyEdytowalnePowiazanie { get; set; }
        /// <summary>
        /// Null when no position is set; ToModel passes it on unchanged.
        /// </summary>
        public Nullable<int> Pozycja { get; set; }
    
        public virtual ICollection<Adres> Adres { get; set; }
        public virtual ICollection<KontrahentAdres> KontrahentAdres { get; set; }
        public virtual SlownikNaglowek SlownikNaglowek { get; set; }
        public virtual ICollection<Kontrahent> Kontrahent { get; set; }
        public virtual ICollection<ZapisKsiegowy> ZapisKsiegowy { get; set; }
        /// <summary>
        /// Asortyment through Asortyment4 are five distinct relationships to the same type, so
        /// adding a row to one does not place it in the others.
        /// </summary>
        public virtual ICollection<Asortyment> Asortyment { get; set; }
        public virtual ICollection<Asortyment> Asortyment1 { get; set; }
        public virtual ICollection<Asortyment> Asortyment2 { get; set; }
        public virtual ICollection<Asortyment> Asortyment3 { get; set; }
        public virtual ICollection<Asortyment> Asortyment4 { get; set; }
        public virtual ICollection<Dokument> Dokument { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja1 { get; set; }
        public virtual ICollection<KontrahentKontakt> KontrahentKontakt { get; set; }
        public virtual ICollection<Dokument> Dokument1 { get; set; }
        public virtual ICollection<Cennik> Cennik { get; set; }
        public virtual ICollection<Cennik> Cennik1 { get; set; }
        public virtual ICollection<RejestrVATPozycja> RejestrVATPozycja { get; set; }
        public virtual ICollection<Dokument> Dokument11 { get; set; }
        public virtual ICollection<Dokument> Dokument2 { get; set; }
        public virtual ICollection<RejestrVAT> RejestrVAT { get; set; }
        public virtual ICollection<StanMagazynowy> StanMagazynowy { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja11 { get; set; }
        public virtual ICollection<AtrybutEncji> AtrybutEncji { get; set; }
        public virtual ICollection<DaneFirmy> DaneFirmy { get; set; }
    }
}
