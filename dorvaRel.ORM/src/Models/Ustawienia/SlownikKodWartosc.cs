/*
 * A Slownik entry reduced to a nullable id, a code and a value.
 */
namespace dorvaRel.ORM.Models.Ustawienia
{
    public class SlownikKodWartosc
    {
        public int? Id { get; set; }
        public string Kod { get; set; }
        public string Wartosc { get; set; }
    }
}
