namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;

    public class OperacjaFinansowaBankowa : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Operacja finansowa dotycząca rachunku bankowego.
        /// REQUIRED_DATA: Id - TAK
        ///                OperacjaFinansowaId - TAK
        /// </summary>
        public int Id { get; set; }
        public int OperacjaFinansowaId { get; set; }
        /// <summary>
        /// KontrahentNazwa and KontrahentRachunek are free-text copies, so they can differ from the
        /// linked contractor's current data.
        /// </summary>
        public string KontrahentNazwa { get; set; }
        public string KontrahentRachunek { get; set; }
        /// <summary>
        /// Optional link to an imported bank transaction. Null for operations entered by hand.
        /// </summary>
        public int? TransactionId { get; set; }

        // Właściwości zewnętrzne
        public virtual OperacjaFinansowa OperacjaFinansowa { get; set; }
        public virtual Transaction Transaction { get; set; }

    }
}
