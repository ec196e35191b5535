/*
 * Models a tax-book entry in two shapes: a details record and a flat list row. The details record
 * computes its revenue and expense totals from their parts, while the list row stores every total
 * as given. The details constructor marks the entry new with Id -1, dates it today and blanks its
 * main text fields.
 */
using System;

namespace dorvaRel.ORM.Models.KsiegaPodatkowa
{
    using dorvaRel.ORM.Models.Adresy;
    public class ZapisKsiegowyKPiRDetails
    {
        public ZapisKsiegowyKPiRDetails()
        {
            this.Id = -1;
            // The chained assignment sets both dates to today's date at midnight.
            this.DataZapisu = this.DataZdarzenia = DateTime.Today;
            // These three start as empty strings, so they are not null. KontrahentNazwa and the
            // NIP fields are not set here and stay null.
            this.Opis = this.Uwagi = this.NumerDowoduKsiegowego = string.Empty;
            this.KontrahentId = null;
            this.RodzajOperacjiGospodarczejId = null;
            this.KontahentAdres = new Adres();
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

        public decimal PrzychodSprzedazTowarowIUslug { get; set; }
        public decimal PrzychodPozostale { get; set; }
        /// <summary>
        /// Returns the sum of its two parts: 100 and 20.50 give 120.50. The setter discards the
        /// value, so the property stays writable but always reflects its parts.
        /// </summary>
        public decimal PrzychodRazem
        {
            get
            {
                return this.PrzychodSprzedazTowarowIUslug + this.PrzychodPozostale;
            }
            set
            {
            }
        }

        // Zakupy
        public decimal ZakupyTowarow { get; set; }
        public decimal ZakupyKosztyUboczne { get; set; }

        // Wydatki
        public decimal WydatkiWynagrodzenia { get; set; }
        public decimal WydatkiPozostale { get; set; }

        /// <summary>
        /// Computed the same way as PrzychodRazem: WydatkiWynagrodzenia 300 plus WydatkiPozostale
        /// 50 gives 350. Writes are ignored.
        /// </summary>
        public decimal WydatkiRazem
        {
            get
            {
                return this.WydatkiWynagrodzenia + this.WydatkiPozostale;
            }
            set
            {
            }
        }

        public decimal Inne { get; set; }
        public decimal KosztyDzialalnosciBR { get; set; }
        public string KosztyDzialalnosciBROpis { get; set; }

        public string KontrahentNIP { get; set; }
        public string KontrahentNIPEU { get; set; }

        public string NumerKSeF { get; set; }

        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

        /// <summary>
        /// Resets Id to -1 so that IsNew is true again. Every other field keeps its value.
        /// </summary>
        public void SetNew()
        {
            this.Id = -1;
        }

    }

    /// <summary>
    /// Lp is an int here but a string in the details record. ZakupyRazem is stored only here and
    /// has no computed counterpart in the details record.
    /// </summary>
    public class ZapisKsiegowyKPiRList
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
        /// <summary>
        /// Calls ToDisplayFormatted on KontrahentAdres at each read. No constructor creates
        /// KontrahentAdres, so it must be set first. Assigned values are ignored.
        /// </summary>
        public string KontrahentAdresFull
        {
            get { return this.KontrahentAdres.ToDisplayFormatted(); }
            set { }
        }


        public string Opis { get; set; }
        public decimal PrzychodRazem { get; set; }
        public decimal ZakupyRazem { get; set; }
        public decimal WydatkiRazem { get; set; }
        public decimal PrzychodSprzedazTowarowIUslug { get; set; }
        public decimal PrzychodPozostale { get; set; }
        public decimal ZakupyTowarow { get; set; }
        public decimal ZakupyKosztyUboczne { get; set; }
        public decimal WydatkiWynagrodzenia { get; set; }
        public decimal WydatkiPozostale { get; set; }
        public string Uwagi { get; set; }
        public decimal Inne { get; set; }
        public decimal KosztyDzialalnosciBR { get; set; }
        public string KosztyDzialalnosciBROpis { get; set; }
    }
}
