/*
 * Reads and writes two kinds of money rows, Rozrachunek and Rozliczenie, where a Rozliczenie may
 * point at one Rozrachunek through RozrachunekId. Each method opens its own context from
 * CreateDbContext, does its work and disposes it, so no state is kept between calls and every
 * write goes out in a single SaveChanges call. Both kinds hold Kwota and KwotaVAT split into a
 * settled part (Rozliczona) and a remaining part (Pozostala). The methods that link, unlink or
 * change settlements recompute the Rozrachunek's Pozostala as total minus Rozliczona. Details
 * objects carry data in and out, and the Add methods write the generated Id back onto them.
 */
using dorvaRel.ORM.Models.Rozrachunki;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static dorvaRel.ORM.Models.Rozrachunki.RozliczenieDetails;

namespace dorvaRel.ORM.Repositories
{
    /// <summary>
    /// Repository that gets its database contexts from CreateDbContext in BaseRepository; it has no
    /// fields of its own.
    /// </summary>
    public class Rozrachunki : BaseRepository
    {
        /// <summary>
        /// Projects the row into a RozrachunekDetails inside the query, so the caller gets a plain
        /// object rather than a tracked entity; returns null when no row has this id.
        /// </summary>
        public RozrachunekDetails GetRozrachunekById(int id)
        {
            using (var entities = CreateDbContext())
            {
                return entities.Rozrachunek
                      .Where(rozrach => rozrach.Id == id)
                      .Select(rozrach => new RozrachunekDetails()
                      {
                          Id = rozrach.Id,
                          DataRozrachunku = rozrach.DataRozrachunku,
                          DokumentRozrachunkuId = rozrach.DokumentRozrachunkuId,
                          KontrahentId = rozrach.KontrahentId,
                          Kwota = rozrach.Kwota,
                          KwotaVAT = rozrach.KwotaVAT,
                          KwotaPozostala = rozrach.KwotaPozostala,
                          KwotaVATPozostala = rozrach.KwotaVATPozostala,
                          KwotaRozliczona = rozrach.KwotaRozliczona,
                          KwotaVATRozliczona = rozrach.KwotaVATRozliczona,
                          NumerDokumentuRozrachunku = rozrach.NumerDokumentuRozrachunku,
                          RodzajRozrachunku = rozrach.RodzajRozrachunku,
                          TerminPlatnosci = rozrach.TerminPlatnosci
                      })
                      .SingleOrDefault();
            }
        }

        /// <summary>
        /// Same pattern as GetRozrachunekById for a Rozliczenie: a projected RozliczenieDetails, or
        /// null when the id is unknown.
        /// </summary>
        public RozliczenieDetails GetRozliczenieById(int id)
        {
            using (var entities = CreateDbContext())
            {
                return entities.Rozliczenie
                      .Where(rozlicz => rozlicz.Id == id)
                      .Select(rozlicz => new RozliczenieDetails()
                      {
                          Id = rozlicz.Id,
                          DataRozliczenia = rozlicz.DataRozliczenia,
                          KontrahentId = rozlicz.KontrahentId,
                          Kwota = rozlicz.Kwota,
                          KwotaVAT = rozlicz.KwotaVAT,
                          KwotaPozostala = rozlicz.KwotaPozostala,
                          KwotaVATPozostala = rozlicz.KwotaVATPozostala,
                          KwotaRozliczona = rozlicz.KwotaRozliczona,
                          KwotaVATRozliczona = rozlicz.KwotaVATRozliczona,
                          NumerDokumentuRozliczenia = rozlicz.NumerDokumentuRozliczenia,
                          OperacjaFinansowaId = rozlicz.OperacjaFinansowaId,
                          RodzajRozliczenia = rozlicz.RodzajRozliczenia,
                          RozrachunekId = rozlicz.RozrachunekId,
                          Tytulem = rozlicz.Tytulem
                      })
                      .SingleOrDefault();
            }
        }

