/*
 * Line row of a Dokument, tied to it through the required DokumentId. Name, PKWIU, unit and VAT
 * rate are stored as values beside optional Asortyment and Slownik ids. Prices and values are
 * stored, not computed here. DokumentPozycjaKorygowanaId with DokumentPozycja1 and
 * DokumentPozycja2 lets one line point to another line.
 */
using dorvaRel.ORM.Audit;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class DokumentPozycja : IAuditedEntity
    {
        public DokumentPozycja()
        {
            this.DokumentPozycja1 = new HashSet<DokumentPozycja>();
        }

        public int Id { get; set; }
        public int DokumentId { get; set; }
        public string Nazwa { get; set; }
        public string PKWIU { get; set; }
        public string JednostkaMiary { get; set; }
        public decimal Ilosc { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal WartoscNetto { get; set; }
        /// <summary>
        /// A nullable rate stored as a number, kept apart from StawkaVatId, which points to the
        /// Slownik entry.
        /// </summary>
        public decimal? StawkaVat { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal WartoscBrutto { get; set; }
        /// <summary>
        /// Null means the line names goods by text only, without an Asortyment row.
        /// </summary>
        public int? AsortymentId { get; set; }
        public int? JednostkaMiaryId { get; set; }
        public int? StawkaVatId { get; set; }
        public int? DokumentPozycjaKorygowanaId { get; set; }
        public int? MagazynZrodlowyId { get; set; }
        public decimal CenaNabycia { get; set; }

        public virtual Dokument Dokument { get; set; }
        public virtual Asortyment Asortyment { get; set; }
        public virtual Slownik SlownikJednostkaMiary { get; set; }
        public virtual Slownik SlownikStawkaVat { get; set; }
        public virtual ICollection<DokumentPozycja> DokumentPozycja1 { get; set; }
        public virtual DokumentPozycja DokumentPozycja2 { get; set; }
        public virtual Slownik Slownik1 { get; set; }
    }
}
