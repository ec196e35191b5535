namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;

    /// <summary>
    /// Join row that lets one contractor hold many addresses, each tagged with a dictionary type.
    /// </summary>
    public class KontrahentAdres : IAuditedEntity
    {
        /// <summary>
        /// BUSINESS:
        ///     Tabela służy do przechowywania podajnych adresów kontrahentów.
        ///     W jednym adresie można przechowywać wiele adresów.
        /// REQUIRED_DATA: 
        ///     Id: tak
        ///     KontrahentId: tak
        ///     AdresId: tak
        ///     TypAdresuId: tak
        /// </summary>

        // Id identyfikacyjne rekordu.
        public int Id { get; set; }

        // Id firmy (kontrahenta) którego dotyczy dany adres (np.: adres siedziby, adres dla wysyłki, itp.).
        public int KontrahentId { get; set; }

        // Id adresu logicznego w systemie, w tym kodu PNA, miejscowości, ulicy, itp.
        public int AdresId { get; set; }

        // Typ adresu slownikowany (np.: podstawowy – siedziby, dodatkowy, korespondencyjny, ishum, itp..).
        public int TypAdresuId { get; set; }



        // Właściwości zewnętrzne
        public virtual Adres Adres { get; set; }

        /// <summary>
        /// Deleting a contractor that still has these rows raises the SQL Server 547 reference
        /// error, which SaveChanges reports as the Polish message.
        /// </summary>
        public virtual Kontrahent Kontrahent { get; set; }

        public virtual Slownik Slownik { get; set; }
    }
}