        /// <summary>
        /// Builds one list mixing Rozrachunek and Rozliczenie rows, with each filter group switched
        /// on by its by... flag. With byDataPowstania set, a null dataOd or dataDo drops that
        /// bound, and rows with no date pass. With byKontrahent set, a null kontrahentId matches
        /// every contractor. With byStatusRozliczenia set, the three status flags are OR'ed: all
        /// three false removes every row, and several true return their union.
        /// </summary>
        public List<RozrachunekRozliczenieList> GetRozrachunekRozliczenieListByParams
                    (bool byDataPowstania, DateTime? dataOd, DateTime? dataDo
                    , bool byKontrahent, int? kontrahentId
                    , bool byStatusRozliczenia, bool calkowicieRozliczone, bool czesciowoRozliczone, bool nierozliczone)
        {
            // q1 and q2 are only query definitions here; nothing runs against the database until
            // ToList at the end.
            using (var entities = CreateDbContext())
            {
                // Rozrachunek rows whose RodzajRozrachunku is "N" have all four projected amounts
                // negated, so Kwota 250 becomes -250, while other kinds keep their sign. Status
                // buckets: fully settled means both remaining amounts are zero; partly settled
                // means net or VAT has something remaining and something settled; not settled
                // means nothing was settled in net and in VAT. A row with Kwota 0 and nothing
                // settled has Pozostala 0 and Rozliczona 0, so it falls into both the fully and
                // the not-settled bucket.
                var q1 = entities.Rozrachunek
                          .Where(rozrach => (
                              (!byDataPowstania || rozrach.DataRozrachunku == null || rozrach.DataRozrachunku >= dataOd.Value || !dataOd.HasValue) &&
                              (!byDataPowstania || rozrach.DataRozrachunku == null || rozrach.DataRozrachunku <= dataDo.Value || !dataDo.HasValue)
                          )
                          &&
                          (
                              (!byKontrahent) ||
                              (rozrach.KontrahentId == kontrahentId.Value) ||
                              (!kontrahentId.HasValue)
                          )
                          &&
                          (
                              (!byStatusRozliczenia) ||
                              (rozrach.KwotaPozostala == 0 && rozrach.KwotaVATPozostala == 0 && calkowicieRozliczone) ||
                              (
                                  ((rozrach.KwotaPozostala > 0 && rozrach.KwotaRozliczona > 0) ||
                                  (rozrach.KwotaVATPozostala > 0 && rozrach.KwotaVATRozliczona > 0))
                                  && czesciowoRozliczone
                              ) ||
                              (rozrach.KwotaRozliczona == 0 &&
                                  rozrach.KwotaVATRozliczona == 0 &&
                                  nierozliczone
                              )
                          )
                          )
                          .Select(rozrach => new RozrachunekRozliczenieList()
                          {
                              DataRozrachunkuRozliczenia = rozrach.DataRozrachunku,
                              Id = rozrach.Id,
                              KontrahentId = rozrach.KontrahentId,
                              KontrahentNazwa = rozrach.Kontrahent.Nazwa ?? "",
                              Kwota = rozrach.RodzajRozrachunku == "N" ? -1 * rozrach.Kwota : rozrach.Kwota,
                              KwotaVAT = rozrach.RodzajRozrachunku == "N" ? -1 * rozrach.KwotaVAT : rozrach.KwotaVAT,
                              KwotaPozostala = rozrach.RodzajRozrachunku == "N" ? -1 * rozrach.KwotaPozostala : rozrach.KwotaPozostala,
                              KwotaVATPozostala = rozrach.RodzajRozrachunku == "N" ? -1 * rozrach.KwotaVATPozostala : rozrach.KwotaVATPozostala,
                              NumerDokumentuRozrachunkuRozliczenia = rozrach.NumerDokumentuRozrachunku ?? "",
                              RodzajRozrachunkuRozliczenia = rozrach.RodzajRozrachunku,
                              TerminPlatnosciRozrachunku = rozrach.TerminPlatnosci
                          });

                // Same filters as q1, applied to Rozliczenie and dated by DataRozliczenia. Here
                // the sign flips for RodzajRozliczenia "SZ", and TerminPlatnosciRozrachunku is
                // always null. Ids come from two tables, so an Id alone does not say which kind a
                // list entry is; RodzajRozrachunkuRozliczenia does.
                var q2 = entities.Rozliczenie
                          .Where(rozlicz => (
                              (!byDataPowstania || rozlicz.DataRozliczenia == null || rozlicz.DataRozliczenia >= dataOd.Value || !dataOd.HasValue) &&
                              (!byDataPowstania || rozlicz.DataRozliczenia == null || rozlicz.DataRozliczenia <= dataDo.Value || !dataDo.HasValue)
                          )
                          &&
                          (
                              (!byKontrahent) ||
                              (rozlicz.KontrahentId == kontrahentId.Value) ||
                              (!kontrahentId.HasValue)
                          )
                          &&
                          (
                              (!byStatusRozliczenia) ||
                              (rozlicz.KwotaPozostala == 0 && rozlicz.KwotaVATPozostala == 0 && calkowicieRozliczone) ||
                              (
                                  ((rozlicz.KwotaPozostala > 0 && rozlicz.KwotaRozliczona > 0) ||
                                  (rozlicz.KwotaVATPozostala > 0 && rozlicz.KwotaVATRozliczona > 0))
                                  && czesciowoRozliczone
                              ) ||
                              (rozlicz.KwotaRozliczona == 0 &&
                                  rozlicz.KwotaVATRozliczona == 0 &&
                                  nierozliczone
                              )
                          )
                          )
                          .Select(rozlicz => new RozrachunekRozliczenieList()
                          {
                              DataRozrachunkuRozliczenia = rozlicz.DataRozliczenia,
                              Id = rozlicz.Id,
                              KontrahentId = rozlicz.KontrahentId,
                              KontrahentNazwa = rozlicz.Kontrahent.Nazwa ?? "",
                              Kwota = rozlicz.RodzajRozliczenia == "SZ" ? -1 * rozlicz.Kwota : rozlicz.Kwota,
                              KwotaVAT = rozlicz.RodzajRozliczenia == "SZ" ? -1 * rozlicz.KwotaVAT : rozlicz.KwotaVAT,
                              KwotaPozostala = rozlicz.RodzajRozliczenia == "SZ" ? -1 * rozlicz.KwotaPozostala : rozlicz.KwotaPozostala,
                              KwotaVATPozostala = rozlicz.RodzajRozliczenia == "SZ" ? -1 * rozlicz.KwotaVATPozostala : rozlicz.KwotaVATPozostala,
                              NumerDokumentuRozrachunkuRozliczenia = rozlicz.NumerDokumentuRozliczenia ?? "",
                              RodzajRozrachunkuRozliczenia = rozlicz.RodzajRozliczenia,
                              TerminPlatnosciRozrachunku = null
                          });
                // Union has set semantics, so two projected entries equal in every member appear
                // once. ToList runs the query while the context is still open; after the using
                // block ends, the query could no longer run.
                return q1.Union(q2)
                    .OrderBy(o => o.KontrahentId)
                    .OrderBy(o => o.DataRozrachunkuRozliczenia)
                    .OrderByDescending(o => o.Kwota)
                    .ToList();
            }
        }

