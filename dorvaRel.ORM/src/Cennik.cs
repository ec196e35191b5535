/*
 * One Cennik row per Asortyment, with price list kind and unit. CenaNetto and CenaBrutto are both
 * stored, and nothing here works out one from the other; all three ids are required.
 */
using dorvaRel.ORM.Audit;
using System;

namespace dorvaRel.ORM
{
    public class Cennik : IAuditedEntity
    {
        public int Id { get; set; }
        public int AsortymentId { get; set; }
        public int RodzajCennikaId { get; set; }
        public int JednostkaMiaryId { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public DateTime DataAktualizacji { get; set; }

        public virtual Asortyment Asortyment { get; set; }
        public virtual Slownik SlownikJednostkaMiary { get; set; }
        public virtual Slownik SlownikRodzajCennika { get; set; }
    }
}
