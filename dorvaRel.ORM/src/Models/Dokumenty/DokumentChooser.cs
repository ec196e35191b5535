using System;

namespace dorvaRel.ORM.Models.Dokumenty
{
    /// <summary>
    /// Light document row for a picker. It holds only identity, numbers, dates and totals.
    /// </summary>
    public class DokumentChooser
    {
        public DokumentChooser()
        { }

        /// <summary>
        /// NumerDokumentu below gives "FV/1 (123)" for internal "FV/1" and external "123". An empty
        /// external number gives just "FV/1". A null internal number leaves a leading space before
        /// the bracket.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id Kontrahenta
        /// </summary>
        public int? KontrahentId { get; set; }

        /// <summary>
        /// Nazwa kontrahenta
        /// </summary>
        public string KontrahentNazwa { get; set; }

        /// <summary>
        /// Numer dokumentu wewnętrzny
        /// </summary>
        public string NumerWewnetrzny { get; set; }

        /// <summary>
        /// Numer Dokumentu zewnętrzny
        /// </summary>
        public string NumerZewnetrzny { get; set; }

        /// <summary>
        /// Numer dokumentu (Wewnętrzny, Zewnętrzny)
        /// </summary>
        public string NumerDokumentu { get { return this.NumerWewnetrzny + (string.IsNullOrEmpty(this.NumerZewnetrzny) ? "" : " (" + this.NumerZewnetrzny + ")"); } }

        /// <summary>
        /// Numer dokumentu wg KSeF
        /// </summary>
        public string NumerKSeF { get; set; }

        /// <summary>
        /// Data operacji gospodarczej
        /// </summary>
        public DateTime? DataOperacjiGospodarczej { get; set; }

        /// <summary>
        /// Data wystawienia dokumentu
        /// </summary>
        public DateTime? DataWystawieniaDokumentu { get; set; }

        /// <summary>
        /// Wartoć netto
        /// </summary>
        public decimal WartoscNetto { get; set; }

        /// <summary>
        /// Wartoć brutto
        /// </summary>
        public decimal WartoscBrutto { get; set; }
    }
}//namespace
