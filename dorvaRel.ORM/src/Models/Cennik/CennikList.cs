using System;

namespace dorvaRel.ORM.Models.Cennik
{
    /// <summary>
    /// Price list row. IsNew is true only for an explicit Id of -1; a default-built instance has Id
    /// 0 and reports false. IsModified is a plain flag that nothing here sets.
    /// </summary>
    public class CennikList
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Id
        /// </summary>
        public int AsortymentId { get; set; }
        /// <summary>
        /// Nazwa Asortymentu
        /// </summary>
        public string AsortymentNazwa { get; set; }
        /// <summary>
        /// Stawka VAT Kupna
        /// </summary>
        public int? StawkaVatKupnoId { get; set; }
        /// <summary>
        /// Stawka VAT Sprzedaży
        /// </summary>
        public int? StawkaVatSprzedazId { get; set; }
        /// <summary>
        /// Rodaj cennika
        /// </summary>
        public int RodzajCennikaId { get; set; }
        /// <summary>
        /// Jednostka miary
        /// </summary>
        public int? JednostkaMiaryId { get; set; }
        /// <summary>
        /// Cena Netto
        /// </summary>
        public decimal CenaNetto { get; set; }
        /// <summary>
        /// Cena Brutto
        /// </summary>
        public decimal CenaBrutto { get; set; }
        /// <summary>
        /// Data Aktualizacji
        /// </summary>
        public DateTime? DataAktualizacji { get; set; }

        /// <summary>
        /// Czy zmodyfikowane?
        /// </summary>
        public bool IsModified { get; set; }

        /// <summary>
        /// Czy nowy?
        /// </summary>
        public bool IsNew { get { return this.Id == -1; } }
    }
}//namespace
