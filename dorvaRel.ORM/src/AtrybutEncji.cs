/*
 * Attaches a text Wartosc to any record, which is identified by the TypEncji name and the EncjaId
 * key rather than by a foreign key.
 */
using dorvaRel.ORM.Audit;

namespace dorvaRel.ORM
{
    public class AtrybutEncji : IAuditedEntity
    {
        public int Id { get; set; }
        public string TypEncji { get; set; }
        public int EncjaId { get; set; }
        public int TypAtrybutuId { get; set; }
        public string Wartosc { get; set; }

        public virtual Slownik Slownik { get; set; }
    }
}
