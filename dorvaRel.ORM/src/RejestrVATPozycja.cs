namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;

    /// <summary>
    /// One rate line of a VAT register entry. KwotaBrutto is stored, not computed from KwotaNetto
    /// and PodatekVat.
    /// </summary>
    public class RejestrVATPozycja : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Operacje na rejestrze VAT w ramach momentu obliczenia VAT w chwili wystawienia faktury.
        /// REQUIRED_DATA: Id - TAK
        ///                RejestrVATId - TAK
        ///                KwotaNetto - TAK
        ///                PodatekVat - TAK
        ///                KwotaBrutto - TAK
        /// </summary>
        public int Id { get; set; }
        public int RejestrVATId { get; set; }
        public decimal KwotaNetto { get; set; }
        /// <summary>
        /// StawkaVatId links to the dictionary entry. StawkaVat keeps the numeric rate itself.
        /// </summary>
        public int? StawkaVatId { get; set; }
        public decimal? StawkaVat { get; set; }
        public decimal PodatekVat { get; set; }
        public decimal KwotaBrutto { get; set; }
        public string PrzedmiotOpodatkowaniaOpis { get; set; }

        // Właściwości zewnętrzne
        public virtual RejestrVAT RejestrVAT { get; set; }
        public virtual Slownik Slownik { get; set; }
    }
}
