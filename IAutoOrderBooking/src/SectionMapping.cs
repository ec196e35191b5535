namespace IAutoOrderBooking
{
    /// <summary>
    /// Przypisanie statusu zamówienia przed zaksięgowaniem wpłaty do statusu po zaksięgowaniu.
    /// </summary>
    public class SectionMapping
    {
        /// <summary>
        /// Wpłaty są księgowane na zamówieniach w tym statusie.
        /// </summary>
        public bool BookTransactionInSection { get; set; }
        public string SectionBeforeBooking { get; set; }
        public string SectionAfterBooking { get; set; }
    }
}
