/*
 * Suggests a business-operation kind for a document line by reusing the kind stored on the newest
 * earlier document of the same type that contains the same item. It matches by item id when the
 * line has one and otherwise by the line's name. At each step it first looks only at the given
 * counterparty's documents, then at all documents. Returns null when nothing matches or the line
 * has neither id nor name.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using dorvaRel.ORM.Models;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.Dokumenty;
    public partial class Dokumenty : BaseRepository
    {

        /// <summary>
        /// Zwraca RodzajOperacjiGospodarczejId ostatniego dokumentu danego typu zawierającego asortyment z pozycji dokumentu, szukając najpierw po id asortymentu, a gdy go brak - po nazwie pozycji.
        /// Uwzględnia poprzednie transakcje od kontrahenta dla tego typu dokumentu.
        /// </summary>
        public int? GetAutopodpowiedzKsiegowoscRodzajOperacjiGospodarczejId(int dokumentTypId, DokumentPozycja dokumentPozycja, int? kontrahentId)
        {

            // Each call opens its own context, which is disposed before the method returns.
            using (var db = CreateDbContext())
            {

                // Stays null if no query finds a match; a null here also triggers the wider
                // fallback query.
                int? result = null;

                if (dokumentPozycja.AsortymentId != null)
                {
                    var asortymentId = dokumentPozycja.AsortymentId.Value;
                    //najpierw uwzględniamy poprzednie transakcje od kontrahenta
                    if (kontrahentId != null)
                    {
                        // "Newest" means highest Id, not a date. Documents with a null operation
                        // kind are filtered out, so a null from FirstOrDefault means no document
                        // matched.
                        result = db.Dokument
                            .Where(d => d.TypDokumentuId == dokumentTypId && d.KontrahentId == kontrahentId && d.RodzajOperacjiGospodarczejId != null && d.DokumentPozycja.Select(dp => dp.AsortymentId).Contains(asortymentId))
                            .OrderByDescending(d => d.Id)
                            .Select(d => d.RodzajOperacjiGospodarczejId)
                            .FirstOrDefault();
                    }
                    // Runs when no counterparty was given or the counterparty query found nothing.
                    if (result == null)
                    {
                        result = db.Dokument
                            .Where(d => d.TypDokumentuId == dokumentTypId && d.RodzajOperacjiGospodarczejId != null && d.DokumentPozycja.Select(dp => dp.AsortymentId).Contains(asortymentId))
                            .OrderByDescending(d => d.Id)
                            .Select(d => d.RodzajOperacjiGospodarczejId)
                            .FirstOrDefault();
                    }
                }
                else
                {
                    // A null name becomes empty and is skipped, so a line with no item id and no
                    // name returns null without any query.
                    var asortymentNazwa = dokumentPozycja.Nazwa ?? "";
                    if (!String.IsNullOrEmpty(asortymentNazwa))
                    {
                        if (kontrahentId != null)
                        {
                            // Matches documents with at least one line whose name equals this
                            // line's name.
                            result = db.Dokument
                                .Where(d => d.TypDokumentuId == dokumentTypId && d.KontrahentId == kontrahentId && d.RodzajOperacjiGospodarczejId != null && d.DokumentPozycja.Select(dp => dp.Nazwa).Contains(asortymentNazwa))
                                .OrderByDescending(d => d.Id)
                                .Select(d => d.RodzajOperacjiGospodarczejId)
                                .FirstOrDefault();
                        }
                        // Same counterparty-first fallback as the id branch.
                        if (result == null)
                        {
                            result = db.Dokument
                                .Where(d => d.TypDokumentuId == dokumentTypId && d.RodzajOperacjiGospodarczejId != null && d.DokumentPozycja.Select(dp => dp.Nazwa).Contains(asortymentNazwa))
                                .OrderByDescending(d => d.Id)
                                .Select(d => d.RodzajOperacjiGospodarczejId)
                                .FirstOrDefault();
                        }
                    }
                }

                return result;
            }
        }
    }
}
