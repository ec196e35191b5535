/*
 * Holds one ledger entry for editing: its dates, document number, counterparty, operation kind,
 * text fields and amounts split across ten rate-named decimal columns. An Id of -1 marks an
 * unsaved entry. IsNew tests for it, and SetNew restores it, so callers can tell an insert from an
 * update.
 */
using System;

namespace dorvaRel.ORM.Models.EwidencjaPrzychodow
{
	using dorvaRel.ORM.Models.Adresy;
	public class ZapisKsiegowyEwPrzychodowDetails
	{
        public ZapisKsiegowyEwPrzychodowDetails()
        {
            Id = -1;
            DataZapisu = DataZdarzenia = DateTime.Today;
            // Lp, KontrahentNazwa and the NIP and KSeF strings are not set here, so they start as
            // null rather than empty.
            Opis = Uwagi = Uwagi = NumerDowoduKsiegowego = string.Empty;
            KontrahentId = null;
            RodzajOperacjiGospodarczejId = null;
            // The address starts as a new Adres object, not null, so callers can read its members
            // without a null check.
            KontahentAdres = new Adres();
        }

        public int Id { get; set; }

        public string Lp { get; set; }
        public DateTime DataZdarzenia { get; set; }
        public DateTime DataZapisu { get; set; }
        public string NumerDowoduKsiegowego { get; set; }
        public int? DokumentPowiazanyId { get; set; }

        public string KontrahentNazwa { get; set; }
        public int? KontrahentId { get; set; }
        public Adres KontahentAdres { get; set; }

        public int? RodzajOperacjiGospodarczejId { get; set; }

        public string Opis { get; set; }
        public string Uwagi { get; set; }

        public decimal PrzychodStawka20_00 { get; set; }
        public decimal PrzychodStawka17_00 { get; set; }
        public decimal PrzychodStawka15_00 { get; set; }
        public decimal PrzychodStawka14_00 { get; set; }
        public decimal PrzychodStawka12_50 { get; set; }
        public decimal PrzychodStawka12_00 { get; set; }
        public decimal PrzychodStawka10_00 { get; set; }
        public decimal PrzychodStawka8_50 { get; set; }
        public decimal PrzychodStawka5_50 { get; set; }
        public decimal PrzychodStawka3_00 { get; set; }

        public string KontrahentNIP { get; set; }
        public string KontrahentNIPEU { get; set; }
        public string NumerKSeF { get; set; }

        public bool IsNew
        {
            get { return Id == -1; }
        }

        /// <summary>
        /// Only Id changes and every other value is kept, after which IsNew returns true.
        /// </summary>
        public void SetNew()
        {
            Id = -1;
        }
	}
}
