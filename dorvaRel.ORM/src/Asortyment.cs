/*
 * Entity for Asortyment: symbol, name, description and two flags. Five optional Slownik references
 * are each stored as a nullable id together with a navigation property. The constructor gives the
 * three child collections, DokumentPozycja, Cennik and StanMagazynowy, empty sets so they are
 * never null on a new object.
 */
using dorvaRel.ORM.Audit;
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class Asortyment : IAuditedEntity
    {
        public Asortyment()
        {
            this.DokumentPozycja = new HashSet<DokumentPozycja>();
            this.Cennik = new HashSet<Cennik>();
            this.StanMagazynowy = new HashSet<StanMagazynowy>();
        }

        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string PKWiU { get; set; }
        /// <summary>
        /// A null id here leaves the matching Slownik reference unset; the VAT stake is split into
        /// separate sale and purchase ids.
        /// </summary>
        public Nullable<int> JednostkaMiaryId { get; set; }
        public Nullable<int> StawkaVatSprzedazId { get; set; }
        public Nullable<int> StawkaVatKupnoId { get; set; }
        public Nullable<int> RodzajId { get; set; }
        public Nullable<int> GrupaId { get; set; }
        public bool Niemagazynowany { get; set; }
        public bool Nielimitowany { get; set; }
    
        /// <summary>
        /// Five references to the same Slownik type, told apart only by their names, which match
        /// the nullable id properties above.
        /// </summary>
        public virtual Slownik SlownikGrupa { get; set; }
        public virtual Slownik SlownikJednostkaMiary { get; set; }
        public virtual Slownik SlownikRodzaj { get; set; }
        public virtual Slownik SlownikStawkaVatKupno { get; set; }
        public virtual Slownik SlownikStawkaVatSprzedaz { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja { get; set; }
        public virtual ICollection<Cennik> Cennik { get; set; }
        public virtual ICollection<StanMagazynowy> StanMagazynowy { get; set; }
    }
}
