/*
 * Holds distinct one-letter string codes, one for each KSeF environment constant.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikSrodowiskoKSeF
    {
        public const string Testowe = "T";
        public const string Demo = "D";
        public const string Produkcyjne = "P";
    }
}
