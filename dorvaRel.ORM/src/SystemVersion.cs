/*
 * A version row with an optional number and an optional date.
 */
using System;

namespace dorvaRel.ORM
{
    public class SystemVersion
    {
        public int systemVersionId { get; set; }
        public Nullable<long> systemVersionNumer { get; set; }
        public Nullable<DateTime> systemVersionData { get; set; }
    }
}
