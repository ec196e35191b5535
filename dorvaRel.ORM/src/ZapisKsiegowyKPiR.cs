/*
 * A child row of a ZapisKsiegowy with income, purchase and expense amounts in fixed columns, plus
 * a text description for KosztyDzialalnosciBR. PrzychodRazem and WydatkiRazem are stored fields,
 * and nothing in this class derives them from the other amounts.
 */
using dorvaRel.ORM.Audit;

namespace dorvaRel.ORM
{
    public class ZapisKsiegowyKPiR : IAuditedEntity
    {
        public int Id { get; set; }
        public int ZapisKsiegowyId { get; set; }
        public decimal PrzychodSprzedazTowarowIUslug { get; set; }
        public decimal PrzychodPozostale { get; set; }
        public decimal PrzychodRazem { get; set; }
        public decimal ZakupyTowarow { get; set; }
        public decimal ZakupyKosztyUboczne { get; set; }
        public decimal WydatkiWynagrodzenia { get; set; }
        public decimal WydatkiPozostale { get; set; }
        public decimal WydatkiRazem { get; set; }
        public decimal Inne { get; set; }
        public decimal KosztyDzialalnosciBR { get; set; }
        public string KosztyDzialalnosciBROpis { get; set; }
    
        public virtual ZapisKsiegowy ZapisKsiegowy { get; set; }
    }
}
