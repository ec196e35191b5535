/*
 * A report model whose Details list holds SprzedazWgKontrahentaLine rows. Each row has a name, a
 * whole-number Ilosc, and net and gross decimal values.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    public class ReportSprzedazWgKontrahenta
    {
        public class SprzedazWgKontrahentaLine
        {
            public string KontrahentNazwa { get; set; }
            public int Ilosc { get; set; }
            public decimal WartoscNetto { get; set; }
            public decimal WartoscBrutto { get; set; }
        }

        public List<SprzedazWgKontrahentaLine> Details { get; set; }
    }
}
