namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;

    /// <summary>
    /// Each row is one contact value of a dictionary-typed kind for a single contractor. CzyGlowny
    /// marks the default contact within that type.
    /// </summary>
    public class KontrahentKontakt : IAuditedEntity
    {
        // Id identyfikacyjne rekordu.
        public int Id { get; set; }

        // ID typu kontaktu
        public int TypKontaktuId { get; set; }

        // Wartość kontaktu
        public string Wartosc { get; set; }

        // Wartość na true określa domyślny kontakt występujący w danym typie kontaktu.
        public bool CzyGlowny { get; set; }

        // Id kontrahenta, którego dotyczy kontakt.
        public int KontahentId { get; set; }

        // Właściwości zewnetrzne
        public virtual Slownik SlownikTypKontaktu { get; set; }
        /// <summary>
        /// The key column is spelled KontahentId. It must keep that spelling because it matches the
        /// mapped column.
        /// </summary>
        public virtual Kontrahent Kontrahent { get; set; }
    }
}