        /// <summary>
        /// Copies every field onto a new entity and stores a null document number as an empty
        /// string. The amounts are copied as given, with no recomputation of Pozostala from Kwota
        /// and Rozliczona.
        /// </summary>
        public void AddRozrachunek(RozrachunekDetails rozrach)
        {
            using (var entities = CreateDbContext())
            {
                Rozrachunek newRozrachunek = new Rozrachunek();
                newRozrachunek.DataRozrachunku = rozrach.DataRozrachunku;
                newRozrachunek.DokumentRozrachunkuId = rozrach.DokumentRozrachunkuId;
                newRozrachunek.KontrahentId = rozrach.KontrahentId;
                newRozrachunek.Kwota = rozrach.Kwota;
                newRozrachunek.KwotaPozostala = rozrach.KwotaPozostala;
                newRozrachunek.KwotaRozliczona = rozrach.KwotaRozliczona;
                newRozrachunek.KwotaVAT = rozrach.KwotaVAT;
                newRozrachunek.KwotaVATPozostala = rozrach.KwotaVATPozostala;
                newRozrachunek.KwotaVATRozliczona = rozrach.KwotaVATRozliczona;
                newRozrachunek.NumerDokumentuRozrachunku = rozrach.NumerDokumentuRozrachunku ?? "";
                newRozrachunek.RodzajRozrachunku = rozrach.RodzajRozrachunku;
                newRozrachunek.TerminPlatnosci = rozrach.TerminPlatnosci;

                entities.Rozrachunek.Add(newRozrachunek);
                entities.SaveChanges();
                // The generated Id exists only after SaveChanges has inserted the row, so this
                // must follow it.
                rozrach.Id = newRozrachunek.Id;
            }
        }

