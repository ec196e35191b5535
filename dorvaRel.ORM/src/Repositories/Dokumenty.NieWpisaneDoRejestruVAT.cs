/*
 * Narrows a caller's list of document ids to those that may still need a VAT register entry, using
 * one of two ways to match a document to the VAT register. Each query runs in its own context,
 * created and disposed per call.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// Keeps an id only if its document exists, is not flagged to skip VAT deduction, and
        /// neither its internal nor its external number appears as a register NumerDokumentu.
        /// </summary>
        public int[] GetDokumentyNieWpisaneDoRejestruVatByNumerDokumentu(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                return ctx.Dokument
                    .Where(d =>
                        ids.Contains(d.Id) && 
                        d.NieOdliczajVAT != true &&
                        !ctx.RejestrVAT.Where(rv =>
                            d.NumerWewnetrzny != "" &&
                            d.NumerWewnetrzny != null).Select(rv => rv.NumerDokumentu).Contains(d.NumerWewnetrzny) &&
                        !ctx.RejestrVAT.Where(rv =>
                            d.NumerZewnetrzny != "" &&
                            d.NumerZewnetrzny != null).Select(rv => rv.NumerDokumentu).Contains(d.NumerZewnetrzny)
                    )
                    .Select(d => d.Id)
                    .ToArray();
            }
        }

        /// <summary>
        /// Matches by link instead of number: drops any document whose id appears as some register
        /// entry's DokumentPowiazanyId.
        /// </summary>
        public int[] GetDokumentyNieWpisaneDoRejestruVatByDokumentPowiazanyId(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                // ToArray runs the query before the using block disposes the context.
                return ctx.Dokument
                    .Where(d =>
                        ids.Contains(d.Id) &&
                        d.NieOdliczajVAT != true &&
                        !ctx.RejestrVAT.Select(rv => rv.DokumentPowiazanyId).Contains(d.Id)
                        )
                    .Select(d => d.Id)
                    .ToArray();
            }
        }
    }
}
