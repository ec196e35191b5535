namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.Configuration.Settings;
    using dorvaRel.ORM;
    using System;
    using System.Linq;

    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// Pobiera dokumenty, które nie zostały wprowadzone do ewidencji przychodów
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int[] GetDokumentyNieWpisaneDoEwidencjiPrzychodowByNumerDokumentu(int[] ids)
        {
            using var ctx = BaseRepository.CreateDbContext();

            // Ids in the result are those of documents whose internal and external numbers both
            // fail to match any revenue register entry's accounting document number. A null or
            // empty number counts as unmatched, because the subquery is filtered to empty when the
            // document's own number is blank.
            return ctx.Dokument
                .Where(d =>
                    ids.Contains(d.Id) &&
                    d.NiePodlegaKsiegowaniu != true &&
                    !ctx.ZapisKsiegowyEwPrzychodow.Where(zk => d.NumerWewnetrzny != "" && d.NumerWewnetrzny != null).Select(zk => zk.ZapisKsiegowy.NumerDowoduKsiegowego).Contains(d.NumerWewnetrzny) &&
                    !ctx.ZapisKsiegowyEwPrzychodow.Where(zk => d.NumerZewnetrzny != "" && d.NumerZewnetrzny != null).Select(zk => zk.ZapisKsiegowy.NumerDowoduKsiegowego).Contains(d.NumerZewnetrzny)
                )
                .Select(d => d.Id).ToArray();
        }

        /// <summary>
        /// Pobiera dokumenty, które nie zostały wprowadzone do ewidencji przychodów na podstawie dokumentu z którego się wywodzą albo któe są dedykowane tej ewidencji
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int[] GetDokumentyNieWpisaneDoEwidencjiPrzychodowByDokumentPowiazanyId(int[] ids)
        {
            using var ctx = BaseRepository.CreateDbContext();

            // Matching here is by the register entry's linked document id rather than by document
            // number, so a document counts as entered only if an entry points at it.
            return ctx.Dokument
                .Where(d => 
                    ids.Contains(d.Id) && 
                    d.NiePodlegaKsiegowaniu != true && 
                    !ctx.ZapisKsiegowyEwPrzychodow.Select(zk => zk.ZapisKsiegowy.DokumentPowiazanyId).Contains(d.Id)
                )
                .Select(d => d.Id).ToArray();
        }

        /// <summary>
        /// Pobiera dokumenty, dla których nie istnieje rozrachunek
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int[] GetDokumentyBezRozrachunkuByDokumentRozrachunkuId(int[] ids)
        {
            using var ctx = BaseRepository.CreateDbContext();

            // A document counts as settled when any settlement row names it as its settlement
            // document, whatever that row's amounts are.
            return ctx.Dokument
                .Where(d => 
                    ids.Contains(d.Id) && 
                    !ctx.Rozrachunek.Select(r => r.DokumentRozrachunkuId).Contains(d.Id)
                )
                .Select(d => d.Id).ToArray();
        }

        /// <summary>
        /// Pobiera referencje refSesjiKSeF na podstawie ids dokumentów.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public string[] GetSesjeRefKSeFByDokumentIds(int[] ids)
        {
            using (var ctx = BaseRepository.CreateDbContext())
            {
                // Distinct is applied because several documents can share one session reference;
                // documents without a reference are dropped, so the result can be shorter than ids
                // or empty.
                return ctx.Dokument.Where(w => ids.Contains(w.Id) && !String.IsNullOrEmpty(w.NumerRefSesjiKSeF)).Select(s => s.NumerRefSesjiKSeF).Distinct().ToArray();
            }
        }

        /// <summary>
        /// Oznacza dokument poprzez ustawienie statusu zapłacono na wartość true
        /// </summary>
        /// <param name="id"></param>
        public void OznaczDokumentJakoOplacony(int id)
        {
            using (var ctx = BaseRepository.CreateDbContext())
            {
                // Ustaw jako oznaczony
                ctx.Dokument.Where(w => w.Id == id).Single().Zaplacono = true;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Odnacza dokument jako przekazany do KSeF z danymi refSesjiKSeF oraz skrotu dokumentu.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="srodowiskoKSeF"></param>
        /// <param name="numerRefSesjiKSeF"></param>
        /// <param name="skrotDokumentu"></param>
        /// <param name="numerRefDokKSeF"></param>
        public void OznaczDokumentJakoPrzekazanyDoKSeF(int id, string srodowiskoKSeF, string? numerRefSesjiKSeF = null, string? skrotDokumentu = null, string? numerRefDokKSeF = null)
        {
            using (var ctx = BaseRepository.CreateDbContext())
            {
                // Ustaw jako oznaczony
                Dokument d = ctx.Dokument.Where(w => w.Id == id).Single();

                // Status and environment are always overwritten, while the optional references
                // below are set only when non-empty, so a repeat call without them keeps earlier
                // values.
                d.StatusKSeF = "P";
                d.SrodowiskoKSeF = srodowiskoKSeF;

                if (!String.IsNullOrEmpty(numerRefSesjiKSeF))
                {
                    d.NumerRefSesjiKSeF = numerRefSesjiKSeF;
                }

                if (!String.IsNullOrEmpty(skrotDokumentu))
                {
                    d.HashObrazuXMLKSeF = skrotDokumentu;
                }

                if (!String.IsNullOrEmpty(numerRefDokKSeF))
                {
                    d.NumerRefDokKSeF = numerRefDokKSeF;
                }

                ctx.SaveChanges();
            }
        }
    }
}
