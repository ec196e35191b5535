/*
 * Extension methods turning a DateTime into integer counts of days or seconds from fixed base
 * dates.
 */
using System;

namespace dorvaRel
{
    public static class DateTimeExt
    {
        private static readonly DateTime DATE_BASE = new DateTime(1800, 12, 28);
        private static readonly DateTime TIME_BASE = new DateTime(1990, 1, 1);

        /// <summary>
        /// Whole days since 28 December 1800; the time of day is ignored.
        /// </summary>
        public static int ToERPXLDate(this DateTime dt)
        {
            return Convert.ToInt32(dt.Date.Subtract(DATE_BASE).TotalDays);
        }

        public static int ToERPXLTime(this DateTime dt)
        {
            // Seconds since midnight 1 January 1990, date included: 2 January 1990 00:00:30 gives
            // 86430.
            return Convert.ToInt32(dt.Subtract(TIME_BASE).TotalSeconds);
        }
    }
}
