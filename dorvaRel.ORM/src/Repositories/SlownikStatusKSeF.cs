/*
 * Holds status codes as strings, so "0" and "1" are text, not numbers.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikStatusKSeF
    {
        public const string NiePrzekazana = "0";
        public const string Przekazana = "P";
        public const string Bledna = "B";
        public const string Wystawiona = "1";
    }
}
