/*
 * Address entity; the same row can be reached from several owners through the inverse collections
 * below. ToAdresAsModel copies its scalar fields into the separate Models.Adresy.Adres type. That
 * copy renames NrDomu and NrLokalu to NumerDomu and NumerLokalu and leaves out every navigation
 * property, so the model carries PanstwoId but not the Slownik it points to.
 */
using dorvaRel.ORM.Audit;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class Adres : IAuditedEntity
    {
        /// <summary>
        /// Gives each inverse collection an empty set, so adding the first child needs no null
        /// check.
        /// </summary>
        public Adres()
        {
            this.KontrahentAdres = new HashSet<KontrahentAdres>();
            this.ZapisKsiegowy = new HashSet<ZapisKsiegowy>();
            this.Dokument = new HashSet<Dokument>();
            this.RejestrVAT = new HashSet<RejestrVAT>();
            this.DaneFirmy = new HashSet<DaneFirmy>();
        }

        public int Id { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string Poczta { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        /// <summary>
        /// Optional key into Slownik, paired with the Panstwo reference below; null leaves the
        /// field empty.
        /// </summary>
        public int? PanstwoId { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Gmina { get; set; }
        /// <summary>
        /// The structured fields and the two AdresUprLinia strings are stored side by side; nothing
        /// here clears either set depending on this flag.
        /// </summary>
        public bool Uproszczony { get; set; }
        public string AdresUprLinia1 { get; set; }
        public string AdresUprLinia2 { get; set; }

        public virtual ICollection<KontrahentAdres> KontrahentAdres { get; set; }
        public virtual Slownik Panstwo { get; set; }
        public virtual ICollection<ZapisKsiegowy> ZapisKsiegowy { get; set; }
        public virtual ICollection<Dokument> Dokument { get; set; }
        public virtual ICollection<RejestrVAT> RejestrVAT { get; set; }
        public virtual ICollection<DaneFirmy> DaneFirmy { get; set; }

        /// <summary>
        /// Builds a new model object field by field. Because it reads only scalars, it works even
        /// when no navigation property has been loaded.
        /// </summary>
        public Models.Adresy.Adres ToAdresAsModel()
        {
            return new Models.Adresy.Adres()
            {
                Id = this.Id,
                KodPocztowy = this.KodPocztowy,
                Miejscowosc = this.Miejscowosc,
                NumerDomu = this.NrDomu,
                NumerLokalu = this.NrLokalu,
                PanstwoId = this.PanstwoId,
                Poczta = this.Poczta,
                Ulica = this.Ulica,
                Wojewodztwo = this.Wojewodztwo,
                Powiat = this.Powiat,
                Gmina = this.Gmina,
                Uproszczony = this.Uproszczony,
                AdresUprLinia1 = this.AdresUprLinia1,
                AdresUprLinia2 = this.AdresUprLinia2
            };
        }
    }
}
