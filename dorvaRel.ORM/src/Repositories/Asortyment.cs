/*
 * Reads, searches, adds, updates and deletes `Asortyment` rows, and picks the VAT dictionary entry
 * a given document type should use. Each method opens and disposes its own context. Lookups
 * project straight into view models such as `AsortymentDetails` or `AsortymentList`, so no tracked
 * entities leave the repository. Writes copy `AsortymentDetails` fields onto an entity and call
 * `SaveChanges`. The VAT choice makes no database call here and reads the cached `STAWKI_VAT`
 * dictionary from `dorvaRelRepository.Instance.Slowniki`.
 */
using dorvaRel.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.Asortyment;
    using dorvaRel.ORM.Models.Ustawienia;
    public class Asortyment : BaseRepository
    {
        #region Asortyment

        /// <summary>
        /// Throws when no row has the id. The symbol lookup below returns null instead.
        /// </summary>
        public AsortymentDetails GetAsortymentById(int id)
        {
            using (var db = CreateDbContext())
            {
                // Unit, group and both VAT ids are read through navigation properties, while
                // `RodzajId` is read from the row's own column.
                var details = db.Asortyment.Where(ad => ad.Id == id)
                    .Select(ad => new AsortymentDetails
                    {
                        Id = ad.Id,
                        Nazwa = ad.Nazwa,
                        Opis = ad.Opis,
                        PKWiU = ad.PKWiU,
                        Symbol = ad.Symbol,
                        JednostkaMiaryId = ad.SlownikJednostkaMiary.Id,
                        RodzajId = ad.RodzajId,
                        GrupaId = ad.SlownikGrupa.Id,
                        StawkaVatKupnoId = ad.SlownikStawkaVatKupno.Id,
                        StawkaVatSprzedazId = ad.SlownikStawkaVatSprzedaz.Id,
                        Niemagazynowany = ad.Niemagazynowany,
                        Nielimitowany = ad.Nielimitowany,
                    }).Single();
                return details;
            }
        }

        public AsortymentDetails GetAsortymentBySymbol(string symbol)
        {
            using (var db = CreateDbContext())
            {
                // `SingleOrDefault` gives null for an unknown symbol but throws if two rows share
                // the symbol.
                var details = db.Asortyment.Where(ad => ad.Symbol == symbol)
                    .Select(ad => new AsortymentDetails
                    {
                        Id = ad.Id,
                        Nazwa = ad.Nazwa,
                        Opis = ad.Opis,
                        PKWiU = ad.PKWiU,
                        Symbol = ad.Symbol,
                        JednostkaMiaryId = ad.SlownikJednostkaMiary.Id,
                        RodzajId = ad.RodzajId,
                        GrupaId = ad.SlownikGrupa.Id,
                        StawkaVatKupnoId = ad.SlownikStawkaVatKupno.Id,
                        StawkaVatSprzedazId = ad.SlownikStawkaVatSprzedaz.Id,
                        Niemagazynowany = ad.Niemagazynowany,
                        Nielimitowany = ad.Nielimitowany,
                    }).SingleOrDefault();
                return details;
            }
        }

        /// <summary>
        /// Each filter applies only when its flag is set, and enabled filters are OR-combined. With
        /// byNazwa=true and nazwa="ab" only, rows whose `Nazwa` contains "ab" match. With neither
        /// flag set, the predicate is false for every row and the result is empty. Sorting by
        /// `Nazwa` happens before `take` is applied.
        /// </summary>
        public List<AsortymentList> GetAsortymentListByParams(
            bool byNazwa = false, string nazwa = null,
            bool bySymbol = false, string symbol = null,
            int? take = null)
        {
            using (var db = CreateDbContext())
            {
                var res = db.Asortyment
                    .Where(a =>
                            (byNazwa && a.Nazwa.Contains(nazwa)) || (bySymbol && a.Symbol.Contains(symbol)))
                    .OrderBy(a => a.Nazwa)
                    .Select(a => new AsortymentList
                    {
                        Id = a.Id,
                        Nazwa = a.Nazwa,
                        Symbol = a.Symbol,
                        RodzajId = a.RodzajId,
                        GrupaId = a.GrupaId,
                        RodzajIdName = a.SlownikRodzaj.Wartosc,
                        GrupaIdName = a.SlownikGrupa.Wartosc,
                    })
                    .TakeIfNotNull(take).ToList();
                return res;
            }
        }

        /// <summary>
        /// Uses the same OR-of-enabled-filters rule with three filters. `kod` is matched against
        /// `Symbol`, and `id` defaults to -1 but only counts when `byId` is true.
        /// </summary>
        public List<AsortymentChooser> GetAsortymentChooserListByParams(
            bool byId = false, int id = -1,
            bool byNazwa = false, string nazwa = null,
            bool byKod = false, string kod = null,
            int? take = null)
        {
            using (var db = CreateDbContext())
            {
                var res = db.Asortyment
                    .Where(a =>
                            (byId && a.Id == id) || (byNazwa && a.Nazwa.Contains(nazwa)) || (byKod && a.Symbol.Contains(kod)))
                    .OrderBy(a => a.Nazwa)
                    .Select(a => new AsortymentChooser
                    {
                        Id = a.Id,
                        Symbol = a.Symbol,
                        Nazwa = a.Nazwa
                    })
                    .TakeIfNotNull(take).ToList();
                return res;
            }
        }

        /// <summary>
        /// Names come from `DokumentPozycja` rows that reference this asortyment, so the list holds
        /// the distinct names used on document lines rather than the asortyment's own `Nazwa`.
        /// </summary>
        public List<string> GetAsortymentWszystkieNazwy(int asortymentId)
        {
            using (var db = CreateDbContext())
            {
                var list = db.DokumentPozycja
                    .Where(dp => dp.AsortymentId == asortymentId)
                    .OrderBy(dp => dp.Nazwa)
                    .Select(dp => dp.Nazwa)
                    .Distinct()
                    .ToList();
                return list;
            }
        }

        /// <summary>
        /// The row with `asortymentId` is excluded, so saving an existing record with its unchanged
        /// symbol is not reported as a clash. A null or empty symbol skips the query and yields
        /// false. The return value and `symbolExists` are always equal.
        /// </summary>
        public bool CheckUniqueKeys(int asortymentId, string symbol, out bool symbolExists)
        {
            symbolExists = false;

            using (var db = CreateDbContext())
            {
                if (!String.IsNullOrEmpty(symbol))
                {
                    symbolExists = db.Asortyment.Where(w => w.Id != asortymentId && w.Symbol == symbol).Any();
                }
            }

            return symbolExists;
        }

        public void AddAsortyment(AsortymentDetails ad)
        {
            using (var db = CreateDbContext())
            {
                var entity = new dorvaRel.ORM.Asortyment();

                // Null text fields are stored as empty strings on insert. `UpdateAsortyment`
                // copies the same fields as given, nulls included.
                entity.Nazwa = ad.Nazwa ?? String.Empty;
                entity.Opis = ad.Opis ?? String.Empty;
                entity.PKWiU = ad.PKWiU ?? String.Empty;
                entity.Symbol = ad.Symbol ?? String.Empty;
                entity.RodzajId = ad.RodzajId;
                entity.GrupaId = ad.GrupaId;
                entity.StawkaVatKupnoId = ad.StawkaVatKupnoId;
                entity.StawkaVatSprzedazId = ad.StawkaVatSprzedazId;
                entity.JednostkaMiaryId = ad.JednostkaMiaryId;
                entity.Niemagazynowany = ad.Niemagazynowany;
                entity.Nielimitowany = ad.Nielimitowany;

                db.Asortyment.Add(entity);
                db.SaveChanges();
                // Passes the Id held by the entity after saving back to the caller through `ad`.
                ad.Id = entity.Id;
            }
        }

        public void UpdateAsortyment(AsortymentDetails ad)
        {
            using (var db = CreateDbContext())
            {
                // The entity is loaded into a tracking context, so `SaveChanges` writes the values
                // assigned below. `Single` throws if the id does not exist.
                var entity = db.Asortyment.Where(a => a.Id == ad.Id).Single();
                if (entity != null)
                {
                    entity.Id = ad.Id;

                    entity.Nazwa = ad.Nazwa;
                    entity.Opis = ad.Opis;
                    entity.PKWiU = ad.PKWiU;
                    entity.Symbol = ad.Symbol;
                    entity.JednostkaMiaryId = ad.JednostkaMiaryId;
                    entity.RodzajId = ad.RodzajId;
                    entity.GrupaId = ad.GrupaId;
                    entity.StawkaVatKupnoId = ad.StawkaVatKupnoId;
                    entity.StawkaVatSprzedazId = ad.StawkaVatSprzedazId;
                    entity.Niemagazynowany = ad.Niemagazynowany;
                    entity.Nielimitowany = ad.Nielimitowany;

                    db.SaveChanges();
                }
            }
        }

        public void DeleteAsortyment(int id)
        {
            using (var db = CreateDbContext())
            {
                // An unknown id removes nothing, and `SaveChanges` runs with no changes.
                var ar = db.Asortyment.Where(a => a.Id == id).SingleOrDefault();
                if (ar != null)
                {
                    db.Asortyment.Remove(ar);
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// The document type code decides the source of the rate: a fixed entry with `Kod` "ZW",
        /// the asortyment's purchase rate id, or its sales rate id. For example, "FVS" with
        /// `StawkaVatSprzedazId` 5 returns the cached entry whose Id is 5. The result is null when
        /// no cached entry matches, and any code not listed throws.
        /// </summary>
        public Slownik GetAsortymentStawkaVatEntityForDokument(AsortymentDetails a, string typDokumentuKod)
        {
            Slownik vatDoSelect = null;
            // Uses the shared cached dictionary instead of querying, so no context is opened in
            // this method.
            var vatList = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT");
            
            if (typDokumentuKod == "FS"
                || typDokumentuKod == "FSK"
                || typDokumentuKod == "FZ"
                || typDokumentuKod == "FZK"
                || typDokumentuKod == "PRO")
            {
                // "FS", "FSK", "FZ", "FZK" and "PRO" ignore the asortyment's own rates.
                vatDoSelect = vatList.Where(w => w.Kod == "ZW").SingleOrDefault();
            }
            else if (typDokumentuKod == "FVZ"      // to co jest w karcie asortymentu
                || typDokumentuKod == "FVZK")      // to co jest w karcie asortymentu
            {
                // Purchase-side codes use the rate stored as `StawkaVatKupnoId`.
                vatDoSelect = vatList.Where(w => w.Id == a.StawkaVatKupnoId).SingleOrDefault();
            }
            else if (typDokumentuKod == "FVS"
                || typDokumentuKod == "FVSK"
                || typDokumentuKod == "PVS"
                || typDokumentuKod == "PROV")
            {
                // Sales-side codes use the rate stored as `StawkaVatSprzedazId`.
                vatDoSelect = vatList.Where(w => w.Id == a.StawkaVatSprzedazId).SingleOrDefault();
            }
            else if (typDokumentuKod == "NW")      // bez vat - ZW
            {
                vatDoSelect = vatList.Where(w => w.Kod == "ZW").SingleOrDefault();
            }
            else
            {
                throw new Exception("Nieznany typ dokumentu dla stawki VAT.");
            }
            
            return vatDoSelect;
        }

        #endregion Asortyment
    }
}
