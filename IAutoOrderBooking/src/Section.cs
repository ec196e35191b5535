namespace IAutoOrderBooking
{
    /// <summary>
    /// Status (sekcja) zamówienia w systemie zewnętrznym.
    /// </summary>
    public class Section
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public bool IsPaid { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
