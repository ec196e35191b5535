/*
 * Stores income-ledger entries. Each entry is a ZapisKsiegowy header (dates, document number,
 * contractor data and an optional Adres) paired with a ZapisKsiegowyEwPrzychodow row that holds
 * amounts in ten PrzychodStawka fields. Most methods open a context with CreateDbContext, do all
 * their reads and writes in it and dispose it, so no tracked entities carry over between calls.
 * GetNextLp supplies the ordinal number for both adding and updating: a numeric Lp is kept, and a
 * year or month marker becomes the next free number in that period. Detail objects carry Lp as a
 * string, while the stored Lp is an integer.
 */
namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.EwidencjaPrzychodow;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class EwidencjaPrzychodow : BaseRepository
    {
        /// <summary>
        /// Works out the integer Lp to store for an entry. A parsable Lp is kept as it is; any
        /// other value is replaced by the highest stored Lp plus one, taken over the whole year or
        /// month of DataZapisu when Lp carries a marker.
        /// </summary>
        public int GetNextLp(ZapisKsiegowyEwPrzychodowDetails zkd)
        {
            int lpInt;
            // A numeric string such as "42" returns 42 at once, without a query, so a number typed
            // by the user is never replaced.
            if (Int32.TryParse(zkd.Lp, out lpInt))
                return lpInt;
            
            var dt = zkd.DataZapisu;
            DateTime? dataOd = null;
            DateTime? dataDo = null;

            // A null Lp, or text with neither marker, leaves both bounds null. The query then has
            // no date filter and continues from the highest Lp across all income-ledger entries.
            if (zkd.Lp != null)
            {
                if (zkd.Lp.Contains("@AUTO_R@"))
                {
                    // The year marker spans the whole year of the entry date; the upper bound,
                    // 1 January of the next year, is excluded.
                    dataOd = new DateTime(dt.Year, 1, 1);
                    dataDo = dataOd.Value.AddYears(1);
                }
                else if (zkd.Lp.Contains("@AUTO_M@"))
                {
                    // For an entry dated 14 February 2024 this spans 1 February up to, but not
                    // including, 1 March, so any time of day on the last day falls inside.
                    dataOd = new DateTime(dt.Year, dt.Month, 1);
                    dataDo = dataOd.Value.AddMonths(1);
                }
            }
            using (var ctx = CreateDbContext())
            {
                // Only headers with at least one income-ledger row are counted. When bounds are
                // set, DataZapisu must fall in the half-open range. For example, if a month's
                // entries hold Lp 3 and 5, the result is 6. DefaultIfEmpty(0) makes an empty
                // period return 0 + 1 = 1 instead of failing on Max.
                return ctx.ZapisKsiegowy
                    .Where(w => w.ZapisKsiegowyEwPrzychodow.Any() && ((dataOd.HasValue && dataDo.HasValue && w.DataZapisu >= dataOd && w.DataZapisu < dataDo) || (!dataOd.HasValue && !dataDo.HasValue)))
                    .Select(s => s.Lp)
                    .DefaultIfEmpty(0)
                    .Max() + 1;
            }
        }

        /// <summary>
        /// Gives the entries numbers in the order of ids, starting at startLp. For example, ids [7,
        /// 3, 9] with startLp 10 give 7→10, 3→11, 9→12. A duplicate id is loaded as the same
        /// tracked entity, so it keeps the last number assigned to it and leaves a gap.
        /// </summary>
        public void RenumerujLPs(int[] ids, int startLp)
        {
            using (var ctx = CreateDbContext())
            {
                foreach (var id in ids)
                {
                    // Single throws when an id has no entry. The exception escapes before
                    // SaveChanges, so none of the new numbers are stored.
                    ctx.ZapisKsiegowy
                        .Where(w => w.Id == id)
                        .Single().Lp = startLp++;
                }

                // All renumbered entries are written in this one SaveChanges call, after the loop.
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Sets exists to true when another entry that has an income-ledger row already uses the
        /// same NumerDowoduKsiegowego. A null or empty number always gives false.
        /// </summary>
        public void CheckUniqueNumerDowoduKsiegowego(ZapisKsiegowyEwPrzychodowDetails zk, out bool exists)
        {
            exists = false;
            using (var ctx = CreateDbContext())
            {
                // Excluding zk.Id lets an entry being edited keep its own number without matching
                // itself.
                if(!String.IsNullOrEmpty(zk.NumerDowoduKsiegowego))
                    exists = ctx.ZapisKsiegowyEwPrzychodow.Where(w => w.ZapisKsiegowy.Id != zk.Id && w.ZapisKsiegowy.NumerDowoduKsiegowego == zk.NumerDowoduKsiegowego).Any();
            }
        }
        /// <summary>
        /// Returns true when some other income-ledger entry is already linked to the same document
        /// as zk. It returns false when zk has no DokumentPowiazanyId.
        /// </summary>
        public bool CzyWpisanoDokumentDoEwidencjiPrzychodow(ZapisKsiegowyEwPrzychodowDetails zk)
        {
            var b = false;
            using (var ctx = CreateDbContext())
            {
                // zk.DokumentPowiazanyId.HasValue is a captured value, not a column. When it is
                // false, the whole predicate is false and Any returns false.
                b = ctx.ZapisKsiegowyEwPrzychodow.Where(w => w.ZapisKsiegowy.Id != zk.Id && zk.DokumentPowiazanyId.HasValue && w.ZapisKsiegowy.DokumentPowiazanyId == zk.DokumentPowiazanyId).Any();
            }
            return b;
        }
        /// <summary>
        /// Inserts a header, its address and one income-ledger row in a single SaveChanges call,
        /// then writes the generated Id back into zk.Id.
        /// </summary>
        public void AddZapisKsiegowyEwPrzychodow(ZapisKsiegowyEwPrzychodowDetails zk)
        {
            using (var ctx = CreateDbContext())
            {
                // GetNextLp runs in its own context before the new row exists, so the new entry is
                // not counted in the maximum. Text fields that are null become String.Empty, while
                // NumerKSeF, the NIP fields and KontrahentId are copied as they are.
                var zapisKsiegowy = new ORM.ZapisKsiegowy
                {
                    Lp = this.GetNextLp(zk),
                    DataZapisu = zk.DataZapisu,
                    DataZdarzenia = zk.DataZdarzenia,
                    NumerDowoduKsiegowego = zk.NumerDowoduKsiegowego ?? String.Empty,
                    NumerKSeF = zk.NumerKSeF,
                    DokumentPowiazanyId = zk.DokumentPowiazanyId,
                    KontrahentNazwa = zk.KontrahentNazwa ?? String.Empty,
                    KontrahentNIP = zk.KontrahentNIP,
                    KontrahentNIPEU = zk.KontrahentNIPEU,
                    KontrahentId = zk.KontrahentId,
                    Opis = zk.Opis ?? String.Empty,
                    RodzajOperacjiGospodarczejId = zk.RodzajOperacjiGospodarczejId,
                    Uwagi = zk.Uwagi ?? String.Empty
                };

                // KontahentAdres is read without a null check, so callers must set it. Otherwise
                // this line throws NullReferenceException and nothing is saved.
                zapisKsiegowy.Adres = new ORM.Adres
                {
                    PanstwoId = zk.KontahentAdres.PanstwoId,
                    Miejscowosc = zk.KontahentAdres.Miejscowosc,
                    Poczta = zk.KontahentAdres.Poczta,
                    KodPocztowy = zk.KontahentAdres.KodPocztowy,
                    Ulica = zk.KontahentAdres.Ulica,
                    NrDomu = zk.KontahentAdres.NumerDomu,
                    NrLokalu = zk.KontahentAdres.NumerLokalu,
                    Wojewodztwo = zk.KontahentAdres.Wojewodztwo,
                    Powiat = zk.KontahentAdres.Powiat,
                    Gmina = zk.KontahentAdres.Gmina,
                    Uproszczony = zk.KontahentAdres.Uproszczony,
                    AdresUprLinia1 = zk.KontahentAdres.AdresUprLinia1,
                    AdresUprLinia2 = zk.KontahentAdres.AdresUprLinia2
                };

                // Adding the row through the header's navigation collection links it to the
                // header, so no ZapisKsiegowyId needs to be set by hand.
                zapisKsiegowy.ZapisKsiegowyEwPrzychodow.Add(new ORM.ZapisKsiegowyEwPrzychodow {
                    PrzychodStawka20_00 = zk.PrzychodStawka20_00,
                    PrzychodStawka17_00 = zk.PrzychodStawka17_00,
                    PrzychodStawka15_00 = zk.PrzychodStawka15_00,
                    PrzychodStawka14_00 = zk.PrzychodStawka14_00,
                    PrzychodStawka12_50 = zk.PrzychodStawka12_50,
                    PrzychodStawka12_00 = zk.PrzychodStawka12_00,
                    PrzychodStawka10_00 = zk.PrzychodStawka10_00,
                    PrzychodStawka8_50 = zk.PrzychodStawka8_50,
                    PrzychodStawka5_50 = zk.PrzychodStawka5_50,
                    PrzychodStawka3_00 = zk.PrzychodStawka3_00,
                });

                ctx.ZapisKsiegowy.Add(zapisKsiegowy);
                ctx.SaveChanges();

                // The Id is only known after SaveChanges, which is why the assignment comes last.
                zk.Id = zapisKsiegowy.Id;
            }
        }

        /// <summary>
        /// Overwrites the header, its existing address and its income-ledger row with the values in
        /// zk, matched by zk.Id, and saves them together.
        /// </summary>
        public void UpdateZapisKsiegowyEwPrzychodow(ZapisKsiegowyEwPrzychodowDetails zk)
        {
            using (var ctx = CreateDbContext())
            {
                var zapisKsiegowy = ctx.ZapisKsiegowy.Where(w => w.Id == zk.Id).SingleOrDefault();

                if (zapisKsiegowy != null)
                {
                    // Lp is run through GetNextLp again. A numeric Lp stays, but a marker gives
                    // the entry a fresh number in its year or month. The existing row is counted
                    // in that maximum, so the new number is higher than its old one.
                    zapisKsiegowy.Lp = this.GetNextLp(zk);
                    zapisKsiegowy.DataZapisu = zk.DataZapisu;
                    zapisKsiegowy.DataZdarzenia = zk.DataZdarzenia;
                    zapisKsiegowy.NumerDowoduKsiegowego = zk.NumerDowoduKsiegowego ?? String.Empty;
                    zapisKsiegowy.NumerKSeF = zk.NumerKSeF;
                    zapisKsiegowy.DokumentPowiazanyId = zk.DokumentPowiazanyId;
                    zapisKsiegowy.KontrahentNazwa = zk.KontrahentNazwa ?? String.Empty;
                    zapisKsiegowy.KontrahentNIP = zk.KontrahentNIP;
                    zapisKsiegowy.KontrahentNIPEU = zk.KontrahentNIPEU;
                    zapisKsiegowy.KontrahentId = zk.KontrahentId;
                    zapisKsiegowy.Opis = zk.Opis ?? String.Empty;
                    zapisKsiegowy.RodzajOperacjiGospodarczejId = zk.RodzajOperacjiGospodarczejId;
                    zapisKsiegowy.Uwagi = zk.Uwagi ?? String.Empty;

                    // Only an address already attached to the loaded header is updated. When there
                    // is none, no address is created.
                    if (zapisKsiegowy.Adres != null)
                    {
                        var adres = zapisKsiegowy.Adres;
                        adres.PanstwoId = zk.KontahentAdres.PanstwoId;
                        adres.Miejscowosc = zk.KontahentAdres.Miejscowosc;
                        adres.Poczta = zk.KontahentAdres.Poczta;
                        adres.KodPocztowy = zk.KontahentAdres.KodPocztowy;
                        adres.Ulica = zk.KontahentAdres.Ulica;
                        adres.NrDomu = zk.KontahentAdres.NumerDomu;
                        adres.NrLokalu = zk.KontahentAdres.NumerLokalu;
                        adres.Wojewodztwo = zk.KontahentAdres.Wojewodztwo;
                        adres.Powiat = zk.KontahentAdres.Powiat;
                        adres.Gmina = zk.KontahentAdres.Gmina;
                        adres.Uproszczony = zk.KontahentAdres.Uproszczony;
                        adres.AdresUprLinia1 = zk.KontahentAdres.AdresUprLinia1;
                        adres.AdresUprLinia2 = zk.KontahentAdres.AdresUprLinia2;
                    }
                }

                // The income-ledger row is looked up by ZapisKsiegowyId even when no header was
                // found. SingleOrDefault throws if more than one row exists for that Id.
                var zapisKsiegowyEwPrzychodow = ctx.ZapisKsiegowyEwPrzychodow.Where(w => w.ZapisKsiegowyId == zk.Id).SingleOrDefault();

                if(zapisKsiegowyEwPrzychodow != null)
                {
                    zapisKsiegowyEwPrzychodow.PrzychodStawka20_00 = zk.PrzychodStawka20_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka17_00 = zk.PrzychodStawka17_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka15_00 = zk.PrzychodStawka15_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka14_00 = zk.PrzychodStawka14_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka12_50 = zk.PrzychodStawka12_50;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka12_00 = zk.PrzychodStawka12_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka10_00 = zk.PrzychodStawka10_00;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka8_50 = zk.PrzychodStawka8_50;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka5_50 = zk.PrzychodStawka5_50;
                    zapisKsiegowyEwPrzychodow.PrzychodStawka3_00 = zk.PrzychodStawka3_00;
                }

                // Header, address and amounts are written together. With nothing found, nothing
                // changes.
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Removes the header with the given Id. A missing Id removes nothing, and SaveChanges then
        /// has no changes to write.
        /// </summary>
        public void DeleteZapisKsiegowyEwPrzychodowById(int id)
        {
            using (var ctx = CreateDbContext())
            {
                var zapisKsiegowy = ctx.ZapisKsiegowy.Where(zk => zk.Id == id).SingleOrDefault();
                if(zapisKsiegowy != null)
                {
                    ctx.ZapisKsiegowy.Remove(zapisKsiegowy);
                }

                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Sets przychodRazem to the total of all ten PrzychodStawka amounts for entries whose
        /// DataZapisu lies between dtSince and dtTo, with both bounds included.
        /// </summary>
        public void GetStats(DateTime dtSince, DateTime dtTo, out decimal przychodRazem)
        {
            przychodRazem = 0.0M;
            using (var ctx = CreateDbContext())
            {
                // DataZapisu is compared as a full DateTime. An entry later in the day than dtTo's
                // time of day is left out, unless the caller passes the end of that day.
                var zapisy = (from zk in ctx.ZapisKsiegowy
                              join zkewp in ctx.ZapisKsiegowyEwPrzychodow on zk.Id equals zkewp.ZapisKsiegowyId
                              where zk.DataZapisu >= dtSince && zk.DataZapisu <= dtTo
                              select new
                              {
                                  PrzychodStawka20_00 = zkewp.PrzychodStawka20_00,
                                  PrzychodStawka17_00 = zkewp.PrzychodStawka17_00,
                                  PrzychodStawka15_00 = zkewp.PrzychodStawka15_00,
                                  PrzychodStawka14_00 = zkewp.PrzychodStawka14_00,
                                  PrzychodStawka12_50 = zkewp.PrzychodStawka12_50,
                                  PrzychodStawka12_00 = zkewp.PrzychodStawka12_00,
                                  PrzychodStawka10_00 = zkewp.PrzychodStawka10_00,
                                  PrzychodStawka8_50 = zkewp.PrzychodStawka8_50,
                                  PrzychodStawka5_50 = zkewp.PrzychodStawka5_50,
                                  PrzychodStawka3_00 = zkewp.PrzychodStawka3_00,
                              }).ToList();

                // Summing runs in memory over the loaded rows. With no rows, Sum returns 0, so
                // przychodRazem stays 0.
                przychodRazem = zapisy.Sum(s => s.PrzychodStawka20_00 +
                    s.PrzychodStawka17_00 + s.PrzychodStawka15_00 +
                    s.PrzychodStawka14_00 + s.PrzychodStawka12_50 +
                    s.PrzychodStawka12_00 + s.PrzychodStawka10_00 +
                    s.PrzychodStawka8_50 + s.PrzychodStawka5_50 +
                    s.PrzychodStawka3_00);
            }
        }
        /// <summary>
        /// Fills in NumerKSeF for the given entries from their linked Dokument. Entries that
        /// already have a number, have no linked document, or whose document has no number are left
        /// unchanged.
        /// </summary>
        public void UzupelnijNumeryKSeF(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                // The first query reads only Id and number pairs; the headers are then loaded one
                // by one to change them. An empty ids array matches nothing.
                var zapisyDoAktualizacji = ctx.ZapisKsiegowyEwPrzychodow.Where(w => ids.Contains(w.ZapisKsiegowyId) 
                    && String.IsNullOrEmpty(w.ZapisKsiegowy.NumerKSeF) 
                    && w.ZapisKsiegowy.DokumentPowiazanyId.HasValue 
                    && !String.IsNullOrEmpty(w.ZapisKsiegowy.Dokument.NumerKSeF))
                    .Select(s => new { 
                        ZapisKsiegowyId = s.ZapisKsiegowyId, 
                        NumerKSeF = s.ZapisKsiegowy.Dokument.NumerKSeF 
                    }).ToList();

                foreach(var zapisZapisDokumentKSeF in zapisyDoAktualizacji)
                {
                    // Single is safe from a missing row here only because every pair came from an
                    // existing header. All changes are saved by the one SaveChanges call after the
                    // loop.
                    var zapisKsiegowy = ctx.ZapisKsiegowy.Where(w => w.Id == zapisZapisDokumentKSeF.ZapisKsiegowyId).Single();
                    zapisKsiegowy.NumerKSeF = zapisZapisDokumentKSeF.NumerKSeF;
                }

                ctx.SaveChanges();
            }
        }
    

        /// <summary>
        /// Zapisy ewidencji przychodów według daty zapisu (obie granice włącznie, do końca dnia), kontrahenta i fragmentu jego nazwy.
        /// </summary>
        public List<ZapisKsiegowyEwPrzychodowList> GetEwPrzychodowListByParams(bool byDate, DateTime? dataOd, DateTime? dataDo, bool byKontrahent, int? kontrahentId, bool byKontrahentNazwa, string kontrahentNazwa)
        {
            // A null name becomes an empty string, so the name filter can be built even when the
            // caller passes none.
            kontrahentNazwa = kontrahentNazwa ?? "";
            // The upper bound is moved to the start of the next day and used as an exclusive
            // limit. For example, dataDo of 31 March 15:00 becomes 1 April 00:00, so every time on
            // 31 March is included.
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            using (var db = CreateDbContext())
            {
                // Each filter is skipped when its flag is false. The contractor filter is also
                // skipped when kontrahentId is null. Results are sorted by DataZapisu and then by
                // Lp, so entries on the same day follow their ordinal numbers.
                var list = db.ZapisKsiegowyEwPrzychodow
                    .Where(w =>
                        (!byDate || ((dataOd == null || w.ZapisKsiegowy.DataZapisu >= dataOd) && (dataDoNast == null || w.ZapisKsiegowy.DataZapisu < dataDoNast))) &&
                        (!byKontrahent || kontrahentId == null || w.ZapisKsiegowy.KontrahentId == kontrahentId) &&
                        (!byKontrahentNazwa || w.ZapisKsiegowy.KontrahentNazwa.Contains(kontrahentNazwa)))
                    .OrderBy(o => o.ZapisKsiegowy.DataZapisu).ThenBy(o => o.ZapisKsiegowy.Lp)
                    .Select(s => new { k = s, z = s.ZapisKsiegowy, a = s.ZapisKsiegowy.Adres })
                    .ToList();

                // Mapping runs after ToList, in memory, so ToAdresAsModel is called on loaded
                // entities. A missing address becomes an empty Adres model instead of null.
                return list.Select(s => new ZapisKsiegowyEwPrzychodowList
                {
                    Id = s.z.Id,
                    Lp = s.z.Lp,
                    DataZdarzenia = s.z.DataZdarzenia,
                    DataZapisu = s.z.DataZapisu,
                    NumerDowoduKsiegowego = s.z.NumerDowoduKsiegowego,
                    NumerKSeF = s.z.NumerKSeF,
                    KontrahentNazwa = s.z.KontrahentNazwa,
                    KontrahentNIPEU = s.z.KontrahentNIPEU,
                    KontrahentNIP = s.z.KontrahentNIP,
                    KontrahentAdres = s.a != null ? s.a.ToAdresAsModel() : new Models.Adresy.Adres(),
                    Opis = s.z.Opis,
                    Uwagi = s.z.Uwagi,
                    PrzychodStawka20_00 = s.k.PrzychodStawka20_00,
                    PrzychodStawka17_00 = s.k.PrzychodStawka17_00,
                    PrzychodStawka15_00 = s.k.PrzychodStawka15_00,
                    PrzychodStawka14_00 = s.k.PrzychodStawka14_00,
                    PrzychodStawka12_50 = s.k.PrzychodStawka12_50,
                    PrzychodStawka12_00 = s.k.PrzychodStawka12_00,
                    PrzychodStawka10_00 = s.k.PrzychodStawka10_00,
                    PrzychodStawka8_50 = s.k.PrzychodStawka8_50,
                    PrzychodStawka5_50 = s.k.PrzychodStawka5_50,
                    PrzychodStawka3_00 = s.k.PrzychodStawka3_00
                }).ToList();
            }
        }

        /// <summary>
        /// Zapis ewidencji przychodów o danym Id (zapis księgowy z jego wierszem ewidencji przychodów i adresem kontrahenta); null, gdy go brak.
        /// </summary>
        public ZapisKsiegowyEwPrzychodowDetails GetZapisKsiegowyEwPrzychodowById(int id)
        {
            using (var db = CreateDbContext())
            {
                // Lp is selected apart from the details object because the stored value is an
                // integer while the details carry a string.
                var r = db.ZapisKsiegowyEwPrzychodow.Where(w => w.ZapisKsiegowyId == id).Select(s => new { lp = s.ZapisKsiegowy.Lp, zk = new ZapisKsiegowyEwPrzychodowDetails
                {
                    Id = s.ZapisKsiegowy.Id,
                    DataZdarzenia = s.ZapisKsiegowy.DataZdarzenia,
                    DataZapisu = s.ZapisKsiegowy.DataZapisu,
                    NumerDowoduKsiegowego = s.ZapisKsiegowy.NumerDowoduKsiegowego,
                    NumerKSeF = s.ZapisKsiegowy.NumerKSeF,
                    DokumentPowiazanyId = s.ZapisKsiegowy.DokumentPowiazanyId,
                    KontrahentNazwa = s.ZapisKsiegowy.KontrahentNazwa,
                    KontrahentId = s.ZapisKsiegowy.KontrahentId,
                    KontrahentNIP = s.ZapisKsiegowy.KontrahentNIP,
                    KontrahentNIPEU = s.ZapisKsiegowy.KontrahentNIPEU,
                    KontahentAdres = new Models.Adresy.Adres
                    {
                        Id = s.ZapisKsiegowy.Adres.Id,
                        PanstwoId = s.ZapisKsiegowy.Adres.PanstwoId,
                        PanstwoKod = s.ZapisKsiegowy.Adres.Panstwo.Kod,
                        Miejscowosc = s.ZapisKsiegowy.Adres.Miejscowosc,
                        KodPocztowy = s.ZapisKsiegowy.Adres.KodPocztowy,
                        Poczta = s.ZapisKsiegowy.Adres.Poczta,
                        Ulica = s.ZapisKsiegowy.Adres.Ulica,
                        NumerDomu = s.ZapisKsiegowy.Adres.NrDomu,
                        NumerLokalu = s.ZapisKsiegowy.Adres.NrLokalu,
                        Wojewodztwo = s.ZapisKsiegowy.Adres.Wojewodztwo,
                        Powiat = s.ZapisKsiegowy.Adres.Powiat,
                        Gmina = s.ZapisKsiegowy.Adres.Gmina,
                        Uproszczony = s.ZapisKsiegowy.Adres.Uproszczony,
                        AdresUprLinia1 = s.ZapisKsiegowy.Adres.AdresUprLinia1,
                        AdresUprLinia2 = s.ZapisKsiegowy.Adres.AdresUprLinia2
                    },
                    RodzajOperacjiGospodarczejId = s.ZapisKsiegowy.RodzajOperacjiGospodarczejId,
                    Opis = s.ZapisKsiegowy.Opis,
                    Uwagi = s.ZapisKsiegowy.Uwagi,
                    PrzychodStawka20_00 = s.PrzychodStawka20_00,
                    PrzychodStawka17_00 = s.PrzychodStawka17_00,
                    PrzychodStawka15_00 = s.PrzychodStawka15_00,
                    PrzychodStawka14_00 = s.PrzychodStawka14_00,
                    PrzychodStawka12_50 = s.PrzychodStawka12_50,
                    PrzychodStawka12_00 = s.PrzychodStawka12_00,
                    PrzychodStawka10_00 = s.PrzychodStawka10_00,
                    PrzychodStawka8_50 = s.PrzychodStawka8_50,
                    PrzychodStawka5_50 = s.PrzychodStawka5_50,
                    PrzychodStawka3_00 = s.PrzychodStawka3_00
                } }).FirstOrDefault();
                if (r == null) return null;
                // The conversion to text happens here, after the query, in memory.
                r.zk.Lp = r.lp.ToString();
                return r.zk;
            }
        }

        /// <summary>
        /// Usuwa zapisy księgowe o podanych Id jednym poleceniem SQL; ich wiersze ewidencji przychodów usuwa baza (kaskada).
        /// </summary>
        public void DeleteZapisKsiegowyEwPrzychodowByIdsNative(int[] ids)
        {
            DeleteZapisyKsiegoweByIdsNative(ids);
        }

        /// <summary>
        /// Opis najnowszego zapisu ewidencji przychodów powiązanego z wcześniejszym dokumentem tego samego typu i kontrahenta co dany dokument; null, gdy brak.
        /// </summary>
        public string GetAutopodpowiedzOpisKsiegowy(int dokumentId)
        {
            using (var db = CreateDbContext())
            {
                // Only the document's type and contractor are read. They are the keys for finding
                // earlier entries.
                var d = db.Dokument.Where(w => w.Id == dokumentId).Select(s => new { s.TypDokumentuId, s.KontrahentId }).SingleOrDefault();
                // A document that does not exist gives no suggestion.
                if (d == null) return null;
                // Entries linked to this same document are excluded, as are entries with a null or
                // empty Opis. "Newest" means the highest ZapisKsiegowy Id, not the latest date.
                return db.ZapisKsiegowyEwPrzychodow
                    .Where(w => w.ZapisKsiegowy.DokumentPowiazanyId != null && w.ZapisKsiegowy.DokumentPowiazanyId != dokumentId
                        && w.ZapisKsiegowy.Dokument.TypDokumentuId == d.TypDokumentuId && w.ZapisKsiegowy.Dokument.KontrahentId == d.KontrahentId
                        && w.ZapisKsiegowy.Opis != null && w.ZapisKsiegowy.Opis != "")
                    .OrderByDescending(o => o.ZapisKsiegowy.Id)
                    .Select(s => s.ZapisKsiegowy.Opis)
                    .FirstOrDefault();
            }
        }
}
}
