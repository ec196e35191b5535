namespace dorvaRel.ORM.Models.Asortyment
{
    /// <summary>
    /// Product row for lists. RodzajIdName and GrupaIdName are filled separately from their ids,
    /// and nothing here keeps them matched.
    /// </summary>
    public class AsortymentList
    {
        /// <summary>
        /// Id asortymentu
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
        /// Rodzaj
        /// </summary>
        public int? RodzajId { get; set; }

        /// <summary>
        /// RodzajIdName
        /// </summary>
        public string RodzajIdName { get; set; }

        /// <summary>
        /// GrupaId
        /// </summary>
        public int? GrupaId { get; set; }

        /// <summary>
        /// GrupaIdName
        /// </summary>
        public string GrupaIdName { get; set; }
    }
}
