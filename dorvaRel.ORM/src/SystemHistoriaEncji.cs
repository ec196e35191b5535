/*
 * One change-history row: for a table name, a row id and a column, it holds the current and
 * previous values as strings, plus the user and timestamps; only DataSystemowa is required, and
 * both entry dates may be null.
 */
using System;

namespace dorvaRel.ORM
{
    public class SystemHistoriaEncji
    {
        public long Id { get; set; }
        public string Tabela { get; set; }
        public int EncjaId { get; set; }
        public string Kolumna { get; set; }
        public string WartoscAktualna { get; set; }
        public string WartoscPoprzednia { get; set; }
        public DateTime? DataUtworzeniaWpisu { get; set; }
        public DateTime? DataModyfikacjiWpisu { get; set; }
        public string Uzytkownik { get; set; }
        public DateTime DataSystemowa { get; set; }
    }
}
