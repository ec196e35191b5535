/*
 * Holds distinct one-letter string codes, one for each fixed asset state constant.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikSrodkiTrwaleStan
    {
        public const string WUzyciu = "U";
        public const string Zlikwidowany = "L"; // liquidatedFixedAsset(wartość trwała, która została zlikwidowana).
        public const string Zbyty = "Z";
    }
}
