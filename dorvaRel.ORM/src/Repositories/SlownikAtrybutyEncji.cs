/*
 * Holds one-letter string codes, one for each entity named in the comments below.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikAtrybutyEncji
    {
        //Encja: Kontrahent
        public const string Kontrahent = "K";

        //Encja: Dokument
        public const string Dokument = "D";
    }
}
