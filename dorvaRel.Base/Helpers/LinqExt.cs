using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.Base.Helpers
{
    /// <summary>
    /// Rozszerzenia zapytań LINQ.
    /// </summary>
    public static class LinqExt
    {
        /// <summary>
        /// Ogranicza wynik do take pierwszych wierszy; przy take == null zwraca całe zapytanie.
        /// </summary>
        public static IQueryable<T> TakeIfNotNull<T>(this IQueryable<T> query, int? take)
        {
            return take.HasValue ? query.Take(take.Value) : query;
        }

        /// <summary>
        /// Wykonuje akcję dla każdego elementu sekwencji.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        /// <summary>
        /// Porządkuje elementy w kolejności identyfikatorów podanych w klauzuli IN.
        /// </summary>
        public static IOrderedEnumerable<T> OrderByInIntClause<T>(this IEnumerable<T> source, Func<T, int> keySelector, int[] ids)
        {
            return source.OrderBy(keySelector, new InClauseIntComparer<int>(ids));
        }

        /// <summary>
        /// Płytka kopia listy: nowa lista z tymi samymi elementami.
        /// </summary>
        public static List<T> Clone<T>(this List<T> list)
        {
            return new List<T>(list);
        }

        /// <summary>
        /// Porównuje wartości wg ich pozycji w tablicy klauzuli IN; wartości spoza niej idą na koniec.
        /// </summary>
        public class InClauseIntComparer<T> : IComparer<T>
        {
            private readonly T[] _ids;

            public InClauseIntComparer(T[] ids)
            {
                _ids = ids;
            }

            public int Compare(T x, T y)
            {
                return Position(x).CompareTo(Position(y));
            }

            private int Position(T value)
            {
                int index = Array.IndexOf(_ids, value);
                return index < 0 ? int.MaxValue : index;
            }
        }
    }
}
