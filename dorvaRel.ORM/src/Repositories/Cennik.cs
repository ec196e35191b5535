/*
 * Reads and writes prices per assortment item and price-list type (RodzajCennikaId). Prices are
 * kept as dated rows. Saving a new price inserts a row stamped with today's date, and both read
 * methods treat the row with the latest DataAktualizacji as current. GetCennikListById builds an
 * editable list over all assortment items, and SaveCennikList takes such a list back and inserts
 * or updates rows by each item's flags. Every method opens and disposes its own context.
 */
using dorvaRel.ORM.Models.Cennik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    public class Cennik : BaseRepository
    {
        /// <summary>
        /// Returns one entry per Asortyment row, sorted by Nazwa, holding the newest price of the
        /// given type. An item with no such price still appears, with Id -1, zero prices, a null
        /// DataAktualizacji and the unit taken from the item itself.
        /// </summary>
        public List<CennikList> GetCennikListById(int rodzajCennikaId) {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext()) {
                return dc.Asortyment.
                    Select(a => new { a, c = a.Cennik.Where(w => w.RodzajCennikaId == rodzajCennikaId).OrderByDescending(o => o.DataAktualizacji).FirstOrDefault() }).
                    OrderBy(o => o.a.Nazwa).
                    Select(h => new CennikList() {
                        Id = h.c == null ? -1 : h.c.Id,
                        AsortymentId = h.a.Id,
                        AsortymentNazwa = h.a.Nazwa,
                        StawkaVatKupnoId = h.a.StawkaVatKupnoId,
                        StawkaVatSprzedazId = h.a.StawkaVatSprzedazId,
                        RodzajCennikaId = h.c == null ? rodzajCennikaId : h.c.RodzajCennikaId,
                        JednostkaMiaryId = h.c == null ? h.a.JednostkaMiaryId : (int?)h.c.JednostkaMiaryId,
                        CenaBrutto = h.c == null ? 0.0M : h.c.CenaBrutto,
                        CenaNetto = h.c == null ? 0.0M : h.c.CenaNetto,
                        DataAktualizacji = h.c == null ? null : (DateTime?)h.c.DataAktualizacji,
                    }).ToList();
            }
        }

        /// <summary>
        /// Items flagged IsNew become new price rows dated today under rodzajCennikaId. IsModified
        /// items overwrite the unit, prices and date of the row whose Id matches, and are skipped
        /// if that row is missing. Other items are ignored. JednostkaMiaryId must have a value in
        /// both cases, because .Value throws on null.
        /// </summary>
        public void SaveCennikList(int rodzajCennikaId, List<CennikList> data) {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext()) {
                foreach (var item in data) {
                    if (item.IsNew) {
                        dc.Cennik.Add(new dorvaRel.ORM.Cennik() {
                            RodzajCennikaId = rodzajCennikaId,
                            AsortymentId = item.AsortymentId,
                            JednostkaMiaryId = item.JednostkaMiaryId.Value,
                            CenaNetto = item.CenaNetto,
                            CenaBrutto = item.CenaBrutto,
                            DataAktualizacji = DateTime.Today,
                        });
                        continue;
                    }
                    else if (item.IsModified) {
                        var cennik = dc.Cennik.Where(w => w.Id == item.Id).SingleOrDefault();
                        if (cennik != null) {
                            cennik.JednostkaMiaryId = item.JednostkaMiaryId.Value;
                            cennik.CenaNetto = item.CenaNetto;
                            cennik.CenaBrutto = item.CenaBrutto;
                            cennik.DataAktualizacji = DateTime.Today;
                        }
                    }
                }
                // One SaveChanges after the loop commits every insert and update together.
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Gives the latest price of one item in one price-list type, or a fresh AsortymentCena
        /// when none exists, so the result is never null.
        /// </summary>
        public AsortymentCena GetAsortymentCena(int asortymentId, int rodzajCennikaId) {
            using (dorvaRelEntities dc = BaseRepository.CreateDbContext()) {
                return dc.Cennik.Where(c => c.AsortymentId == asortymentId && c.RodzajCennikaId == rodzajCennikaId).
                  OrderByDescending(c => c.DataAktualizacji).Select(c => new AsortymentCena() { CenaNetto = c.CenaNetto, CenaBrutto = c.CenaBrutto }).
                  FirstOrDefault() ?? new AsortymentCena();
            }
        }
    }
}
