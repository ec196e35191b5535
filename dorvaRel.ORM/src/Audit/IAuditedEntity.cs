/*
 * Contract requiring an entity to expose a readable and writable integer Id.
 */
namespace dorvaRel.ORM.Audit
{
    public interface IAuditedEntity
    {
        int Id { get; set; }
    }
}