        /// <summary>
        /// Inserts a Rozliczenie. When aktualizujRozrachunek is true and RozrachunekId names an
        /// existing row, the new row's settled amounts are also added to that Rozrachunek.
        /// </summary>
        public void AddRozliczenie(RozliczenieDetails rozlicz, bool aktualizujRozrachunek = false)
        {
            using (var entities = CreateDbContext())
            {
                Rozliczenie newRozliczenie = new Rozliczenie();
                newRozliczenie.DataRozliczenia = rozlicz.DataRozliczenia;
                newRozliczenie.KontrahentId = rozlicz.KontrahentId;
                newRozliczenie.Kwota = rozlicz.Kwota;
                newRozliczenie.KwotaVAT = rozlicz.KwotaVAT;
                newRozliczenie.KwotaPozostala = rozlicz.KwotaPozostala;
                newRozliczenie.KwotaRozliczona = rozlicz.KwotaRozliczona;
                newRozliczenie.KwotaVATPozostala = rozlicz.KwotaVATPozostala;
                newRozliczenie.KwotaVATRozliczona = rozlicz.KwotaVATRozliczona;
                newRozliczenie.NumerDokumentuRozliczenia = rozlicz.NumerDokumentuRozliczenia ?? "";
                newRozliczenie.OperacjaFinansowaId = rozlicz.OperacjaFinansowaId;
                newRozliczenie.RodzajRozliczenia = rozlicz.RodzajRozliczenia;
                newRozliczenie.RozrachunekId = rozlicz.RozrachunekId;
                newRozliczenie.Tytulem = rozlicz.Tytulem ?? "";

                entities.Rozliczenie.Add(newRozliczenie);

                // Example: a Rozrachunek with Kwota 1000 and KwotaRozliczona 200, plus a new
                // Rozliczenie with KwotaRozliczona 300, ends with 500 settled and KwotaPozostala
                // 1000 - 500 = 500. VAT follows the same steps. Only the new row's KwotaRozliczona
                // counts, not its Kwota.
                if (aktualizujRozrachunek)
                {
                    if (newRozliczenie.RozrachunekId.HasValue)
                    {
                        // If the linked Rozrachunek is not found, the adjustment is skipped and
                        // the insert still goes ahead.
                        var rozr = entities.Rozrachunek.Where(w => w.Id == newRozliczenie.RozrachunekId).SingleOrDefault();
                        if (rozr != null)
                        {
                            rozr.KwotaRozliczona += newRozliczenie.KwotaRozliczona;
                            rozr.KwotaVATRozliczona += newRozliczenie.KwotaVATRozliczona;
                            rozr.KwotaPozostala = rozr.Kwota - rozr.KwotaRozliczona;
                            rozr.KwotaVATPozostala = rozr.KwotaVAT - rozr.KwotaVATRozliczona;
                        }
                    }
                }

                // The insert and the Rozrachunek change are sent in this one SaveChanges call.
                entities.SaveChanges();
                rozlicz.Id = newRozliczenie.Id;
            }
        }

