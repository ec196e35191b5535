/*
 * Stores and reads VAT register entries with their positions and counterparty address, each method
 * opening and disposing its own context from BaseRepository.CreateDbContext. AddRejestrVAT and
 * UpdateRejestVAT copy a RejestrVATDetails model onto the entity, take the ordinal Lp from
 * GetNextLp, and set each position's rate by parsing the Slownik code of its StawkaVatId.
 * GetRejestrVATById and GetRejestrVATListByParams map rows back to models, the list adding
 * per-rate sums. CheckUniqueNumerDokumentu and CzyWpisanoDokumentDoRejestruVAT only report
 * duplicates; neither Add nor Update calls them, so any such check must be made by the caller
 * before saving.
 */
using dorvaRel.ORM.Models.RejestrVAT;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    /// <summary>
    /// Repository for register entries; it holds no state of its own, so every call works against a
    /// fresh context and sees only what is already saved.
    /// </summary>
    public class RejestrVAT : BaseRepository
    {
        public int GetNextLp(RejestrVATDetails rejVAT)
        {
            //auto
            int liczba = 0;
            // A numeric Lp such as "5" returns 5 at once, with no query and no check that another
            // entry already uses that number.
            if (Int32.TryParse(rejVAT.Lp, out liczba))
                return liczba;

            //autoR, autoM
            DateTime? dataOd;
            DateTime? dataDo;
            DateTime dataZapisuVAT = rejVAT.DataZapisu;
            // Both bounds stay null unless a marker is found, and the query below treats "both
            // null" as "no date limit".
            dataOd = dataDo = null;
            if (rejVAT.Lp != null)
            {
                if (rejVAT.Lp.Contains(@"@AUTO_R@"))
                {
                    // For a DataZapisu of 15 March the year range runs from 1 January up to, but
                    // not including, 1 January of the next year.
                    dataOd = new DateTime(dataZapisuVAT.Year, 1, 1);
                    dataDo = dataOd.Value.AddYears(1);
                }
                else if(rejVAT.Lp.Contains(@"@AUTO_M@"))
                {
                    // For a DataZapisu of 15 March the month range starts on 1 March.
                    dataOd = new DateTime(dataZapisuVAT.Year, dataZapisuVAT.Month, 1);
                    // The upper bound is the first day of the next month and is excluded, so any
                    // time of day on the last day of the month falls inside the range.
                    dataDo = dataOd.Value.AddMonths(1);
                }
            }

            using (var db = BaseRepository.CreateDbContext())
            {
                // Reads in its own context, separate from any context the caller holds. When no
                // row matches, DefaultIfEmpty supplies 0, so the first entry of a register, year
                // or month gets 1; with a highest Lp of 7 in the range the result is 8.
                return db.RejestrVAT
                    .Where(w => 
                        w.TypRejestru == rejVAT.TypRejestru
                        &&
                        (
                            (dataOd.HasValue && dataDo.HasValue && w.DataZapisu >= dataOd && w.DataZapisu < dataDo) 
                            || 
                            ((!dataOd.HasValue && !dataDo.HasValue))
                        )
                    )
                    .Select(s => s.Lp).DefaultIfEmpty().Max() + 1;
            }
        }

        /// <summary>
        /// Gives the entries listed in ids consecutive Lp values starting at startLp, in the order
        /// of the array: ids {12, 7, 30} with startLp 1 give 12→1, 7→2, 30→3.
        /// </summary>
        public void RenumerujLPs(int[] ids, int startLp)
        {
            using (var db = BaseRepository.CreateDbContext())
            {
                // Single throws when an id has no entry, and since SaveChanges comes after the
                // loop, nothing from that call is saved. An empty array saves nothing.
                foreach (int id in ids)
                {
                    // The post-increment hands out startLp first and then advances it for the next
                    // id.
                    db.RejestrVAT.Where(w => w.Id == id).Single().Lp = startLp++;
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Sets exists to true when some other entry, in any register type, already carries the
        /// same NumerDokumentu.
        /// </summary>
        public void CheckUniqueNumerDokumentu(RejestrVATDetails rejVAT, out bool exists)
        {
            exists = false;
            //sprawdzenie czy nr Dokumentu jest unikalny
            using (var db = BaseRepository.CreateDbContext())
            {
                // A null or empty document number is never treated as a duplicate, and no query is
                // sent for it.
                if (!String.IsNullOrEmpty(rejVAT.NumerDokumentu))
                {
                    // Excluding the entry's own Id lets an entry that is being edited keep its own
                    // number without being reported as a duplicate of itself.
                    exists = db.RejestrVAT.Where(w => w.Id != rejVAT.Id && w.NumerDokumentu == rejVAT.NumerDokumentu).Any();
                }
            }
        }

        /// <summary>
        /// Returns true when another entry already points to the same linked document through
        /// DokumentPowiazanyId.
        /// </summary>
        public bool CzyWpisanoDokumentDoRejestruVAT(RejestrVATDetails rejVAT)
        {
            bool exists = false;
            using (var db = dorvaRel.ORM.Repositories.BaseRepository.CreateDbContext())
            {
                // When the model has no DokumentPowiazanyId, the HasValue test is false for every
                // row, so the result is false.
                exists = 
                    db.RejestrVAT.Where(w => 
                        w.Id != rejVAT.Id && rejVAT.DokumentPowiazanyId.HasValue && w.DokumentPowiazanyId == rejVAT.DokumentPowiazanyId
                        ).Any();
            }
            return exists;
        }

        /// <summary>
        /// Deletes the entry with the given Id; an unknown Id does nothing, and SaveChanges then
        /// has no change to write.
        /// </summary>
        public void DeleteRejestrVATById(int id)
        {
            using (var db = BaseRepository.CreateDbContext())
            {
                dorvaRel.ORM.RejestrVAT e = db.RejestrVAT.Where(w => w.Id == id).SingleOrDefault();
                if (e != null)
                {
                    db.RejestrVAT.Remove(e);
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Inserts a new entry from the model, builds its address and its new positions, and writes
        /// the generated Id back into rejVAT.Id.
        /// </summary>
        public void AddRejestrVAT(RejestrVATDetails rejVAT)
        {
            using (var db = BaseRepository.CreateDbContext())
            {
                // Lp comes from GetNextLp, which reads through its own context before this insert
                // is saved. Null texts for the document number, KSeF number and counterparty name
                // are stored as empty strings.
                dorvaRel.ORM.RejestrVAT e = new dorvaRel.ORM.RejestrVAT()
                {
                    Lp = GetNextLp(rejVAT),
                    DataZapisu = rejVAT.DataZapisu,
                    DataObowiazkuPodatkowego = rejVAT.DataObowiazkuPodatkowego,
                    DataOtrzymaniaDokumentu = rejVAT.DataOtrzymaniaDokumentu,
                    DataWystawieniaDokumentu = rejVAT.DataWystawieniaDokumentu,
                    DataOperacjiGospodarczej = rejVAT.DataOperacjiGospodarczej,
                    NumerDokumentu = rejVAT.NumerDokumentu ?? String.Empty,
                    NumerKSeF = rejVAT.NumerKSeF ?? String.Empty,
                    DokumentPowiazanyId = rejVAT.DokumentPowiazanyId,
                    KontrahentNazwa = rejVAT.KontrahentNazwa ?? String.Empty,
                    KontrahentId = rejVAT.KontrahentId,
                    KontrahentNIP = rejVAT.KontrahentNIP,
                    KontrahentNIPEU = rejVAT.KontrahentNIPEU,
                    TypRejestru = rejVAT.TypRejestru,
                    TypDokumentu = rejVAT.TypDokumentu,
                    PrzedmiotOpodatkowaniaId = rejVAT.PrzedmiotOpodatkowaniaId,
                    MetodaKasowa = rejVAT.MetodaKasowa,
                    MPP = rejVAT.MPP,
                    VATMarzaBrutto = rejVAT.VATMarzaBrutto,
                    ImportPodatekNaliczony = rejVAT.ImportPodatekNaliczony,
                    KorektaPodstawyOpodt = rejVAT.KorektaPodstawyOpodt,
                    KorektaPODataZaplaty = rejVAT.KorektaPODataZaplaty,
                    KorektaPOTerminPlatnosci = rejVAT.KorektaPOTerminPlatnosci,
                    GTUAtrybuty = rejVAT.GTUAtrybuty,
                    ProceduraAtrybuty = rejVAT.ProceduraAtrybuty
                };

                // An address row is always created, so the model's KontahentAdres must not be
                // null; reading its fields would otherwise throw a NullReferenceException.
                e.Adres = new dorvaRel.ORM.Adres()
                {
                    PanstwoId = rejVAT.KontahentAdres.PanstwoId,
                    Miejscowosc = rejVAT.KontahentAdres.Miejscowosc,
                    Poczta = rejVAT.KontahentAdres.Poczta,
                    KodPocztowy = rejVAT.KontahentAdres.KodPocztowy,
                    Ulica = rejVAT.KontahentAdres.Ulica,
                    NrDomu = rejVAT.KontahentAdres.NumerDomu,
                    NrLokalu = rejVAT.KontahentAdres.NumerLokalu,
                    Wojewodztwo = rejVAT.KontahentAdres.Wojewodztwo,
                    Powiat = rejVAT.KontahentAdres.Powiat,
                    Gmina = rejVAT.KontahentAdres.Gmina,
                    Uproszczony = rejVAT.KontahentAdres.Uproszczony,
                    AdresUprLinia1 = rejVAT.KontahentAdres.AdresUprLinia1,
                    AdresUprLinia2 = rejVAT.KontahentAdres.AdresUprLinia2,
                };
                // Only positions flagged IsNew are inserted, so other positions in the model are
                // skipped.
                foreach (var rpInserted in rejVAT.Pozycje.Where(w => w.IsNew))
                {
                    RejestrVATPozycja pozInserted = new RejestrVATPozycja()
                    {
                        PrzedmiotOpodatkowaniaOpis = rpInserted.PrzedmiotOpodatkowaniaOpis ?? "",
                        StawkaVatId = rpInserted.StawkaVatId,
                        StawkaVat = null,
                        KwotaNetto = rpInserted.KwotaNetto,
                        PodatekVat = rpInserted.PodatekVat,
                        KwotaBrutto = rpInserted.KwotaBrutto
                    };
                    // The numeric rate is taken from the Kod of the chosen rate entry. A code that
                    // does not parse as a decimal leaves StawkaVat null while StawkaVatId stays
                    // set. Single throws if the Id has no dictionary row.
                    if (rpInserted.StawkaVatId.HasValue)
                    {
                        decimal d = 0.0M;
                        // Decimal.TryParse uses the current culture, so whether a code with a
                        // decimal separator parses depends on that culture's separator.
                        if(Decimal.TryParse(db.Slownik.Where(w => w.Id == rpInserted.StawkaVatId.Value).Select(s => s.Kod).Single(), out d))
                        {
                            pozInserted.StawkaVat = d;
                        }
                    }
                    e.RejestrVATPozycja.Add(
                         pozInserted
                    );
                }

                db.RejestrVAT.Add(e);
                // The entry, its address and all its positions are written in one SaveChanges,
                // after which e.Id holds the Id generated by the database.
                db.SaveChanges();
                rejVAT.Id = e.Id;
            }
        }

        /// <summary>
        /// Overwrites an existing entry from the model, updates its address, updates or deletes its
        /// stored positions, and adds new ones. An unknown Id changes nothing.
        /// </summary>
        public void UpdateRejestVAT(RejestrVATDetails rejVAT)
        {
            using (var db = BaseRepository.CreateDbContext())
            {
                dorvaRel.ORM.RejestrVAT e = db.RejestrVAT.Where(w => w.Id == rejVAT.Id).SingleOrDefault();

                if(e != null)
                {
                    // Lp is derived again. A model loaded by GetRejestrVATById carries the stored
                    // Lp as text, which parses here and keeps the entry's number. With an "@AUTO"
                    // marker the entry is renumbered after the highest Lp in its range, its own
                    // current Lp included.
                    e.Lp = GetNextLp(rejVAT);
                    e.DataZapisu = rejVAT.DataZapisu;
                    e.DataObowiazkuPodatkowego = rejVAT.DataObowiazkuPodatkowego;
                    e.DataOtrzymaniaDokumentu = rejVAT.DataOtrzymaniaDokumentu;
                    e.DataWystawieniaDokumentu = rejVAT.DataWystawieniaDokumentu;
                    e.DataOperacjiGospodarczej = rejVAT.DataOperacjiGospodarczej;
                    e.NumerDokumentu = rejVAT.NumerDokumentu ?? String.Empty;
                    e.NumerKSeF = rejVAT.NumerKSeF ?? String.Empty;
                    e.DokumentPowiazanyId = rejVAT.DokumentPowiazanyId;
                    e.KontrahentNazwa = rejVAT.KontrahentNazwa ?? String.Empty;
                    e.KontrahentId = rejVAT.KontrahentId;
                    e.KontrahentNIP = rejVAT.KontrahentNIP;
                    e.KontrahentNIPEU = rejVAT.KontrahentNIPEU;
                    e.TypRejestru = rejVAT.TypRejestru;
                    e.TypDokumentu = rejVAT.TypDokumentu;
                    e.PrzedmiotOpodatkowaniaId = rejVAT.PrzedmiotOpodatkowaniaId;
                    e.MetodaKasowa = rejVAT.MetodaKasowa;
                    e.MPP = rejVAT.MPP;
                    e.VATMarzaBrutto = rejVAT.VATMarzaBrutto;
                    e.ImportPodatekNaliczony = rejVAT.ImportPodatekNaliczony;
                    e.KorektaPodstawyOpodt = rejVAT.KorektaPodstawyOpodt;
                    e.KorektaPODataZaplaty = rejVAT.KorektaPODataZaplaty;
                    e.KorektaPOTerminPlatnosci = rejVAT.KorektaPOTerminPlatnosci;
                    e.GTUAtrybuty = rejVAT.GTUAtrybuty;
                    e.ProceduraAtrybuty = rejVAT.ProceduraAtrybuty;

                    // Only an existing address is updated; an entry saved without one does not get
                    // a new one here, and its KontahentAdres values are ignored.
                    if (e.Adres != null)
                    {
                        Adres ea = e.Adres;
                        ea.PanstwoId = rejVAT.KontahentAdres.PanstwoId;
                        ea.Miejscowosc = rejVAT.KontahentAdres.Miejscowosc;
                        ea.Poczta = rejVAT.KontahentAdres.Poczta;
                        ea.KodPocztowy = rejVAT.KontahentAdres.KodPocztowy;
                        ea.Ulica = rejVAT.KontahentAdres.Ulica;
                        ea.NrDomu = rejVAT.KontahentAdres.NumerDomu;
                        ea.NrLokalu = rejVAT.KontahentAdres.NumerLokalu;
                        ea.Wojewodztwo = rejVAT.KontahentAdres.Wojewodztwo;
                        ea.Powiat = rejVAT.KontahentAdres.Powiat;
                        ea.Gmina = rejVAT.KontahentAdres.Gmina;
                        ea.Uproszczony = rejVAT.KontahentAdres.Uproszczony;
                        ea.AdresUprLinia1 = rejVAT.KontahentAdres.AdresUprLinia1;
                        ea.AdresUprLinia2 = rejVAT.KontahentAdres.AdresUprLinia2;
                    }

                    //uzupelnienie / usuniecie itemow 
                    for (int i = e.RejestrVATPozycja.Count() - 1; i >= 0; i--)
                    {
                        // Walks the stored positions from the last index down, so that removing
                        // one cannot shift the positions not yet visited.
                        RejestrVATPozycja rejVATPozEntity = e.RejestrVATPozycja.ElementAt(i);
                        // Positions are matched by Id. A stored position with no match in the
                        // model is deleted, so the model must list every position to keep.
                        // SingleOrDefault throws if two model positions share an Id.
                        var rejVATUpdated = rejVAT.Pozycje.Where(w => w.Id == rejVATPozEntity.Id).SingleOrDefault();
                        if (rejVATUpdated != null)
                        {
                            rejVATPozEntity.PrzedmiotOpodatkowaniaOpis = rejVATUpdated.PrzedmiotOpodatkowaniaOpis ?? String.Empty;
                            rejVATPozEntity.StawkaVatId = rejVATUpdated.StawkaVatId;
                            // StawkaVat is cleared first, so a rate Id whose code does not parse,
                            // or no rate Id at all, leaves the rate empty rather than keeping the
                            // old value.
                            rejVATPozEntity.StawkaVat = null;
                            if (rejVATUpdated.StawkaVatId.HasValue)
                            {
                                decimal d = 0.0M;
                                if (Decimal.TryParse(db.Slownik.Where(w => w.Id == rejVATUpdated.StawkaVatId.Value).Select(s => s.Kod).Single(), out d))
                                {
                                    rejVATPozEntity.StawkaVat = d;
                                }
                            }
                            rejVATPozEntity.KwotaNetto = rejVATUpdated.KwotaNetto;
                            rejVATPozEntity.PodatekVat = rejVATUpdated.PodatekVat;
                            rejVATPozEntity.KwotaBrutto = rejVATUpdated.KwotaBrutto;
                        }
                        else
                        {
                            db.RejestrVATPozycja.Remove(rejVATPozEntity);
                        }
                    }
                    //dodanie nowych itemow
                    foreach(var rejVATInserted in rejVAT.Pozycje.Where(w => w.IsNew))
                    {
                        RejestrVATPozycja rejVATPosInsert = new RejestrVATPozycja()
                        {
                            PrzedmiotOpodatkowaniaOpis = rejVATInserted.PrzedmiotOpodatkowaniaOpis ?? String.Empty,
                            StawkaVatId = rejVATInserted.StawkaVatId,
                            StawkaVat = null,
                            KwotaNetto = rejVATInserted.KwotaNetto,
                            PodatekVat = rejVATInserted.PodatekVat,
                            KwotaBrutto = rejVATInserted.KwotaBrutto
                        };
                        if (rejVATInserted.StawkaVatId.HasValue)
                        {
                            decimal d = 0.0M;
                            if (Decimal.TryParse(db.Slownik.Where(w => w.Id == rejVATInserted.StawkaVatId.Value).Select(s => s.Kod).Single(), out d))
                            {
                                rejVATPosInsert.StawkaVat = d;
                            }
                        }
                        e.RejestrVATPozycja.Add(rejVATPosInsert);
                    }
                }

                // Runs even when no entry was found; all field, address and position changes are
                // saved together.
                db.SaveChanges();
            }
        }

        /// <summary>
        /// For the given entries that have no KSeF number, copies the KSeF number of their linked
        /// document when that document has one.
        /// </summary>
        public void UzupelnijNumeryKSeF(int[] ids)
        {
            using (var db = BaseRepository.CreateDbContext())
            {
                // Entries that already have a KSeF number, have no linked document, or whose
                // document has an empty number are left out, so existing numbers are never
                // overwritten.
                var rejestAll =
                    db.RejestrVAT
                    .Where(w =>
                        ids.Contains(w.Id)
                        &&
                        String.IsNullOrEmpty(w.NumerKSeF)
                        &&
                        w.DokumentPowiazanyId.HasValue
                        &&
                        String.IsNullOrEmpty(w.Dokument.NumerKSeF) == false
                    )
                    .Select(s => new { s.Id, s.Dokument.NumerKSeF });

                // Each entry is looked up again by Id in the same context and changed there, and
                // every change is saved in one SaveChanges. An empty ids array changes nothing.
                foreach (var zapisZapisDokumentKSeF in rejestAll)
                {
                    db.RejestrVAT.Where(w => w.Id == zapisZapisDokumentKSeF.Id).Single().NumerKSeF = zapisZapisDokumentKSeF.NumerKSeF;
                }

                db.SaveChanges();
            }
        }
    

        /// <summary>
        /// Wpis rejestru VAT z pozycjami i adresem kontrahenta; null, gdy brak wpisu o tym Id.
        /// </summary>
        public RejestrVATDetails GetRejestrVATById(int id)
        {
            // The entry and its address are read in one projection; the positions follow in a
            // second query.
            using (var db = BaseRepository.CreateDbContext())
            {
                var e = db.RejestrVAT.Where(w => w.Id == id).Select(s => new { r = s, a = s.Adres }).SingleOrDefault();
                if (e == null) return null;
                var r = e.r;
                return new RejestrVATDetails
                {
                    Id = r.Id,
                    Lp = r.Lp.ToString(),
                    NumerDokumentu = r.NumerDokumentu,
                    NumerKSeF = r.NumerKSeF,
                    DokumentPowiazanyId = r.DokumentPowiazanyId,
                    DataObowiazkuPodatkowego = r.DataObowiazkuPodatkowego,
                    DataWystawieniaDokumentu = r.DataWystawieniaDokumentu,
                    DataOtrzymaniaDokumentu = r.DataOtrzymaniaDokumentu,
                    DataOperacjiGospodarczej = r.DataOperacjiGospodarczej,
                    DataZapisu = r.DataZapisu,
                    KontrahentNazwa = r.KontrahentNazwa,
                    KontrahentId = r.KontrahentId,
                    KontrahentAdresId = r.KontrahentAdresId,
                    KontrahentNIP = r.KontrahentNIP,
                    KontrahentNIPEU = r.KontrahentNIPEU,
                    TypRejestru = r.TypRejestru,
                    TypDokumentu = r.TypDokumentu,
                    PrzedmiotOpodatkowaniaId = r.PrzedmiotOpodatkowaniaId,
                    KontahentAdres = e.a != null ? e.a.ToAdresAsModel() : new Models.Adresy.Adres(),
                    MetodaKasowa = r.MetodaKasowa,
                    MPP = r.MPP,
                    VATMarzaBrutto = r.VATMarzaBrutto,
                    ImportPodatekNaliczony = r.ImportPodatekNaliczony,
                    KorektaPodstawyOpodt = r.KorektaPodstawyOpodt,
                    KorektaPOTerminPlatnosci = r.KorektaPOTerminPlatnosci,
                    KorektaPODataZaplaty = r.KorektaPODataZaplaty,
                    GTUAtrybuty = r.GTUAtrybuty ?? "",
                    ProceduraAtrybuty = r.ProceduraAtrybuty ?? "",
                    Pozycje = db.RejestrVATPozycja.Where(w => w.RejestrVATId == id).OrderBy(o => o.Id).Select(p => new Models.RejestrVAT.RejestrVATPozycja
                    {
                        Id = p.Id,
                        PrzedmiotOpodatkowaniaOpis = p.PrzedmiotOpodatkowaniaOpis,
                        StawkaVatId = p.StawkaVatId,
                        StawkaVat = p.StawkaVat,
                        KwotaNetto = p.KwotaNetto,
                        PodatekVat = p.PodatekVat,
                        KwotaBrutto = p.KwotaBrutto
                    }).ToList()
                };
            }
        }

        /// <summary>
        /// Wpisy rejestrów sprzedaży (S) i/lub zakupu (Z) według daty zapisu (obie granice włącznie), kontrahenta i fragmentu
        /// jego nazwy, z sumami pozycji według stawek: podatek naliczony dla zakupu, należny dla sprzedaży.
        /// </summary>
        public List<RejestrVATList> GetRejestrVATListByParams(bool includeRejestrSprzedaz, bool includeRejestrZakup, bool byDate, DateTime? dataOd, DateTime? dataDo, bool byKontrahent, int? kontrahentId, bool byKontrahentNazwa, string kontrahentNazwa)
        {
            // A null name filter becomes an empty string, so Contains matches every name.
            kontrahentNazwa = kontrahentNazwa ?? "";
            // The upper bound moves to midnight after dataDo and is excluded, so entries made at
            // any time on that day still count: a dataDo of 31 January 14:00 becomes the bound 1
            // February 00:00.
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            using (var db = BaseRepository.CreateDbContext())
            {
                // Each filter applies only when its flag is set. byKontrahent with a null
                // kontrahentId filters nothing. If both register flags are false, no entry matches
                // and the list is empty.
                var wpisy = db.RejestrVAT.Where(w =>
                        ((includeRejestrSprzedaz && w.TypRejestru == SlownikTypRejestruVAT.Sprzedaz) || (includeRejestrZakup && w.TypRejestru == SlownikTypRejestruVAT.Zakup)) &&
                        (!byDate || ((dataOd == null || w.DataZapisu >= dataOd) && (dataDoNast == null || w.DataZapisu < dataDoNast))) &&
                        (!byKontrahent || kontrahentId == null || w.KontrahentId == kontrahentId) &&
                        (!byKontrahentNazwa || w.KontrahentNazwa.Contains(kontrahentNazwa)))
                    .OrderBy(o => o.DataZapisu).ThenBy(o => o.Lp)
                    .Select(s => new { r = s, a = s.Adres, przedmiotKod = s.Slownik.Kod })
                    .ToList();
                // All positions of the selected entries are loaded in one query and grouped by
                // entry Id, rather than one query per entry.
                var ids = wpisy.Select(s => s.r.Id).ToArray();
                var pozycje = db.RejestrVATPozycja.Where(w => ids.Contains(w.RejestrVATId))
                    .Select(s => new { s.RejestrVATId, kod = s.Slownik.Kod, s.KwotaNetto, s.PodatekVat, s.KwotaBrutto })
                    .ToList().ToLookup(l => l.RejestrVATId);

                var list = new List<RejestrVATList>();
                foreach (var w in wpisy)
                {
                    var r = w.r;
                    var item = new RejestrVATList
                    {
                        Id = r.Id,
                        Lp = r.Lp,
                        TypRejestru = r.TypRejestru,
                        TypDokumentu = r.TypDokumentu,
                        PrzedmiotOpodatkowaniaId = r.PrzedmiotOpodatkowaniaId,
                        PrzedmiotOpodatkowaniaKod = w.przedmiotKod,
                        MetodaKasowa = r.MetodaKasowa,
                        MPP = r.MPP,
                        VATMarzaBrutto = r.VATMarzaBrutto,
                        ImportPodatekNaliczony = r.ImportPodatekNaliczony,
                        KorektaPodstawyOpodt = r.KorektaPodstawyOpodt,
                        KorektaPOTerminPlatnosci = r.KorektaPOTerminPlatnosci,
                        KorektaPODataZaplaty = r.KorektaPODataZaplaty,
                        GTUAtrybuty = r.GTUAtrybuty,
                        ProceduraAtrybuty = r.ProceduraAtrybuty,
                        DataObowiazkuPodatkowego = r.DataObowiazkuPodatkowego,
                        DataZapisu = r.DataZapisu,
                        DataWystawieniaDokumentu = r.DataWystawieniaDokumentu,
                        DataOtrzymaniaDokumentu = r.DataOtrzymaniaDokumentu,
                        DataOperacjiGospodarczej = r.DataOperacjiGospodarczej,
                        NumerDokumentu = r.NumerDokumentu,
                        NumerKSeF = r.NumerKSeF,
                        KontrahentNazwa = r.KontrahentNazwa,
                        KontrahentNIP = r.KontrahentNIP,
                        KontrahentNIPEU = r.KontrahentNIPEU,
                        KontrahentAdres = w.a != null ? w.a.ToAdresAsModel() : new Models.Adresy.Adres()
                    };
                    // The tax direction depends on the register type: purchase rows add to the
                    // Naliczony sums and sales rows to the Nalezny sums.
                    bool zakup = r.TypRejestru == SlownikTypRejestruVAT.Zakup;
                    // The lookup returns an empty sequence for an entry without positions, so its
                    // sums stay at their initial values.
                    foreach (var p in pozycje[r.Id])
                    {
                        string kod = p.kod ?? "";
                        // The net and gross totals include every position, whatever its rate code,
                        // even a code matched by none of the branches below.
                        item.SumaNetto += p.KwotaNetto;
                        item.SumaBrutto += p.KwotaBrutto;
                        // For 23%, 8% and 5% both the net amount and the tax are summed. The 0%,
                        // exempt, not-taxable and reverse-charge groups sum only the net amount.
                        // For example, a sales entry with positions of 100 net / 23 tax at 23% and
                        // 50 net at ZW gets NaleznyVat23SumaNetto 100, NaleznyVat23SumaPodatek 23,
                        // NaleznyVatZWSumaNetto 50 and SumaNetto 150.
                        if (kod == SlownikStawkaVat.VAT_23)
                        {
                            if (zakup) { item.NaliczonyVat23SumaNetto += p.KwotaNetto; item.NaliczonyVat23SumaPodatek += p.PodatekVat; }
                            else { item.NaleznyVat23SumaNetto += p.KwotaNetto; item.NaleznyVat23SumaPodatek += p.PodatekVat; }
                        }
                        else if (kod == SlownikStawkaVat.VAT_8)
                        {
                            if (zakup) { item.NaliczonyVat8SumaNetto += p.KwotaNetto; item.NaliczonyVat8SumaPodatek += p.PodatekVat; }
                            else { item.NaleznyVat8SumaNetto += p.KwotaNetto; item.NaleznyVat8SumaPodatek += p.PodatekVat; }
                        }
                        else if (kod == SlownikStawkaVat.VAT_5)
                        {
                            if (zakup) { item.NaliczonyVat5SumaNetto += p.KwotaNetto; item.NaliczonyVat5SumaPodatek += p.PodatekVat; }
                            else { item.NaleznyVat5SumaNetto += p.KwotaNetto; item.NaleznyVat5SumaPodatek += p.PodatekVat; }
                        }
                        else if (kod == SlownikStawkaVat.VAT_0 || kod == SlownikStawkaVat.VAT_0_WDT || kod == SlownikStawkaVat.VAT_0_EXP)
                        {
                            if (zakup) item.NaliczonyVat0SumaNetto += p.KwotaNetto; else item.NaleznyVat0SumaNetto += p.KwotaNetto;
                        }
                        else if (kod == SlownikStawkaVat.ZWOLNIONY)
                        {
                            if (zakup) item.NaliczonyVatZWSumaNetto += p.KwotaNetto; else item.NaleznyVatZWSumaNetto += p.KwotaNetto;
                        }
                        else if (kod == SlownikStawkaVat.NIE_PODLEGA || kod == SlownikStawkaVat.NIE_PODLEGA_UE)
                        {
                            if (zakup) item.NaliczonyVatNPSumaNetto += p.KwotaNetto; else item.NaleznyVatNPSumaNetto += p.KwotaNetto;
                        }
                        else if (kod == SlownikStawkaVat.ODWROTNE_OBCIAZENIE)
                        {
                            if (zakup) item.NaliczonyVatOOSumaNetto += p.KwotaNetto; else item.NaleznyVatOOSumaNetto += p.KwotaNetto;
                        }
                    }
                    list.Add(item);
                }
                // The list keeps the query's order, by DataZapisu and then Lp.
                return list;
            }
        }
}
}
