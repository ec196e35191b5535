/*
 * A report model whose Details list holds SprzedazWgAsortymentuLine rows. Each row has a name, a
 * decimal quantity, and net and gross decimal values.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.Reports
{
    public class ReportSprzedazWgAsortymentu
    {
        public class SprzedazWgAsortymentuLine
        {
            public string AsortymentNazwa { get; set; }
            public decimal AsortymentIlosc { get; set; }
            public decimal WartoscNetto { get; set; }
            public decimal WartoscBrutto { get; set; }
        }

        public List<SprzedazWgAsortymentuLine> Details { get; set; }
    }
}
