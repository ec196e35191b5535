/*
 * Extension methods read a column from a data record by name or by ordinal, returning default(T)
 * for a database null and otherwise casting the raw value straight to T.
 */
using System.Data;

namespace dorvaRel.ORM.Helpers
{
    public static class ADOHelpers
        {
        public static T GetValueOrDefault<T>(this IDataRecord row, string fieldName)
            {
            int ordinal = row.GetOrdinal(fieldName);
            return GetValueOrDefault<T>(row, ordinal);
            }

        public static T GetValueOrDefault<T>(this IDataRecord row, int ordinal)
            {
            return row.IsDBNull(ordinal) ? default(T) : (T)row.GetValue(ordinal);
            }
        }
    }
