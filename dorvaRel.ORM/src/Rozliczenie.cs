/*
 * Records one settlement of an amount and its VAT for a contractor. It is tied through nullable
 * ids to a Rozrachunek and to an OperacjaFinansowa, and both the amount and the VAT are also split
 * into settled and remaining parts.
 */
namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;
    using System;

    public class Rozliczenie : IAuditedEntity
    {
        public int Id { get; set; }
        public string RodzajRozliczenia { get; set; }
        public int? KontrahentId { get; set; }
        /// <summary>
        /// The remaining and settled amounts are plain stored values, and nothing here recomputes
        /// them from Kwota.
        /// </summary>
        public decimal KwotaPozostala { get; set; }
        public decimal KwotaVATPozostala { get; set; }
        public decimal KwotaRozliczona { get; set; }
        public decimal KwotaVATRozliczona { get; set; }
        public DateTime DataRozliczenia { get; set; }
        public string NumerDokumentuRozliczenia { get; set; }
        public int? RozrachunekId { get; set; }
        public int? OperacjaFinansowaId { get; set; }
        public string Tytulem { get; set; }
        public decimal Kwota { get; set; }
        public decimal KwotaVAT { get; set; }
        public virtual Kontrahent Kontrahent { get; set; }
        public virtual Rozrachunek Rozrachunek { get; set; }
        public virtual OperacjaFinansowa OperacjaFinansowa { get; set; }
    }
}
