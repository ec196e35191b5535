/*
 * Has the same fields as ArchiwumDetails except the file bytes, so listings carry metadata without
 * contents.
 */
using System;

namespace dorvaRel.ORM.Models.Archiwum
{
    public class ArchiwumList
    {
        public int Id { get; set; }

        public DateTime DataDodania { get; set; }

        public string Folder { get; set; }

        public string NazwaPliku { get; set; }

        public int RozmiarPliku { get; set; }

        public string Opis { get; set; }
    }
}
