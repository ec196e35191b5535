namespace dorvaRel.ORM.Models.Adresy
{
    /// <summary>
    /// Address plus its type. CopyFrom and CopyAdres do not carry TypAdresuId or TypAdresuKod.
    /// </summary>
    public class KontrahentAdres : Adres
    {
        public KontrahentAdres()
        { }

        /// <summary>
        /// Typ Adresu
        /// </summary>
        public int TypAdresuId { get; set; }

        /// <summary>
        /// TypAdresu Kod
        /// </summary>
        public string TypAdresuKod { get; set; }

    }
}//namespace
