/*
 * An accounting entry with event and entry dates, a document number and texts. Its amounts live in
 * child ZapisKsiegowyKPiR and ZapisKsiegowyEwPrzychodow rows, whose collections the constructor
 * starts empty.
 */
using dorvaRel.ORM.Audit;
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class ZapisKsiegowy : IAuditedEntity
    {
        public ZapisKsiegowy()
        {
            this.ZapisKsiegowyKPiR = new HashSet<ZapisKsiegowyKPiR>();
            this.ZapisKsiegowyEwPrzychodow = new HashSet<ZapisKsiegowyEwPrzychodow>();
        }
    
        public int Id { get; set; }
        public int Lp { get; set; }
        public System.DateTime DataZdarzenia { get; set; }
        public System.DateTime DataZapisu { get; set; }
        public string NumerDowoduKsiegowego { get; set; }
        /// <summary>
        /// KontrahentId, KontrahentAdresId, RodzajOperacjiGospodarczejId and DokumentPowiazanyId
        /// are all nullable, so an entry needs none of them.
        /// </summary>
        public Nullable<int> KontrahentId { get; set; }
        public Nullable<int> KontrahentAdresId { get; set; }
        public Nullable<int> RodzajOperacjiGospodarczejId { get; set; }
        public string Opis { get; set; }
        public string Uwagi { get; set; }
        /// <summary>
        /// KontrahentNazwa and the NIP fields are stored on the entry itself, so they keep their
        /// own copy apart from any Kontrahent row referenced by KontrahentId.
        /// </summary>
        public string KontrahentNazwa { get; set; }
        public Nullable<int> DokumentPowiazanyId { get; set; }
        public string KontrahentNIP { get; set; }
        public string KontrahentNIPEU { get; set; }
        public string NumerKSeF { get; set; }
    
        public virtual ICollection<ZapisKsiegowyKPiR> ZapisKsiegowyKPiR { get; set; }
        public virtual Adres Adres { get; set; }
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual Slownik Slownik { get; set; }
        public virtual ICollection<ZapisKsiegowyEwPrzychodow> ZapisKsiegowyEwPrzychodow { get; set; }
        public virtual Dokument Dokument { get; set; }
    }
}
