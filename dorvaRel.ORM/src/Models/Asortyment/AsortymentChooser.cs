namespace dorvaRel.ORM.Models.Asortyment
{
    /// <summary>
    /// Minimal product row holding only id, symbol and name.
    /// </summary>
    public class AsortymentChooser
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
    }
}
