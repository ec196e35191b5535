/*
 * Suggests a KsiegujNaPozycji value for a document line by reusing it from the newest earlier
 * document of the same type that holds a matching line. A line matches on AsortymentId when one is
 * set, otherwise on Nazwa. When kontrahentId is given, that contractor's documents are searched
 * first, falling back to every contractor's documents if none yields a value.
 */
using System;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.Dokumenty;
    public partial class Dokumenty : BaseRepository
    {
        public int? GetAutopodpowiedzKsiegowoscKolumnaKPIR(int dokumentTypId, DokumentPozycja dokumentPozycja,  int? kontrahentId)
        {
            using (var ctx = CreateDbContext())
            {
                int? result = null;
                // AsortymentId takes precedence, so when it is set Nazwa is never consulted.
                if (dokumentPozycja.AsortymentId != null)
                {
                    int? asortymentId = dokumentPozycja.AsortymentId;

                    if (kontrahentId != null)
                    {
                        // Highest Id counts as newest. Filtering out null KsiegujNaPozycji means a
                        // newer document without a value cannot hide an older one: with ids 7
                        // (null) and 5 (value 3), 3 is returned.
                        result = ctx.Dokument
                            .Where(d => d.TypDokumentuId == dokumentTypId
                                        && d.KontrahentId == kontrahentId
                                        && d.KsiegujNaPozycji != null
                                        && d.DokumentPozycja.Select(dp => dp.AsortymentId).Contains(asortymentId)
                                        )
                            .OrderByDescending(d => d.Id)
                            .Select(d => d.KsiegujNaPozycji)
                            .FirstOrDefault();
                    }
                    // Also reached when kontrahentId is null, because result is still null then,
                    // so the global search serves both as fallback and as the only search.
                    if(result == null)
                    {
                        result = ctx.Dokument
                            .Where(d => d.TypDokumentuId == dokumentTypId
                                        && d.KsiegujNaPozycji != null
                                        && d.DokumentPozycja.Select(dp => dp.AsortymentId).Contains(asortymentId)
                                        )
                            .OrderByDescending(d => d.Id)
                            .Select(d => d.KsiegujNaPozycji)
                            .FirstOrDefault();
                    }
                }
                else
                {
                    // Folding null into an empty string lets the single check below reject both,
                    // so an unnamed line without AsortymentId gets no suggestion.
                    string asortymentNazwa = dokumentPozycja.Nazwa ?? "";

                    if (!String.IsNullOrEmpty(asortymentNazwa))
                    {
                        if (kontrahentId != null)
                        {
                            result = ctx.Dokument
                                .Where(d => d.TypDokumentuId == dokumentTypId
                                            && d.KontrahentId == kontrahentId
                                            && d.KsiegujNaPozycji != null
                                            && d.DokumentPozycja.Select(dp => dp.Nazwa).Contains(asortymentNazwa)
                                            )
                                .OrderByDescending(d => d.Id)
                                .Select(d => d.KsiegujNaPozycji)
                                .FirstOrDefault();
                        }
                        if (result == null)
                        {
                            result = ctx.Dokument
                                .Where(d => d.TypDokumentuId == dokumentTypId
                                            && d.KsiegujNaPozycji != null
                                            && d.DokumentPozycja.Select(dp => dp.Nazwa).Contains(asortymentNazwa)
                                            )
                                .OrderByDescending(d => d.Id)
                                .Select(d => d.KsiegujNaPozycji)
                                .FirstOrDefault();
                        }
                    }
                }
                // Null when no document of this type has a matching line with a value.
                return result;          
            }

        }
    }
}
