/*
 * A child row of a ZapisKsiegowy, linked by ZapisKsiegowyId, holding one decimal amount per rate
 * column. The columns are not nullable, so each reads 0 on a new row, and unused rates stay 0
 * rather than null.
 */
using dorvaRel.ORM.Audit;

namespace dorvaRel.ORM
{
    public class ZapisKsiegowyEwPrzychodow : IAuditedEntity
    {
        public int Id { get; set; }
        public int ZapisKsiegowyId { get; set; }
        public decimal PrzychodStawka20_00 { get; set; }
        public decimal PrzychodStawka17_00 { get; set; }
        public decimal PrzychodStawka8_50 { get; set; }
        public decimal PrzychodStawka5_50 { get; set; }
        public decimal PrzychodStawka3_00 { get; set; }
        public decimal PrzychodStawka10_00 { get; set; }
        public decimal PrzychodStawka15_00 { get; set; }
        public decimal PrzychodStawka12_50 { get; set; }
        public decimal PrzychodStawka14_00 { get; set; }
        public decimal PrzychodStawka12_00 { get; set; }
    
        public virtual ZapisKsiegowy ZapisKsiegowy { get; set; }
    }
}
