/*
 * Maps rows of the WykazSrodkowTrwalych table to and from the Details and List models and keeps
 * their Lp numbers. Every method opens its own context through CreateDbContext and disposes it
 * before returning, so no tracked entity outlives a call and callers only pass model objects back
 * and forth. Lp is an integer on the entity but a string on the Details model, and GetNextLp
 * converts between the two. An entry read by GetWykazSrodkowTrwalychById carries its number as a
 * string such as "5", and passing it to the update method keeps 5. Rows typed "WYP" are numbered
 * in one sequence, and every other type shares a second one.
 */
using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    public class WykazSrodkowTrwalych : BaseRepository
    {
        /// <summary>
        /// Returns the entry's own number when Lp parses as an integer, so an update keeps its
        /// number; otherwise numbers the next entry after the highest in its register.
        /// </summary>
        public int GetNextLp(WykazSrodkowTrwalychDetails wykazST)
        {
            // TryParse returns false for null, empty or text input, so those go to the database
            // query. It accepts surrounding whitespace and a sign, so " 7" returns 7. A string
            // such as "-3" returns -3 unchanged.
            if (int.TryParse(wykazST.Lp, out var tempLp))
            {
                return tempLp;
            }
            else
            {
                // This opens a separate context. When called from the add or update method, it
                // runs while that method's own context is still open.
                using (dorvaRelEntities _dbContext = CreateDbContext())
                {
                    // "WYP" entries and all other types are numbered in two separate sequences.
                    // DefaultIfEmpty makes an empty register yield 0 + 1 = 1; with Lp 1, 2 and 5
                    // present, the next is 6.
                    return (_dbContext.WykazSrodkowTrwalych.Where(w => (wykazST.Typ == "WYP" ? w.Typ == "WYP" : w.Typ != "WYP")).Select(s => s.Lp).DefaultIfEmpty().Max() + 1);
                }
            }
        }

        /// <summary>
        /// Single throws when no entry has this id.
        /// </summary>
        public WykazSrodkowTrwalychDetails GetWykazSrodkowTrwalychById(int id)
        {
            // The projection runs in the query, so only the mapped columns are read and no entity
            // is tracked.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // Lp is turned into a string here so that GetNextLp later finds it numeric and
                // keeps it. For example, a row with Lp 12 yields "12", and an update with that
                // object stays at 12.
                return _dbContext.WykazSrodkowTrwalych.Where(w => w.Id == id).Select(s => new WykazSrodkowTrwalychDetails()
                {
                    Id = s.Id,
                    DataNabycia = s.DataNabycia,
                    DataRozpoczeciaUzytkowania = s.DataRozpoczeciaUzytkowania,
                    DataZbyciaLikwidacji = s.DataZbyciaLikwidacji,
                    DokumentNabycia = s.DokumentNabycia,
                    DokumentNabyciaRodzaj = s.DokumentNabyciaRodzaj,
                    DokumentZbyciaLikwidacji = s.DokumentZbyciaLikwidacji,
                    DokumentZbyciaNumerKSeF = s.DokumentZbyciaNumerKSeF,
                    Lp = s.Lp.ToString(),
                    Nazwa = s.Nazwa,
                    NrInwentarzowy = s.NrInwentarzowy,
                    Opis = s.Opis,
                    PrzyczynaLikwidacji = s.PrzyczynaLikwidacji,
                    PrzyczynaWykreslenia = s.PrzyczynaWykreslenia,
                    Stan = s.Stan,
                    MetodaAmortyzacji = s.MetodaAmortyzacji,
                    StawkaAmoryzacyjna = s.StawkaAmoryzacyjna,
                    StawkaAmoryzacyjnaPoKorekcie = s.StawkaAmoryzacyjnaPoKorekcie,
                    SymbolKST = s.SymbolKST,
                    Typ = s.Typ,
                    WartoscNabycia = s.WartoscNabycia,
                    WartoscPoczatkowa = s.WartoscPoczatkowa,
                    WartoscPoczatkowaZaktualizowana = s.WartoscPoczatkowaZaktualizowana,
                    Reklasyfikacja = s.Reklasyfikacja,
                    SumaOdpisowRoczna = s.SumaOdpisowRoczna,
                    SumaOdpisowNarastajaco = s.SumaOdpisowNarastajaco,
                    SumaOdpisowZaktualizowana = s.SumaOdpisowZaktualizowana,
                    WartoscPoczatkowaZmianaRoczna = s.WartoscPoczatkowaZmianaRoczna
                }).Single();
            }
        }

        /// <summary>
        /// The type filter and the text filter must both match. Because of the
        /// byNazwa/byNrInwentarzowy clause, an entry only appears if at least one of those flags is
        /// true and its text matches; with both flags false no text filter is applied.
        /// </summary>
        public System.Collections.Generic.List<WykazSrodkowTrwalychList> GetWykazSrodkowTrwalychListByParams(bool includeWykazST, bool includeWykazWyposazenia, bool byNazwa = false, string nazwa = null, bool byNrInwentarzowy = false, string nrInwentarzowy = null)
        {
            // Example: includeWykazST true, includeWykazWyposazenia false, byNazwa true, nazwa
            // "lap" returns only non-"WYP" entries whose Nazwa contains "lap". With both include
            // flags false, the list is always empty.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // The filter is written against the projected List type after Select, not against
                // the entity. When both include flags are set, the result is ordered by Lp across
                // both registers. Each register numbers from 1, so entries with equal Lp from the
                // two sequences sit next to each other.
                return _dbContext.WykazSrodkowTrwalych.Select(s => new WykazSrodkowTrwalychList
                {
                    DataRozpoczeciaUzytkowania = s.DataRozpoczeciaUzytkowania,
                    Id = s.Id,
                    Lp = s.Lp,
                    Nazwa = s.Nazwa,
                    NrInwentarzowy = s.NrInwentarzowy,
                    Stan = s.Stan,
                    SymbolKST = s.SymbolKST,
                    Typ = s.Typ,
                    WartoscPoczatkowa = s.WartoscPoczatkowa,
                    WartoscPoczatkowaZaktualizowana = s.WartoscPoczatkowaZaktualizowana,
                    WartoscNabycia = s.WartoscNabycia,
                    DataNabycia = s.DataNabycia,
                    DokumentNabycia = s.DokumentNabycia,
                    DokumentNabyciaRodzaj = s.DokumentNabyciaRodzaj,
                    StawkaAmoryzacyjna = s.StawkaAmoryzacyjna,
                    DataZbyciaLikwidacji = s.DataZbyciaLikwidacji,
                    DokumentZbyciaLikwidacji = s.DokumentZbyciaLikwidacji,
                    DokumentZbyciaNumerKSeF = s.DokumentZbyciaNumerKSeF,
                    PrzyczynaLikwidacji = s.PrzyczynaLikwidacji,
                    PrzyczynaWykreslenia = s.PrzyczynaWykreslenia,
                    Reklasyfikacja = s.Reklasyfikacja
                }).Where(w => (((!(w.Typ == "WYP")) && includeWykazST) || ((w.Typ == "WYP") && includeWykazWyposazenia)) && ((!byNazwa && !byNrInwentarzowy) || (byNazwa && w.Nazwa.Contains(nazwa)) || (byNrInwentarzowy && w.NrInwentarzowy.Contains(nrInwentarzowy)))).OrderBy(o => o.Lp).ToList();
            }
        }

        /// <summary>
        /// Zwraca dane do wysłania w sprawozdaniu JPK_ST
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<WykazSrodkowTrwalychList> GetWykazSrodkowTrwalychJPK()
        {
            // Unlike the list method, this also fills the amortisation fields: method, corrected
            // rate and the yearly, cumulative and updated sums.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // Only Typ "ST" and "WNP" pass this filter, so "WYP" and any other type are left
                // out. GetNextLp numbers all non-"WYP" types in one shared sequence. As a result,
                // the "ST" and "WNP" entries returned here can show gaps in Lp where other
                // non-"WYP" types took numbers.
                return _dbContext.WykazSrodkowTrwalych.Select(s => new WykazSrodkowTrwalychList
                {
                    DataRozpoczeciaUzytkowania = s.DataRozpoczeciaUzytkowania,
                    Id = s.Id,
                    Lp = s.Lp,
                    Nazwa = s.Nazwa,
                    NrInwentarzowy = s.NrInwentarzowy,
                    Stan = s.Stan,
                    SymbolKST = s.SymbolKST,
                    Typ = s.Typ,
                    WartoscPoczatkowa = s.WartoscPoczatkowa,
                    WartoscPoczatkowaZaktualizowana = s.WartoscPoczatkowaZaktualizowana,
                    WartoscNabycia = s.WartoscNabycia,
                    DataNabycia = s.DataNabycia,
                    DokumentNabycia = s.DokumentNabycia,
                    DokumentNabyciaRodzaj = s.DokumentNabyciaRodzaj,
                    StawkaAmoryzacyjna = s.StawkaAmoryzacyjna,
                    DataZbyciaLikwidacji = s.DataZbyciaLikwidacji,
                    DokumentZbyciaLikwidacji = s.DokumentZbyciaLikwidacji,
                    DokumentZbyciaNumerKSeF = s.DokumentZbyciaNumerKSeF,
                    PrzyczynaLikwidacji = s.PrzyczynaLikwidacji,
                    PrzyczynaWykreslenia = s.PrzyczynaWykreslenia,
                    Reklasyfikacja = s.Reklasyfikacja,
                    MetodaAmortyzacji = s.MetodaAmortyzacji,
                    StawkaAmoryzacyjnaPoKorekcie = s.StawkaAmoryzacyjnaPoKorekcie,
                    SumaOdpisowRoczna = s.SumaOdpisowRoczna,
                    SumaOdpisowNarastajaco = s.SumaOdpisowNarastajaco,
                    SumaOdpisowZaktualizowana = s.SumaOdpisowZaktualizowana,
                    WartoscPoczatkowaZmianaRoczna = s.WartoscPoczatkowaZmianaRoczna
                }).Where(w => w.Typ == "ST" || w.Typ == "WNP").OrderBy(o => o.Lp).ToList();
            }
        }

        /// <summary>
        /// Lp is derived, not copied: a numeric Lp on the input is kept, and a blank or non-numeric
        /// one takes the next number in the entry's register.
        /// </summary>
        public void AddWykazSrodkowTrwalych(WykazSrodkowTrwalychDetails wykazST)
        {
            // Every field except Lp is copied as given, Id included. The input's Id is written
            // back after the save.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // GetNextLp runs while this initializer is evaluated, before the row is added. So
                // when it computes a new number, the new row is not yet in the register and cannot
                // count toward the maximum.
                var wykaz = new ORM.WykazSrodkowTrwalych()
                {
                    DataNabycia = wykazST.DataNabycia,
                    DataRozpoczeciaUzytkowania = wykazST.DataRozpoczeciaUzytkowania,
                    DataZbyciaLikwidacji = wykazST.DataZbyciaLikwidacji,
                    DokumentNabycia = wykazST.DokumentNabycia,
                    DokumentNabyciaRodzaj = wykazST.DokumentNabyciaRodzaj,
                    DokumentZbyciaLikwidacji = wykazST.DokumentZbyciaLikwidacji,
                    DokumentZbyciaNumerKSeF = wykazST.DokumentZbyciaNumerKSeF,
                    Id = wykazST.Id,
                    Lp = GetNextLp(wykazST),
                    Nazwa = wykazST.Nazwa,
                    NrInwentarzowy = wykazST.NrInwentarzowy,
                    Opis = wykazST.Opis,
                    PrzyczynaLikwidacji = wykazST.PrzyczynaLikwidacji,
                    PrzyczynaWykreslenia = wykazST.PrzyczynaWykreslenia,
                    Stan = wykazST.Stan,
                    MetodaAmortyzacji = wykazST.MetodaAmortyzacji,
                    StawkaAmoryzacyjna = wykazST.StawkaAmoryzacyjna,
                    StawkaAmoryzacyjnaPoKorekcie = wykazST.StawkaAmoryzacyjnaPoKorekcie,
                    SymbolKST = wykazST.SymbolKST,
                    Typ = wykazST.Typ,
                    WartoscNabycia = wykazST.WartoscNabycia,
                    WartoscPoczatkowa = wykazST.WartoscPoczatkowa,
                    WartoscPoczatkowaZaktualizowana = wykazST.WartoscPoczatkowaZaktualizowana,
                    Reklasyfikacja = wykazST.Reklasyfikacja,
                    SumaOdpisowRoczna = wykazST.SumaOdpisowRoczna,
                    SumaOdpisowNarastajaco = wykazST.SumaOdpisowNarastajaco,
                    SumaOdpisowZaktualizowana = wykazST.SumaOdpisowZaktualizowana,
                    WartoscPoczatkowaZmianaRoczna = wykazST.WartoscPoczatkowaZmianaRoczna
                };
                // The row becomes part of the context here, but nothing reaches the database until
                // SaveChanges on the next line.
                _dbContext.WykazSrodkowTrwalych.Add(wykaz);
                // The insert happens here. The key generated for the row is available on wykaz
                // only after this call returns.
                _dbContext.SaveChanges();
                // Writes the database-assigned key back into the caller's object, so IsNew is
                // false afterwards.
                wykazST.Id = wykaz.Id;
            }
        }

        /// <summary>
        /// An unknown id changes nothing; SaveChanges still runs and saves nothing.
        /// </summary>
        public void UpdateWykazSrodkowTrwalych(WykazSrodkowTrwalychDetails wykazST)
        {
            // The row is loaded and tracked, and its properties are overwritten one by one. Only
            // columns whose values differ are then written by SaveChanges.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // SingleOrDefault yields null when no row has this Id, which the null check below
                // handles.
                var wykaz = _dbContext.WykazSrodkowTrwalych.Where(w => w.Id == wykazST.Id).SingleOrDefault();
                if (wykaz != null)
                {
                    wykaz.DataNabycia = wykazST.DataNabycia;
                    wykaz.DataRozpoczeciaUzytkowania = wykazST.DataRozpoczeciaUzytkowania;
                    wykaz.DataZbyciaLikwidacji = wykazST.DataZbyciaLikwidacji;
                    wykaz.DokumentNabycia = wykazST.DokumentNabycia;
                    wykaz.DokumentNabyciaRodzaj = wykazST.DokumentNabyciaRodzaj;
                    wykaz.DokumentZbyciaLikwidacji = wykazST.DokumentZbyciaLikwidacji;
                    wykaz.DokumentZbyciaNumerKSeF = wykazST.DokumentZbyciaNumerKSeF;
                    // This assigns the same value the row was looked up by, so the key does not
                    // change.
                    wykaz.Id = wykazST.Id;
                    // With a non-numeric Lp, an existing entry is renumbered to the end of its
                    // register.
                    wykaz.Lp = GetNextLp(wykazST);
                    wykaz.Nazwa = wykazST.Nazwa;
                    wykaz.NrInwentarzowy = wykazST.NrInwentarzowy;
                    wykaz.Opis = wykazST.Opis;
                    wykaz.PrzyczynaLikwidacji = wykazST.PrzyczynaLikwidacji;
                    wykaz.PrzyczynaWykreslenia = wykazST.PrzyczynaWykreslenia;
                    wykaz.Stan = wykazST.Stan;
                    wykaz.MetodaAmortyzacji = wykazST.MetodaAmortyzacji;
                    wykaz.StawkaAmoryzacyjna = wykazST.StawkaAmoryzacyjna;
                    wykaz.StawkaAmoryzacyjnaPoKorekcie = wykazST.StawkaAmoryzacyjnaPoKorekcie;
                    wykaz.SymbolKST = wykazST.SymbolKST;
                    // If Typ moves an entry between the "WYP" register and the other one, a
                    // numeric Lp is still kept as it was. Only a non-numeric Lp is recomputed, and
                    // then against the register of the new Typ, because GetNextLp reads
                    // wykazST.Typ.
                    wykaz.Typ = wykazST.Typ;
                    wykaz.WartoscNabycia = wykazST.WartoscNabycia;
                    wykaz.WartoscPoczatkowa = wykazST.WartoscPoczatkowa;
                    wykaz.WartoscPoczatkowaZaktualizowana = wykazST.WartoscPoczatkowaZaktualizowana;
                    wykaz.Reklasyfikacja = wykazST.Reklasyfikacja;
                    wykaz.SumaOdpisowRoczna = wykazST.SumaOdpisowRoczna;
                    wykaz.SumaOdpisowNarastajaco = wykazST.SumaOdpisowNarastajaco;
                    wykaz.SumaOdpisowZaktualizowana = wykazST.SumaOdpisowZaktualizowana;
                    wykaz.WartoscPoczatkowaZmianaRoczna = wykazST.WartoscPoczatkowaZmianaRoczna;
                }
                // This runs even when no row was found; with nothing changed in the context, it
                // writes nothing.
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// An unknown id is ignored rather than reported.
        /// </summary>
        public void DeleteWykazSrodkowTrwalychById(int id)
        {
            // Remaining entries are not renumbered after a delete. GetNextLp takes the current
            // maximum, so removing the highest entry frees its number. For example, with Lp 1, 2
            // and 5, deleting 5 makes the next new entry 3.
            using (dorvaRelEntities _dbContext = CreateDbContext())
            {
                // SingleOrDefault returns null for an unknown id, so the Remove call below is
                // skipped.
                var wykaz = _dbContext.WykazSrodkowTrwalych.Where(w => w.Id == id).SingleOrDefault();
                if (wykaz != null)
                {
                    _dbContext.WykazSrodkowTrwalych.Remove(wykaz);
                }
                // The delete reaches the database only here. If no row was removed, this call
                // writes nothing.
                _dbContext.SaveChanges();
            }
        }
    }
}
