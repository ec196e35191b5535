namespace dorvaRel.ORM.Models.Cennik
{
    /// <summary>
    /// A net and gross price pair. Nothing here keeps the two consistent.
    /// </summary>
    public class AsortymentCena
    {
        /// <summary>
        /// Cena netto
        /// </summary>
        public decimal CenaNetto { get; set; }
        /// <summary>
        /// Cena brutto
        /// </summary>
        public decimal CenaBrutto { get; set; }
    }
}//namespace
