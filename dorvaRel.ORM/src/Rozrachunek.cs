/*
 * Describes one Rozrachunek for a contractor: its amount and VAT, a date, an optional payment
 * deadline and an optional source document, plus stored settled and remaining amounts. The
 * Rozliczenie collection holds the settlements that reference it through RozrachunekId.
 */
namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;
    using System;
    using System.Collections.Generic;

    public class Rozrachunek : IAuditedEntity
    {
        public int Id { get; set; }
        public string RodzajRozrachunku { get; set; }
        public int? KontrahentId { get; set; }
        public decimal Kwota { get; set; }
        public decimal KwotaVAT { get; set; }
        public DateTime DataRozrachunku { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public string NumerDokumentuRozrachunku { get; set; }
        public int? DokumentRozrachunkuId { get; set; }
        public decimal KwotaPozostala { get; set; }
        public decimal KwotaVATPozostala { get; set; }
        public decimal KwotaRozliczona { get; set; }
        public decimal KwotaVATRozliczona { get; set; }
        public virtual Dokument Dokument { get; set; }
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual ICollection<Rozliczenie> Rozliczenie { get; set; }

        /// <summary>
        /// Starts with an empty settlement set, so settlements can be attached before any are
        /// loaded.
        /// </summary>
        public Rozrachunek()
        {
            this.Rozliczenie = new HashSet<Rozliczenie>();
        }
    }
}
