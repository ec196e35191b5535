/*
 * Stores a whole file as bytes together with its folder, name, size and date. RozmiarPliku is a
 * separate value and is not computed from ZawartoscPliku.
 */
using dorvaRel.ORM.Audit;
using System;

namespace dorvaRel.ORM
{
    public class Archiwum : IAuditedEntity
    {
        /// <summary>
        /// Column name and 250-character limit for Opis.
        /// </summary>
        public struct Columns
        {
            public static string Opis = "opis";
            public static int OpisMaxLength = 250;
        }

        public int Id { get; set; }
        public DateTime DataDodania { get; set; }
        public string Folder { get; set; }
        public string NazwaPliku { get; set; }
        public byte[] ZawartoscPliku { get; set; }
        public int RozmiarPliku { get; set; }
        public string Opis { get; set; }
    }
}