        /// <summary>
        /// Overwrites every stored field with the Details values, amounts included. Any
        /// KwotaRozliczona built up by settlements is replaced by whatever the caller passes, and
        /// nothing is recomputed. Single requires exactly one row with rozrach.Id.
        /// </summary>
        public void UpdateRozrachunek(RozrachunekDetails rozrach)
        {
            using (var entities = CreateDbContext())
            {
                var rozr = entities.Rozrachunek.Where(r => r.Id == rozrach.Id).Single();
                if (rozr != null)
                {
                    rozr.DataRozrachunku = rozrach.DataRozrachunku;
                    rozr.DokumentRozrachunkuId = rozrach.DokumentRozrachunkuId;
                    rozr.KontrahentId = rozrach.KontrahentId;
                    rozr.Kwota = rozrach.Kwota;
                    rozr.KwotaPozostala = rozrach.KwotaPozostala;
                    rozr.KwotaRozliczona = rozrach.KwotaRozliczona;
                    rozr.KwotaVAT = rozrach.KwotaVAT;
                    rozr.KwotaVATPozostala = rozrach.KwotaVATPozostala;
                    rozr.KwotaVATRozliczona = rozrach.KwotaVATRozliczona;
                    rozr.NumerDokumentuRozrachunku = rozrach.NumerDokumentuRozrachunku ?? "";
                    rozr.RodzajRozrachunku = rozrach.RodzajRozrachunku;
                    rozr.TerminPlatnosci = rozrach.TerminPlatnosci;

                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// With aktualizujRozrachunek set, the change in this row's KwotaPozostala is pushed into
        /// the Rozrachunek that the stored row points at. That is the link before this update,
        /// because RozrachunekId is overwritten only further down.
        /// </summary>
        public void UpdateRozliczenie(RozliczenieDetails rozlicz, bool aktualizujRozrachunek = false)
        {
            using (var entities = CreateDbContext())
            {
                var rozl = entities.Rozliczenie.Where(r => r.Id == rozlicz.Id).Single();
                if (rozl != null)
                {
                    if (aktualizujRozrachunek)
                    {
                        if (rozl.RozrachunekId.HasValue)
                        {
                            var rozr = entities.Rozrachunek.Where(w => w.Id == rozl.RozrachunekId).SingleOrDefault();
                            if (rozr != null)
                            {
                                // p is the new remaining amount minus the stored one. Example:
                                // stored KwotaPozostala 400 and new 100 give p = -300, so the
                                // Rozrachunek's KwotaRozliczona rises by 300. If it had Kwota 1000
                                // with 200 settled, it ends with 500 settled and 500 remaining.
                                // pvat works the same way for VAT.
                                var p = rozlicz.KwotaPozostala + -1 * rozl.KwotaPozostala;
                                var pvat = rozlicz.KwotaVATPozostala + -1 * rozl.KwotaVATPozostala;
                                rozr.KwotaRozliczona -= p;
                                rozr.KwotaVATRozliczona -= pvat;
                                rozr.KwotaPozostala = rozr.Kwota - rozr.KwotaRozliczona;
                                rozr.KwotaVATPozostala = rozr.KwotaVAT - rozr.KwotaVATRozliczona;
                            }
                        }
                    }

                    // These assignments must come after the adjustment above, which reads the
                    // stored KwotaPozostala and RozrachunekId before they change.
                    rozl.DataRozliczenia = rozlicz.DataRozliczenia;
                    rozl.KontrahentId = rozlicz.KontrahentId;
                    rozl.Kwota = rozlicz.Kwota;
                    rozl.KwotaVAT = rozlicz.KwotaVAT;
                    rozl.KwotaPozostala = rozlicz.KwotaPozostala;
                    rozl.KwotaRozliczona = rozlicz.KwotaRozliczona;
                    rozl.KwotaVATPozostala = rozlicz.KwotaVATPozostala;
                    rozl.KwotaVATRozliczona = rozlicz.KwotaVATRozliczona;
                    rozl.NumerDokumentuRozliczenia = rozlicz.NumerDokumentuRozliczenia ?? "";
                    rozl.OperacjaFinansowaId = rozlicz.OperacjaFinansowaId;
                    rozl.RodzajRozliczenia = rozlicz.RodzajRozliczenia;
                    rozl.RozrachunekId = rozlicz.RozrachunekId;
                    rozl.Tytulem = rozlicz.Tytulem ?? "";

                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes the row if it exists; an unknown id changes nothing. Rozliczenie rows pointing
        /// at this id are not touched here. CzyRozrachunekMaJakiesRozliczenie reports whether any
        /// exist.
        /// </summary>
        public void DeleteRozrachunekById(int id)
        {
            using (var entities = CreateDbContext())
            {
                var rozr = entities.Rozrachunek
                        .Where(w => w.Id == id)
                        .SingleOrDefault();
                if (rozr != null)
                {
                    entities.Rozrachunek.Remove(rozr);
                }

                // Runs even when nothing was removed; in that case there is nothing to write.
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes a Rozliczenie. With aktualizujRozrachunek set, its KwotaRozliczona and
        /// KwotaVATRozliczona are first taken back off the linked Rozrachunek, the reverse of what
        /// AddRozliczenie added. Example: a Rozrachunek with Kwota 1000 and 500 settled, after
        /// deleting a row that settled 300, has 200 settled and 800 remaining.
        /// </summary>
        public void DeleteRozlicznieById(int id, bool aktualizujRozrachunek = false)
        {
            using (var entities = CreateDbContext())
            {
                var rozl = entities.Rozliczenie
                        .Where(w => w.Id == id)
                        .SingleOrDefault();
                if (rozl != null)
                {
                    if (aktualizujRozrachunek)
                    {
                        if (rozl.RozrachunekId.HasValue)
                        {
                            var rozr = entities.Rozrachunek.Where(w => w.Id == rozl.RozrachunekId).SingleOrDefault();
                            if (rozr != null)
                            {
                                rozr.KwotaRozliczona -= rozl.KwotaRozliczona;
                                rozr.KwotaVATRozliczona -= rozl.KwotaVATRozliczona;
                                rozr.KwotaPozostala = rozr.Kwota - rozr.KwotaRozliczona;
                                rozr.KwotaVATPozostala = rozr.KwotaVAT - rozr.KwotaVATRozliczona;
                            }
                        }
                    }
                    entities.Rozliczenie.Remove(rozl);
                }

                entities.SaveChanges();
            }
        }

        /// <summary>
        /// True when at least one Rozliczenie points at the Rozrachunek with this id.
        /// </summary>
        public bool CzyRozrachunekMaJakiesRozliczenie(int id)
        {
            using (var entities = CreateDbContext())
            {
                return entities.Rozliczenie
                    .Where(w => w.RozrachunekId == id).Any();
            }
        }

        /// <summary>
        /// Looks only at the Rozliczenie with this id. Returns false both when that row has no
        /// RozrachunekId and when no such row exists.
        /// </summary>
        public bool CzyRozliczenieMaJakisRozrachunek(int id)
        {
            using (var entities = CreateDbContext())
            {
                return entities.Rozliczenie
                    .Where(w => w.Id == id && w.RozrachunekId != null).Any();
            }
        }

        /// <summary>
        /// True when any Rozrachunek refers to the document dokumentId.
        /// </summary>
        public bool CzyIstntniejeRozrachunekDlaDokumentu(int dokumentId)
        {
            bool result = false;
            using (var entities = CreateDbContext())
            {
                result = entities.Rozrachunek
                    .Where(w => w.DokumentRozrachunkuId == dokumentId).Any();
            }
            return result;
        }

        /// <summary>
        /// True when any Rozliczenie refers to the financial operation operacjaFinansowaId.
        /// </summary>
        public bool CzyIstniejeRozliczenieDlaOperacjiFinansowej(int operacjaFinansowaId)
        {
            bool result = false;
            using (var entities = CreateDbContext())
            {
                result = entities.Rozliczenie
                    .Where(w => w.OperacjaFinansowaId == operacjaFinansowaId).Any();
            }
            return result;
        }

        /// <summary>
        /// Marks a Rozrachunek as wholly settled by amount alone: settled becomes the full Kwota
        /// and KwotaVAT and remaining becomes zero, without creating or linking any Rozliczenie. An
        /// unknown id leaves everything as it is and saves nothing.
        /// </summary>
        public void RozliczRozrachunekKwotowo(int rozrachunekId)
        {
            using (var entities = CreateDbContext())
            {
                var rozr = entities.Rozrachunek.Where(w => w.Id == rozrachunekId).SingleOrDefault();
                if (rozr != null)
                {
                    rozr.KwotaRozliczona = rozr.Kwota;
                    rozr.KwotaVATRozliczona = rozr.KwotaVAT;
                    rozr.KwotaPozostala = 0;
                    rozr.KwotaVATPozostala = 0;

                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Moves the unsettled remainder of a Rozliczenie into a new, unlinked Rozliczenie and
        /// returns the new Id. Returns null when the row is missing or when both remaining amounts
        /// are zero.
        /// </summary>
        public int? WydzielWolnaSplateZRozliczenia(int rozliczenieId)
        {
            int? result = null;
            using (var entities = CreateDbContext())
            {
                var rozl = entities.Rozliczenie.Where(w => w.Id == rozliczenieId).SingleOrDefault();
                if (rozl != null)
                {
                    if (rozl.KwotaPozostala != 0 || rozl.KwotaVATPozostala != 0)
                    {
                        // Example: Kwota 500 with KwotaRozliczona 300 and KwotaPozostala 200 gives
                        // a new row with Kwota and KwotaPozostala 200 and KwotaRozliczona 0. The
                        // original drops to Kwota 300 and KwotaPozostala 0 and keeps its 300
                        // settled. Net and VAT are split independently, so one of them may move
                        // zero.
                        var kwotaP = rozl.KwotaPozostala;
                        var kwotaVATP = rozl.KwotaVATPozostala;
                        // The new row copies the date, contractor, operation and kind. Its
                        // RozrachunekId is null and its number and title are empty, so it is not
                        // linked to any Rozrachunek.
                        Rozliczenie rozlNowa = new Rozliczenie()
                        {
                            DataRozliczenia = rozl.DataRozliczenia,
                            KontrahentId = rozl.KontrahentId,
                            Kwota = kwotaP,
                            KwotaPozostala = kwotaP,
                            KwotaRozliczona = 0,
                            KwotaVAT = kwotaVATP,
                            KwotaVATPozostala = kwotaVATP,
                            KwotaVATRozliczona = 0,
                            NumerDokumentuRozliczenia = "",
                            OperacjaFinansowaId = rozl.OperacjaFinansowaId,
                            RodzajRozliczenia = rozl.RodzajRozliczenia,
                            RozrachunekId = null,
                            Tytulem = ""
                        };

                        rozl.Kwota -= kwotaP;
                        rozl.KwotaPozostala -= kwotaP;
                        rozl.KwotaVAT -= kwotaVATP;
                        rozl.KwotaVATPozostala -= kwotaVATP;

                        entities.Rozliczenie.Add(rozlNowa);
                        // The shrunken original and the new row are saved together. The new Id is
                        // read only after the save.
                        entities.SaveChanges();

                        result = rozlNowa.Id;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Links a Rozliczenie to a Rozrachunek and counts the Rozliczenie's whole Kwota and
        /// KwotaVAT as settled on both sides; nothing happens if either id is unknown. The
        /// Rozliczenie gets today's date and, if it has no title, takes the Rozrachunek's document
        /// number.
        /// </summary>
        public void RozliczRozrachunekRozliczeniem(int rozrachunekId, int rozliczenieId)
        {
            using (var entities = CreateDbContext())
            {
                var rozr = entities.Rozrachunek.Where(w => w.Id == rozrachunekId).SingleOrDefault();
                var rozl = entities.Rozliczenie.Where(w => w.Id == rozliczenieId).SingleOrDefault();
                if (rozr != null && rozl != null)
                {
                    rozl.RozrachunekId = rozrachunekId;
                    rozl.DataRozliczenia = DateTime.Today;
                    if (string.IsNullOrEmpty(rozl.Tytulem))
                    {
                        rozl.Tytulem = rozr.NumerDokumentuRozrachunku;
                    }

                    // Example: a Rozrachunek with Kwota 1000 and 200 settled, plus a Rozliczenie
                    // of Kwota 300, ends with 500 settled and 500 remaining. No cap is applied: a
                    // Rozliczenie of 600 against 500 remaining leaves KwotaPozostala at -100.
                    rozr.KwotaRozliczona += rozl.Kwota;
                    rozr.KwotaVATRozliczona += rozl.KwotaVAT;
                    rozr.KwotaPozostala = rozr.Kwota - rozr.KwotaRozliczona;
                    rozr.KwotaVATPozostala = rozr.KwotaVAT - rozr.KwotaVATRozliczona;

                    // The Rozliczenie counts as fully used whatever it had settled before, so its
                    // remaining amounts, computed from the values just set, come out as zero.
                    rozl.KwotaRozliczona = rozl.Kwota;
                    rozl.KwotaVATRozliczona = rozl.KwotaVAT;
                    rozl.KwotaPozostala = rozl.Kwota - rozl.KwotaRozliczona;
                    rozl.KwotaVATPozostala = rozl.KwotaVAT - rozl.KwotaVATRozliczona;

                    entities.SaveChanges();
                }
            }
        }
    }
}
