/*
 * Describes one archived file with its bytes; RozmiarPliku is set separately and is not derived
 * from ZawartoscPliku here.
 */
using System;

namespace dorvaRel.ORM.Models.Archiwum
{
    public class ArchiwumDetails
    {
        public int Id { get; set; }

        public DateTime DataDodania { get; set; }

        public string Folder { get; set; }

        public string NazwaPliku { get; set; }

        public byte[] ZawartoscPliku { get; set; }

        public int RozmiarPliku { get; set; }

        public string Opis { get; set; }
    }
}
