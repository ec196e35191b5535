/*
 * A header that groups Slownik entries under a code and a name, with the flags CzySystemowy and
 * CzyRozszerzalny; the constructor starts its entry collection empty, so it is never null on a new
 * header.
 */
using dorvaRel.ORM.Audit;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class SlownikNaglowek : IAuditedEntity
    {
        public SlownikNaglowek()
        {
            this.Slownik = new HashSet<Slownik>();
        }
    
        public int Id { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public bool CzySystemowy { get; set; }
        public bool CzyRozszerzalny { get; set; }
    
        public virtual ICollection<Slownik> Slownik { get; set; }
    }
}
