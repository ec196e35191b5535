/*
 * List-row form of one ledger entry, with its stored fields plus totals computed over the ten
 * rate-named amounts. Each computed property has an empty setter, so assigning to it does nothing,
 * and the getter always recomputes from the stored values.
 */
using System;

namespace dorvaRel.ORM.Models.EwidencjaPrzychodow
{
	using dorvaRel.ORM.Models.Adresy;
	public class ZapisKsiegowyEwPrzychodowList
	{
		public int Id { get; set; }
		public int Lp { get; set; }
		public DateTime DataZdarzenia { get; set; }
		public DateTime DataZapisu { get; set; }
		public string NumerDowoduKsiegowego { get; set; }
		public string NumerKSeF { get; set; }

		public string KontrahentNazwa { get; set; }
		public string KontrahentNIPEU { get; set; }
		public string KontrahentNIP { get; set; }

		public Adres KontrahentAdres { get; set; }
		public string KontrahentAdresFull
		{
			// Requires KontrahentAdres to be set, since with it null, reading this property throws
			// NullReferenceException.
			get { return this.KontrahentAdres.ToDisplayFormatted(); }
			set { }
		}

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

		/// <summary>
		/// Sum of all ten amounts, so for example 100 in PrzychodStawka20_00 and 50 in
		/// PrzychodStawka3_00 give 150.
		/// </summary>
		public decimal PrzychodOgolem
		{
			get { return PrzychodStawka20_00 + PrzychodStawka17_00 + PrzychodStawka15_00 + PrzychodStawka14_00 + PrzychodStawka12_50 + PrzychodStawka12_00 + PrzychodStawka10_00 + PrzychodStawka8_50 + PrzychodStawka5_50 + PrzychodStawka3_00; }
			set { }
		}

		public decimal PrzychodOgolem_5_6_7_8_9
		{
			// Sums the 20, 17, 8.5, 5.5 and 3 columns, and the example above gives 150 here too.
			get { return PrzychodStawka20_00 + PrzychodStawka17_00 + PrzychodStawka8_50 + PrzychodStawka5_50 + PrzychodStawka3_00; }
			set { }
		}

		public decimal PrzychodOgolem_5_6_7_8_9_10_11
		{
			// Leaves out the 20, 14 and 12 columns, so the example gives 50.
			get { return PrzychodStawka17_00 + PrzychodStawka15_00 + PrzychodStawka12_50 + PrzychodStawka10_00 + PrzychodStawka8_50 + PrzychodStawka5_50 + PrzychodStawka3_00; }
			set { }
		}

		public decimal PrzychodOgolem_5_6_7_8_9_10_11_12_13
		{
			// Leaves out only the 20 column, so the example gives 50.
			get { return PrzychodStawka17_00 + PrzychodStawka15_00 + PrzychodStawka14_00 + PrzychodStawka12_50 + PrzychodStawka12_00 + PrzychodStawka10_00 + PrzychodStawka8_50 + PrzychodStawka5_50 + PrzychodStawka3_00; }
			set { }
		}
	}
}
