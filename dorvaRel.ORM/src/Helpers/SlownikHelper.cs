/*
 * Extension methods for Slownik lists: one prepends an empty choice, the other filters and sorts
 * entries by Pozycja.
 */
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Helpers
{
    using dorvaRel.ORM.Models.Ustawienia;
    public static class SlownikHelper
    {
        public static List<Slownik> MakeNullable(this List<Slownik> list, string nullText = "(Nieokreślony)")
        {
            // Mutates the caller's list in place, adding an entry with null Id.
            list.Insert(0, new Slownik { Id = default(int?), Wartosc = nullText });
            return list;
        }
        public static List<Slownik> OrderByPozycja(this List<Slownik> list, bool showAll = true)
        {
            list = list.Where(w =>
            {
                if (!showAll)
                {
                    // Pozycja -1 hides an entry only when showAll is false.
                    return w.Pozycja != -1;
                }

                return true;
            }).OrderBy(o => o.Pozycja != null).ThenBy(o => o.Pozycja).ThenBy(o => o.Wartosc).ToList();

            return list;
        }
    }
}
