/*
 * Reads and changes per-warehouse stock rows (StanMagazynowy), each pairing a warehouse id with an
 * assortment id and a quantity. Every method opens its own context through CreateDbContext and
 * disposes it at the end, so entities are not tracked from one call to the next. Rows can be
 * listed with assortment names, checked, added only when absent, removed, and saved in bulk from
 * an edited list. Document positions can also be applied to or reversed from the stock, which sets
 * or clears the document's SkutekMagazynowy flag.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Magazyn;
    public class Magazyn : BaseRepository
    {
        public List<StanMagazynowyList> GetStanMagazynowyListById(int magazynId)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // The inner join drops stock rows whose assortment is missing, and the result is
                // sorted by assortment name.
                var stanMagazynowy = from a in context.Asortyment
                                     join sm in context.StanMagazynowy on a.Id equals sm.AsortymentId
                                     where sm.MagazynId == magazynId
                                     orderby a.Nazwa
                                     select new StanMagazynowyList()
                                     {
                                         Id = sm.Id,
                                         MagazynId = sm.MagazynId,
                                         AsortymentId = sm.AsortymentId,
                                         Asortyment = a.Nazwa,
                                         Stan = sm.Stan
                                     };
                return stanMagazynowy.ToList();
            }
        }


        public bool CzyAsortymentWprowadzonyNaMagazyn(int magazynId, int asortymentId)
        { 
            bool r = false;
            using (dorvaRelEntities context = CreateDbContext())
            {
                r = context.StanMagazynowy.Where(w => w.MagazynId == magazynId && w.AsortymentId == asortymentId).Any();
            }
            return r;
        }

        public decimal? GetStanMagazynowy(int magazynId, int asortymentId)
        { 
            decimal? r = null;
            using (dorvaRelEntities context = CreateDbContext())
            {
                // Casting to decimal? makes SingleOrDefault return null when the pair has no row,
                // so a missing row differs from a stock of zero; two rows for the same pair throw.
                r = context.StanMagazynowy.Where(w => w.MagazynId == magazynId && w.AsortymentId == asortymentId).Select(s => (decimal?)s.Stan).SingleOrDefault();
            }
            return r;
        }

        public void WprowadzAsortymentNaMagazyn(int magazynId, int asortymentId, decimal stan = 0)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // When the pair already has a row, nothing changes, including its quantity, so
                // stan only sets the starting quantity of a new row.
                if (!context.StanMagazynowy.Where(w => w.MagazynId == magazynId && w.AsortymentId == asortymentId).Any())
                {
                    StanMagazynowy smNew = new StanMagazynowy();
                    smNew.MagazynId = magazynId;
                    smNew.AsortymentId = asortymentId;
                    smNew.Stan = stan;
                    context.StanMagazynowy.Add(smNew);
                    context.SaveChanges();
                }
            }
        }

        public void WycofajAsortymentZMagazynu(int magazynId, int asortymentId)
        { 
            using (dorvaRelEntities context = CreateDbContext())
            {
                // A missing row is ignored, and two rows for the pair throw.
                StanMagazynowy sm = context.StanMagazynowy.Where(w => w.MagazynId == magazynId && w.AsortymentId == asortymentId).SingleOrDefault();
                if(sm != null)
                {
                    context.StanMagazynowy.Remove(sm);
                    context.SaveChanges();
                }
            }
        }

        public void SaveStanMagazynowyList(int magazynId, List<StanMagazynowyList> data)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                foreach (var item in data)
                {
                    // IsNew is checked before IsModified, and items with neither flag are skipped.
                    // New rows take the magazynId argument rather than item.MagazynId, while
                    // modified rows are found by Id alone.
                    if(item.IsNew)
                    {
                         context.StanMagazynowy.Add(new StanMagazynowy { MagazynId = magazynId, AsortymentId = item.AsortymentId, Stan = item.Stan});
                    }
                    else if (item.IsModified)
                    {
                        StanMagazynowy sm = context.StanMagazynowy.Where(w => w.Id == item.Id).SingleOrDefault();
                        if(sm != null)
                        {
                            sm.Stan = item.Stan;
                        }
                    }
                }
                // A single SaveChanges writes all the adds and updates together.
                context.SaveChanges();
            }
        }

        public void WywolajWycofajSkutekMagazynowy(DokumentDetails dd, bool wycofaj = false)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // The document is loaded in this context so that its flag can be saved; if it is
                // missing, no stock changes.
                Dokument d = context.Dokument.Where(w => w.Id == dd.Id).SingleOrDefault();
                if(d != null)
                {
                    int k = 0;
                    // k is the sign applied to each quantity: FS/FVS/PVS/FSK/FVSK give -1,
                    // FZ/FVZ/FZK/FVZK give +1, and NW gives +1 for role "S" and -1 for "N". Any
                    // other code or role leaves k at 0, so the stock stays the same but the flag
                    // is still set.
                    switch(dd.TypDokumentuKod)
                    {
                        case "FS":
                        case "FVS":
                        case "PVS":
                        case "FSK":
                        case "FVSK":
                            k = -1;
                            break;
                        case "FZ":
                        case "FVZ":
                        case "FZK":
                        case "FVZK":
                            k = 1;
                            break;
                        case "NW":
                            k = dd.KontrahentRola == "S" ? 1 : dd.KontrahentRola == "N" ? -1 : 0;
                            break;
                    }

                    // Reversing flips the sign; for example, FS with wycofaj gives k = 1 and adds
                    // the quantities back.
                    if (wycofaj)
                        k = k * -1;

                    // pozyje faktury
                    foreach(DokumentPozycja p in dd.Pozycje)
                    {
                        if(p.MagazynZrodlowyId != null)
                        {
                            decimal ilosc = p.Ilosc;
                            // Positions without a stock row for their source warehouse and
                            // assortment are skipped.
                            StanMagazynowy sm =  context.StanMagazynowy.Where(w => w.MagazynId == p.MagazynZrodlowyId && w.AsortymentId == p.AsortymentId).SingleOrDefault();
                            if (sm != null)
                            {
                                sm.Stan = sm.Stan + k * ilosc;
                            }
                        }
                    }

                    // pozycje korygowane
                    foreach(DokumentPozycja p in dd.PozycjeKorygowane)
                    {
                        if(p.MagazynZrodlowyId != null)
                        {
                            // Corrected positions count with the opposite sign: for FS (k = -1)
                            // with Ilosc 5, the stock changes by -1 * -5 = +5.
                            decimal ilosc = -1 * p.Ilosc;
                            StanMagazynowy sm =  context.StanMagazynowy.Where(w => w.MagazynId == p.MagazynZrodlowyId && w.AsortymentId == p.AsortymentId).SingleOrDefault();
                            if (sm != null)
                            {
                                sm.Stan = sm.Stan + k * ilosc;
                            }
                        }
                    }

                    // The flag records whether the document's effect is applied, so it is cleared
                    // on reversal and set otherwise.
                    if (wycofaj)
                    { 
                        d.SkutekMagazynowy = false;
                    }
                    else
                    { 
                        d.SkutekMagazynowy = true;
                    }               
                         
                }
                // All stock changes and the flag are saved in one call.
                context.SaveChanges();
            }
        }
    }
}
