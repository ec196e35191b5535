/*
 * Holds company data valid from DataOd to an optional DataDo, with its own address and a one-line
 * display text. The constructor marks the record new and creates FirmaAdres, but leaves
 * FirmaAdresId null.
 */
using System;

namespace dorvaRel.ORM.Models.Ogolne
{
    using dorvaRel.ORM.Models.Adresy;
    public class DaneFirmy
    {
        public DaneFirmy()
        {
            this.Id = -1;
            FirmaAdres = new Adres();
        }

        public int Id { get; set; }
        public DateTime DataOd { get; set; }
        public DateTime? DataDo { get; set; }
        public string NazwaFirmy { get; set; }
        public string NIP { get; set; }
        public string NIPEU { get; set; }
        public string REGON { get; set; }
        public int? UrzadSkarbowyId { get; set; }
        public string RachunekBankowy { get; set; }
        public string DaneAdresowe { get; set; }

        // OsobaFizyczna
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public DateTime? DataUrodzenia { get; set; }

        public string Email { get; set; }
        public string Telefon { get; set; }
        public string NrEORI { get; set; }

        public string BankNazwa { get; set; }
        public string BankSWIFT { get; set; }

        public int? FirmaAdresId { get; set; }

        public Adres FirmaAdres { get; set; }

        /// <summary>
        /// Joins Id, NazwaFirmy, NIP and both dates in yyyy-MM-dd form, with obecnie in place of a
        /// missing DataDo. Id 5, name "X", NIP "1" and no end date give "5 X 1
        /// &lt;DataOd&gt;-obecnie". Null strings show as empty.
        /// </summary>
        public string DisplayMember
        {
            get
            {
                return string.Format("{0} {1} {2} {3}-{4}", this.Id, this.NazwaFirmy, this.NIP, this.DataOd.ToString("yyyy-MM-dd"), this.DataDo.HasValue ? this.DataDo.Value.ToString("yyyy-MM-dd") : "obecnie");
            }
        }

        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

    }
}
