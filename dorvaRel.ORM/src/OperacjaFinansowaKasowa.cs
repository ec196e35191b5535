namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;

    /// <summary>
    /// Cash-side detail row of an OperacjaFinansowa. It holds only the link to the parent
    /// operation.
    /// </summary>
    public class OperacjaFinansowaKasowa : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Operacja finansowa dotycząca rachunku kasowego.
        /// REQUIRED_DATA: Id - TAK
        ///                OperacjaFinansowaId - TAK
        /// </summary>
        public int Id { get; set; }
        public int OperacjaFinansowaId { get; set; }

        // Właściwości zewnętrzne
        public virtual OperacjaFinansowa OperacjaFinansowa { get; set; }
    }
}
