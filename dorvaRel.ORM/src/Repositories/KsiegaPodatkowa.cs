/*
 * Stores and reads tax-book (KPiR) entries. Each entry is a ZapisKsiegowy row with one
 * ZapisKsiegowyKPiR child and an optional Adres. Add and update copy a ZapisKsiegowyKPiRDetails
 * onto those rows, and both call GetNextLp, which turns the incoming Lp text into a number: either
 * the literal value, or the next free number within the entry's year or month, or within all
 * entries. The other methods read rows into list or detail models, check for duplicate document
 * numbers or linked documents, renumber, fill in KSeF numbers, sum totals, or suggest a
 * description. Apart from the one delete that delegates to an inherited helper, each method opens
 * its own context from CreateDbContext and saves before returning, so calls share no state beyond
 * the database.
 */
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace dorvaRel.ORM.Repositories
{
    using ZapisKsiegowy = dorvaRel.ORM.ZapisKsiegowy;

    /// <summary>
    /// CreateDbContext and DeleteZapisyKsiegoweByIdsNative are not declared in this class and come
    /// through BaseRepository.
    /// </summary>
    public class KsiegaPodatkowa : BaseRepository
    {
        /// <summary>  
        /// Pobiera następny LP
        /// </summary>  
        public int GetNextLp(ZapisKsiegowyKPiRDetails zkd)
        {
            // jeżeli w argumencie jest znak inny niż makro ustaw go
            int bLp;
            // A Lp that parses as an integer is returned as is and is not checked against numbers
            // already in use. For example, "17" yields 17 without any query.
            if (Int32.TryParse(zkd.Lp, out bLp))
            {
                return bLp;
            }

            // pozyskaj dolną i górną granicę tabu do LP
            var dtZapisu = zkd.DataZapisu; DateTime? dataOd; DateTime? dataDo;            
            // Both bounds stay null when Lp is null or holds neither marker, and the query below
            // then takes the maximum over every KPiR entry regardless of date.
            dataOd = null; dataDo = null;
            if (zkd.Lp != null)
            {
                // The yearly marker is tested first, so a string holding both markers numbers by
                // year. An entry dated in month 5 of year Y gets the range from January 1 of Y up
                // to, but not including, January 1 of Y+1.
                if (zkd.Lp.Contains("@AUTO_R@"))
                {
                    dataOd = new DateTime(dtZapisu.Year, 1, 1);
                    dataDo = new DateTime(dtZapisu.Year, 1, 1).AddYears(1);
                }
                else
                if (zkd.Lp.Contains("@AUTO_M@"))
                {
                    // The day is reset to 1, so an entry on day 31 of month 3 searches from day 1
                    // of month 3 up to day 1 of month 4.
                    dataOd = new DateTime(dtZapisu.Year, dtZapisu.Month, 1);
                    // The upper bound is the first day of the next month and is excluded, so any
                    // time of day on the last day of the month falls inside the range.
                    dataDo = dataOd.Value.AddMonths(1);
                }
            }

            // zapytaj bazę danych
            using (dorvaRelEntities db = CreateDbContext())
            {
                // Counts only ledger entries that have at least one KPiR row, and either all of
                // them (no bounds) or those whose DataZapisu falls in the half-open range.
                // DefaultIfEmpty(0) makes an empty range yield 1. If the month already holds Lp 3,
                // 4 and 7, the result is 8. Numbers in other months or years are ignored, so
                // scoped numbering starts again at 1 in each new period.
                return (from s in db.ZapisKsiegowy.Where(w => w.ZapisKsiegowyKPiR.Any() && (dataOd != null && dataDo != null && (w.DataZapisu >= dataOd && w.DataZapisu < dataDo) || (dataOd == null && dataDo == null))) select s.Lp).DefaultIfEmpty(0).Max() + 1;
            }
        }

        /// <summary>  
        /// Renumeruje LP z poziomu listy
        /// </summary>  
        public void RenumerujLPs(int[] ids, int startLp)
        {
            // Gives the listed entries consecutive Lp values in array order, starting at startLp.
            // For example, ids {9, 4, 6} with startLp 1 give 9→1, 4→2, 6→3. An id listed twice
            // keeps the later number. An empty array changes nothing.
            using (dorvaRelEntities db = CreateDbContext())
            {
                foreach (int id in ids)
                {
                    // Single throws when an id has no entry. SaveChanges is then never reached, so
                    // none of the new numbers are written.
                    db.ZapisKsiegowy.Where(w => w.Id == id).Single().Lp = startLp++;
                }
                
                // All renumbering is written in this one save, after the loop has assigned every
                // number.
                db.SaveChanges();
            }
        }

        /// <summary>  
        /// Odczytuje czy istnieje już taki sam numer dokumentu księgowego
        /// </summary>
        public void CheckUniqueNumerDowoduKsiegowego(ZapisKsiegowyKPiRDetails zk, out bool exists)
        {
            // A null or empty document number is never reported as a duplicate, because the query
            // is skipped and exists stays false.
            exists = false;

            using (dorvaRelEntities db = CreateDbContext())
            {
                // The entry's own Id is excluded, so an edited entry does not clash with itself. A
                // new entry whose Id matches no row is compared with every KPiR entry.
                if(!String.IsNullOrEmpty(zk.NumerDowoduKsiegowego))
                    exists = db.ZapisKsiegowyKPiR.Where(w => w.ZapisKsiegowy.Id != zk.Id && w.ZapisKsiegowy.NumerDowoduKsiegowego == zk.NumerDowoduKsiegowego).Any();
            }
        }

        /// <summary>  
        /// Odczytuje czy istnieje już taki sam dokument KSeF
        /// </summary>
        public bool CzyWpisanoDokumentDoKPIR(ZapisKsiegowyKPiRDetails zk)
        {
            // rv stays false whenever the query finds no match.
            bool rv = false;

            using (dorvaRelEntities db = CreateDbContext())
            {
                // When zk has no linked document, the zk.DokumentPowiazanyId != null term is false
                // for every row and the result is false. Otherwise any other KPiR entry linked to
                // the same document makes it true.
                rv = db.ZapisKsiegowyKPiR.Where(w => w.ZapisKsiegowy.Id != zk.Id && zk.DokumentPowiazanyId != null && w.ZapisKsiegowy.DokumentPowiazanyId == zk.DokumentPowiazanyId ).Any();
            }

            return rv;
        }

        #region KPiR

        /// <summary>  
        /// Dodaje zapis KPiR w bazie danych
        /// </summary>
        public void AddZapisKsiegowyKPIR(ZapisKsiegowyKPiRDetails zk)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                // The ledger entry, its Adres and its single KPiR row are built as one object
                // graph, so the single SaveChanges inserts all three together. GetNextLp runs its
                // query in its own context before this entry exists. KontahentAdres must not be
                // null, and null text fields are stored as empty strings.
                ZapisKsiegowy zapisK = new ZapisKsiegowy
                {
                    // == bazowe == //
                    Lp = GetNextLp(zk),
                    DataZapisu = zk.DataZapisu,
                    DataZdarzenia = zk.DataZdarzenia,
                    NumerDowoduKsiegowego = zk.NumerDowoduKsiegowego ?? String.Empty,
                    NumerKSeF = zk.NumerKSeF,
                    DokumentPowiazanyId = zk.DokumentPowiazanyId,
                    KontrahentNazwa = zk.KontrahentNazwa ?? String.Empty,
                    KontrahentNIP = zk.KontrahentNIP,
                    KontrahentNIPEU = zk.KontrahentNIPEU,
                    KontrahentId = zk.KontrahentId,

                    // == adres kontrachenta == //
                    Adres = new Adres 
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
                    },

                    // == operacje
                    Opis = zk.Opis ?? String.Empty,

                    // == operacje specjalne
                    RodzajOperacjiGospodarczejId = zk.RodzajOperacjiGospodarczejId,
                    Uwagi = zk.Uwagi ?? String.Empty
                };

                // == zapisy KPiR == //
                zapisK.ZapisKsiegowyKPiR.Add(new ZapisKsiegowyKPiR
                {
                    // == przychody ze sprzedaży i koszty uzyskania - edit == //
                    Inne = zk.Inne,
                    KosztyDzialalnosciBR = zk.KosztyDzialalnosciBR,
                    KosztyDzialalnosciBROpis = zk.KosztyDzialalnosciBROpis ?? String.Empty,
                    PrzychodPozostale = zk.PrzychodPozostale,
                    PrzychodRazem = zk.PrzychodRazem,
                    PrzychodSprzedazTowarowIUslug = zk.PrzychodSprzedazTowarowIUslug,
                    WydatkiPozostale = zk.WydatkiPozostale,
                    WydatkiRazem = zk.WydatkiRazem,
                    WydatkiWynagrodzenia = zk.WydatkiWynagrodzenia,
                    ZakupyKosztyUboczne = zk.ZakupyKosztyUboczne,
                    ZakupyTowarow = zk.ZakupyTowarow
                });

                // == dodaj obiekt == //
                db.ZapisKsiegowy.Add(zapisK);                
                // Nothing is written before this point. If the save fails, zk.Id is left
                // unchanged.
                db.SaveChanges();
                // The key generated on insert is copied back so the caller can refer to the new
                // entry.
                zk.Id = zapisK.Id;
            }
        }

        /// <summary>  
        /// Aktualizuje zapis KPiR w bazie danych
        /// </summary>
        public void UpdateZapisKsiegowyKPIR(ZapisKsiegowyKPiRDetails zk)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                // If no entry has this Id, the base fields are skipped, but the KPiR lookup and
                // the save below still run.
                var zapKs = db.ZapisKsiegowy.Where(w => w.Id == zk.Id).SingleOrDefault();
                // Lp is recalculated on every update. A numeric Lp keeps that number. With an auto
                // marker, the entry's own current Lp is still in the database and counts toward
                // the maximum, so the entry can receive a higher number than it had.
                if (zapKs != null)
                {
                    // == bazowe == //
                    zapKs.Lp = GetNextLp(zk);
                    zapKs.DataZapisu = zk.DataZapisu;
                    zapKs.DataZdarzenia = zk.DataZdarzenia;
                    zapKs.NumerDowoduKsiegowego = zk.NumerDowoduKsiegowego ?? String.Empty;
                    zapKs.NumerKSeF = zk.NumerKSeF;
                    zapKs.DokumentPowiazanyId = zk.DokumentPowiazanyId;
                    zapKs.KontrahentNazwa = zk.KontrahentNazwa ?? String.Empty;
                    zapKs.KontrahentNIP = zk.KontrahentNIP;
                    zapKs.KontrahentNIPEU = zk.KontrahentNIPEU;
                    zapKs.KontrahentId = zk.KontrahentId;

                    // == adres kontrachenta == //
                    if (zapKs.Adres != null)
                    {
                        // Reached only when the entry already has an Adres. An entry without one
                        // gets none here, and zk.KontahentAdres must not be null.
                        var adres = zapKs.Adres;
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

                    // == operacje
                    zapKs.Opis = zk.Opis ?? String.Empty;

                    // == operacje specjalne
                    zapKs.RodzajOperacjiGospodarczejId = zk.RodzajOperacjiGospodarczejId;
                    zapKs.Uwagi = zk.Uwagi ?? String.Empty;
                }

                // The KPiR row is looked up separately by foreign key. SingleOrDefault throws if
                // more than one row points at the entry, and the amount fields are skipped if no
                // row does.
                var zapKPIR = db.ZapisKsiegowyKPiR.Where(w => w.ZapisKsiegowyId == zk.Id).SingleOrDefault();
                if (zapKPIR != null)
                {
                    // == przychody ze sprzedaży i koszty uzyskania - edit == //
                    zapKPIR.Inne = zk.Inne;
                    zapKPIR.KosztyDzialalnosciBR = zk.KosztyDzialalnosciBR;
                    zapKPIR.KosztyDzialalnosciBROpis = zk.KosztyDzialalnosciBROpis ?? String.Empty;
                    zapKPIR.PrzychodPozostale = zk.PrzychodPozostale;
                    zapKPIR.PrzychodRazem = zk.PrzychodRazem;
                    zapKPIR.PrzychodSprzedazTowarowIUslug = zk.PrzychodSprzedazTowarowIUslug;
                    zapKPIR.WydatkiPozostale = zk.WydatkiPozostale;
                    zapKPIR.WydatkiRazem = zk.WydatkiRazem;
                    zapKPIR.WydatkiWynagrodzenia = zk.WydatkiWynagrodzenia;
                    zapKPIR.ZakupyKosztyUboczne = zk.ZakupyKosztyUboczne;
                    zapKPIR.ZakupyTowarow = zk.ZakupyTowarow;
                }

                // Changes to the ledger entry, the address and the KPiR row are written together
                // in one save.
                db.SaveChanges();
            }
        }

        /// <summary>  
        /// Usuwa zapis KPiR w bazie danych
        /// </summary>
        public void DeleteZapisKsiegowyKPIRById(int id)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                // An unknown id is not an error: nothing is removed and the save writes nothing.
                // Only the ledger entry is removed through the context here.
                var zapKsiegowyKPiR = db.ZapisKsiegowy.Where(zk => zk.Id == id).SingleOrDefault();
                if (zapKsiegowyKPiR != null)
                {
                    // usuń obiekt
                    db.ZapisKsiegowy.Remove(zapKsiegowyKPiR);
                }
                db.SaveChanges();
            }
        }

        /// <summary>  
        /// Odczytuje dane statystyczne na podstawie zapisów w księdze KPiR
        /// </summary>
        public void GetStats(DateTime dtSince, DateTime dtTo, out decimal przychodRazem, out decimal rozchodRazem)
        {
            // Both totals stay 0 when no entry falls in the range.
            przychodRazem = 0.0M; rozchodRazem = 0.0M;

            using (dorvaRelEntities db = CreateDbContext())
            {
                // Pairs each ledger entry with its KPiR rows and keeps both date bounds inclusive.
                // A dtTo at midnight therefore leaves out later times on that day. The rows are
                // loaded into memory and summed afterwards.
                var sList = db
                    .ZapisKsiegowy
                    .Join(db.ZapisKsiegowyKPiR, zk => zk.Id, zkD => zkD.ZapisKsiegowyId, (zk, zkD) => new { zk, zkD })
                    .Where(h => h.zk.DataZapisu >= dtSince && h.zk.DataZapisu <= dtTo)
                    .Select(s => new { PrzychodRazem = s.zkD.PrzychodRazem, WydatkiRazem = s.zkD.WydatkiRazem, ZakupyRazem = s.zkD.ZakupyTowarow + s.zkD.ZakupyKosztyUboczne })
                    .ToList();

                // podsumuj dane
                przychodRazem = sList.Sum(s => s.PrzychodRazem);
                // Expenses for each row are WydatkiRazem plus ZakupyTowarow plus
                // ZakupyKosztyUboczne. For example, 100 + 40 + 10 gives 150.
                rozchodRazem = sList.Sum(s => s.WydatkiRazem + s.ZakupyRazem);
            }
        }

        #endregion

        /// <summary>  
        /// Wyszukuje w dokumentach księgowych zapisach KPiR i jeżeli istnieją dokumenty uzupełnia ich numery KSeF
        /// </summary>
        public void UzupelnijNumeryKSeF(int[] ids)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                // Keeps only the listed entries that have no KSeF number yet, are linked to a
                // document, and whose document already has a KSeF number. All other ids are
                // skipped without error.
                var zapisZapisDokumentKSeFs = db.ZapisKsiegowyKPiR
                    .Where(w => ids.Contains(w.ZapisKsiegowyId) && String.IsNullOrEmpty(w.ZapisKsiegowy.NumerKSeF) && w.ZapisKsiegowy.DokumentPowiazanyId != null && !String.IsNullOrEmpty(w.ZapisKsiegowy.Dokument.NumerKSeF))                    
                    .Select(s => new { zapisId = s.ZapisKsiegowyId, numerKSeF = s.ZapisKsiegowy.Dokument.NumerKSeF }).ToList();

                foreach(var zapisZapisDokumentKSeF in zapisZapisDokumentKSeFs)
                {
                    // Copies the linked document's KSeF number onto the entry. Entries that
                    // already have a number are never overwritten because the filter above
                    // excludes them.
                    db.ZapisKsiegowy.Where(w => w.Id == zapisZapisDokumentKSeF.zapisId).Single().NumerKSeF = zapisZapisDokumentKSeF.numerKSeF;
                }

                // All copied numbers are written in one save. Nothing is written if a lookup
                // throws.
                db.SaveChanges();
            }
        }
    

        /// <summary>
        /// Zapisy KPiR według daty zapisu (obie granice włącznie, do końca dnia), kontrahenta i fragmentu jego nazwy.
        /// </summary>
        public List<ZapisKsiegowyKPiRList> GetKPIRListByParams(bool byDate, DateTime? dataOd, DateTime? dataDo, bool byKontrahent, int? kontrahentId, bool byKontrahentNazwa, string kontrahentNazwa)
        {
            // A null name is replaced so that no null is passed into Contains below.
            kontrahentNazwa = kontrahentNazwa ?? "";
            // The upper bound is moved to midnight of the following day and compared with <. A
            // dataDo of 15:30 on day D therefore still includes every time on day D.
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            using (dorvaRelEntities db = CreateDbContext())
            {
                // Each filter is switched off by its flag. The contractor-id filter is also off
                // when kontrahentId is null. Results are ordered by entry date, then by Lp. The
                // entry and its address are selected together in one query, and mapping into list
                // models happens in memory after ToList.
                var list = db.ZapisKsiegowyKPiR
                    .Where(w =>
                        (!byDate || ((dataOd == null || w.ZapisKsiegowy.DataZapisu >= dataOd) && (dataDoNast == null || w.ZapisKsiegowy.DataZapisu < dataDoNast))) &&
                        (!byKontrahent || kontrahentId == null || w.ZapisKsiegowy.KontrahentId == kontrahentId) &&
                        (!byKontrahentNazwa || w.ZapisKsiegowy.KontrahentNazwa.Contains(kontrahentNazwa)))
                    .OrderBy(o => o.ZapisKsiegowy.DataZapisu).ThenBy(o => o.ZapisKsiegowy.Lp)
                    .Select(s => new { k = s, z = s.ZapisKsiegowy, a = s.ZapisKsiegowy.Adres })
                    .ToList();

                // An entry without an address gets an empty Adres model instead of null.
                // ZakupyRazem is calculated here as goods purchases plus incidental costs.
                return list.Select(s => new ZapisKsiegowyKPiRList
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
                    PrzychodSprzedazTowarowIUslug = s.k.PrzychodSprzedazTowarowIUslug,
                    PrzychodPozostale = s.k.PrzychodPozostale,
                    PrzychodRazem = s.k.PrzychodRazem,
                    ZakupyTowarow = s.k.ZakupyTowarow,
                    ZakupyKosztyUboczne = s.k.ZakupyKosztyUboczne,
                    ZakupyRazem = s.k.ZakupyTowarow + s.k.ZakupyKosztyUboczne,
                    WydatkiWynagrodzenia = s.k.WydatkiWynagrodzenia,
                    WydatkiPozostale = s.k.WydatkiPozostale,
                    WydatkiRazem = s.k.WydatkiRazem,
                    Inne = s.k.Inne,
                    KosztyDzialalnosciBR = s.k.KosztyDzialalnosciBR,
                    KosztyDzialalnosciBROpis = s.k.KosztyDzialalnosciBROpis
                }).ToList();
            }
        }

        /// <summary>
        /// Zapis KPiR o danym Id (zapis księgowy z jego wierszem KPiR i adresem kontrahenta); null, gdy go brak.
        /// </summary>
        public ZapisKsiegowyKPiRDetails GetZapisKsiegowyKPIRyId(int id)
        {
            // The whole detail model is built inside the query from the KPiR row and its related
            // entry and address.
            using (dorvaRelEntities db = CreateDbContext())
            {
                // Lp is read as its stored number next to the model and turned into text only
                // after the query has run.
                var r = db.ZapisKsiegowyKPiR.Where(w => w.ZapisKsiegowyId == id).Select(s => new { lp = s.ZapisKsiegowy.Lp, zk = new ZapisKsiegowyKPiRDetails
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
                    PrzychodSprzedazTowarowIUslug = s.PrzychodSprzedazTowarowIUslug,
                    PrzychodPozostale = s.PrzychodPozostale,
                    ZakupyTowarow = s.ZakupyTowarow,
                    ZakupyKosztyUboczne = s.ZakupyKosztyUboczne,
                    WydatkiWynagrodzenia = s.WydatkiWynagrodzenia,
                    WydatkiPozostale = s.WydatkiPozostale,
                    Inne = s.Inne,
                    KosztyDzialalnosciBR = s.KosztyDzialalnosciBR,
                    KosztyDzialalnosciBROpis = s.KosztyDzialalnosciBROpis
                } }).FirstOrDefault();
                // A missing KPiR row returns null, even if a ledger entry with this id exists.
                if (r == null) return null;
                // The numeric Lp becomes plain digits. Passing the model back to update therefore
                // keeps the same number through GetNextLp's integer branch.
                r.zk.Lp = r.lp.ToString();
                return r.zk;
            }
        }

        /// <summary>
        /// Usuwa zapisy księgowe o podanych Id jednym poleceniem SQL; ich wiersze KPiR usuwa baza (kaskada).
        /// </summary>
        public void DeleteZapisKsiegowyKPIRByIdsNative(int[] ids)
        {
            // No context is opened here; the inherited helper does all the work.
            DeleteZapisyKsiegoweByIdsNative(ids);
        }

        /// <summary>
        /// Opis najnowszego zapisu KPiR powiązanego z wcześniejszym dokumentem tego samego typu i kontrahenta co dany dokument; null, gdy brak.
        /// </summary>
        public string GetAutopodpowiedzOpisKsiegowy(int dokumentId)
        {
            // Suggests a description taken from earlier bookings with similar documents.
            using (dorvaRelEntities db = CreateDbContext())
            {
                // Reads the document type and contractor of the given document. An unknown
                // document id gives null.
                var d = db.Dokument.Where(w => w.Id == dokumentId).Select(s => new { s.TypDokumentuId, s.KontrahentId }).SingleOrDefault();
                if (d == null) return null;
                // Candidates are KPiR entries linked to a different document of the same type and
                // contractor that have a non-empty description. The one with the highest entry Id
                // wins: if entries 12 and 30 qualify, the description of 30 is returned. No match
                // gives null.
                return db.ZapisKsiegowyKPiR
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
