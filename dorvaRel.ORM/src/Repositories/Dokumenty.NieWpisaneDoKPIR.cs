using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;


namespace dorvaRel.ORM.Repositories
{
    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// Metoda zwraca tablicę  dokumentów  o numerach których szukamy i które nie są zaksięgowane do KPiR
        /// </summary>
        public int[] GetDokumentyNieWpisaneDoKPIRByNumerDokumentu(int[] ids)
        {
            // ToArray runs the query before the context is disposed. An empty ids array returns an
            // empty array.
            using (var ctx = CreateDbContext())
            {
                // A null booking flag counts as bookable. Each subquery filters on the document's
                // own number, so a null or empty number yields no rows and never excludes the
                // document; otherwise a document is excluded if either its internal or external
                // number matches a ledger proof number.
                return ctx.Dokument.Where(d => ids.Contains(d.Id) && d.NiePodlegaKsiegowaniu != true && !ctx.ZapisKsiegowyKPiR.Where(zk => d.NumerWewnetrzny != "" && d.NumerWewnetrzny != null).Select(zk => zk.ZapisKsiegowy.NumerDowoduKsiegowego).Contains(d.NumerWewnetrzny) && !ctx.ZapisKsiegowyKPiR.Where(zk => d.NumerZewnetrzny != "" && d.NumerZewnetrzny != null).Select(zk => zk.ZapisKsiegowy.NumerDowoduKsiegowego).Contains(d.NumerZewnetrzny)).Select(d => d.Id).ToArray();
            }
        }

        /// <summary>
        /// Metoda zwraca tablicę  dokumentów ids,  o numerach których szukamy, które nie są zaksięgowane do KPiR ani wskazane jako dokument powiązany w zapisie KPiR
        /// </summary>
        public int[] GetDokumentyNieWpisaneDoKPIRByDokumentPowiazanyId(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                return ctx.Dokument.Where(d => ids.Contains(d.Id) && d.NiePodlegaKsiegowaniu != true && !ctx.ZapisKsiegowyKPiR.Select(zk => zk.ZapisKsiegowy.DokumentPowiazanyId).Contains(d.Id)).Select(d => d.Id).ToArray();
            }
        }
    }
}
