/*
 * Holds distinct two- or three-letter string codes, one for each asset type.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikSrodkiTrwaleTyp
    {
        public const string SrodekTrwaly = "ST";
        public const string WartoscNiematerialnaLubPrawna = "WNP";
        public const string Wyposazenie = "WYP";
    }
}
