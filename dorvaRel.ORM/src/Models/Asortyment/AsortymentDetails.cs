namespace dorvaRel.ORM.Models.Asortyment
{
    /// <summary>
    /// Editable product record. The constructor sets Id to -1, so IsNew stays true until a stored
    /// Id is assigned. Niemagazynowany and Nielimitowany default to false. Both VAT rate ids, the
    /// type and the group are optional and start as null.
    /// </summary>
    public class AsortymentDetails
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public AsortymentDetails()
        {
            //dla nowych rekordów ID ustawiany jest na -1
            this.Id = -1;
        }

        /// <summary>
        /// Id w tabeli
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Symbol 
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Nazwa 
        /// </summary>
        public string Nazwa { get; set; }

        /// <summary>
        /// Opis 
        /// </summary>
        public string Opis { get; set; }

        /// <summary>
        /// PKWiU 
        /// </summary>
        public string PKWiU { get; set; }

        /// <summary>
        /// Jednostka miary
        /// </summary>
        public int? JednostkaMiaryId { get; set; }

        /// <summary>
        /// Stawka VAT sprzedaży
        /// </summary>
        public int? StawkaVatSprzedazId { get; set; }

        /// <summary>
        /// Stawka VAT kupna
        /// </summary>
        public int? StawkaVatKupnoId { get; set; }

        /// <summary>
        /// Rodzaj
        /// </summary>
        public int? RodzajId { get; set; }

        /// <summary>
        /// Grupa
        /// </summary>
        public int? GrupaId { get; set; }

        /// <summary>
        /// Niemagazynowaly
        /// </summary>
        public bool Niemagazynowany { get; set; }

        /// <summary>
        /// Nielimitowany
        /// </summary>
        public bool Nielimitowany { get; set; }

        /// <summary>
        /// Czy nowy?
        /// </summary>
        public bool IsNew { get { return this.Id == -1; } }
    }
}
