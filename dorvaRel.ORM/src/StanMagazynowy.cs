/*
 * A stock row holding a decimal quantity Stan for the MagazynId and AsortymentId pair, with a
 * reference to an Asortyment and a Slownik entry.
 */
namespace dorvaRel.ORM
{
    using dorvaRel.ORM.Audit;
    
    public class StanMagazynowy : IAuditedEntity
    {
        public int Id { get; set; }
        public int MagazynId { get; set; }
        public int AsortymentId { get; set; }
        public decimal Stan { get; set; }
    
        public virtual Asortyment Asortyment { get; set; }
        public virtual Slownik Slownik { get; set; }
    }
}
