/*
 * Holds one audit entry as plain data: a state, an entity id, a table and column name, the new and
 * previous values as text, and two nullable timestamps.
 */
using System;

namespace dorvaRel.ORM.Audit
{
    public class AuditLog
    {
        public string State { get; set; }
        public int EncjaId { get; set; }
        public string Tabela { get; set; }
        public string Kolumna { get; set; }
        public string WartoscAktualna { get; set; }
        public string WartoscPoprzednia { get; set; }
        public DateTime? DataUtworzeniaWpisu { get; set; }
        public DateTime? DataModyfikacjiWpisu { get; set; }
    }
}
