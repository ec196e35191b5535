namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;
    using System.Collections.Generic;

    /// <summary>
    /// A register can be linked to an import account. ImportLastTransactionId records the last
    /// imported transaction, presumably so later imports can continue from there.
    /// </summary>
    public class RejestrFinansowy : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS: Rejestr dokumentów dokumentujące operacje finansowe.
        /// REQUIRED_DATA: Id - TAK
        ///                TypRejestru - TAK
        ///                Kod - TAK
        ///                Nazwa - TAK
        ///                Numer - TAK
        ///                Saldo - TAK
        ///                RejestrVAT - TAK
        /// </summary>
        public int Id { get; set; }
        public string TypRejestru { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Numer { get; set; }
        /// <summary>
        /// Register balance. It is stored, not computed here, so it must be updated together with
        /// its operations.
        /// </summary>
        public decimal Saldo { get; set; }
        public int? ImportAccountId { get; set; }
        public int? ImportLastTransactionId { get; set; }
        public bool RejestrVAT { get; set; }

        // Właściwości zewnętrzne
        public virtual ICollection<OperacjaFinansowa> OperacjaFinansowa { get; set; }
        public virtual Account Account { get; set; }
        public virtual Transaction Transaction { get; set; }

        public RejestrFinansowy()
        {
            this.OperacjaFinansowa = new HashSet<OperacjaFinansowa>();
        }
    }
}
