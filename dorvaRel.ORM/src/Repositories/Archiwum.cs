/*
 * Reads and changes archived file rows in `db.Archiwum`. Each method opens its own context through
 * `CreateDbContext`, runs one query or one change and disposes the context, so no state carries
 * over between calls. Detail reads include the file content, while folder lists leave it out.
 */
using dorvaRel.ORM.Models.Archiwum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    public class Archiwum : BaseRepository
    {
        #region Archiwum

        /// <summary>
        /// Each folder name appears once. `Distinct` is part of the query, so duplicates are
        /// removed before the rows are materialised.
        /// </summary>
        public List<string> GetArchwiumFolderPaths()
        {
            using (var db = CreateDbContext())
            {
                return db.Archiwum.Select(s => s.Folder).Distinct().ToList();
            }
        }

        public ArchiwumDetails GetArchiwumById(int id)
        {
            using (var db = CreateDbContext())
            {
                // `Single` throws when no row has this id, so a missing id surfaces as an
                // exception rather than a null result. The projection includes `ZawartoscPliku`,
                // so the full content is loaded.
                var res = db.Archiwum.Where(w => w.Id == id)
                    .Select(s => new ArchiwumDetails
                    {
                        Id = s.Id,
                        DataDodania = s.DataDodania,
                        Folder = s.Folder,
                        NazwaPliku = s.NazwaPliku,
                        RozmiarPliku = s.RozmiarPliku,
                        ZawartoscPliku = s.ZawartoscPliku,
                        Opis = s.Opis,
                    })
                    .Single();
                return res;
            }
        }

        public void SetArchiwumFolder(int id, string folder)
        {
            using (var db = CreateDbContext())
            {
                var ar = db.Archiwum.Where(w => w.Id == id).Single();
                if (ar != null)
                {
                    ar.Folder = folder;
                    db.SaveChanges();
                }
            }
        }

        public void SetArchiwumOpis(int id, string opis)
        {
            using (var db = CreateDbContext())
            {
                var ar = db.Archiwum.Where(w => w.Id == id).Single();
                if (ar != null)
                {
                    ar.Opis = opis;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Matches the folder exactly and leaves `ZawartoscPliku` out of the projection, so listing
        /// a folder never loads file contents.
        /// </summary>
        public List<ArchiwumList> GetArchwiumListByFolder(string folder)
        {
            using (var db = CreateDbContext())
            {
                var lista = db.Archiwum.Where(a => a.Folder == folder)
                    .Select(a => new ArchiwumList
                    {
                        Id = a.Id,
                        DataDodania = a.DataDodania,
                        Folder = a.Folder,
                        NazwaPliku = a.NazwaPliku,
                        RozmiarPliku = a.RozmiarPliku,
                        Opis = a.Opis,
                    }).ToList();
                
                return lista;
            }
        }

        public void AddArchiwum(ArchiwumDetails ad)
        {
            using (var db = CreateDbContext())
            {
                var ar = new dorvaRel.ORM.Archiwum();

                // The stored date is today's local date at midnight, not any date carried by `ad`.
                ar.DataDodania = DateTime.Today;
                ar.Folder = ad.Folder;
                ar.NazwaPliku = ad.NazwaPliku;
                ar.ZawartoscPliku = ad.ZawartoscPliku;
                // Size is taken from the content length, so whatever `ad.RozmiarPliku` holds is
                // ignored; 2048 content bytes give 2048. A null `ZawartoscPliku` makes this line
                // throw.
                ar.RozmiarPliku = ad.ZawartoscPliku.Length;
                ar.Opis = ad.Opis;
                
                db.Archiwum.Add(ar);
                db.SaveChanges();
                // Copies the Id the entity holds after `SaveChanges` back into `ad`, so the caller
                // gets the key of the inserted row.
                ad.Id = ar.Id;
            }
        }

        public void DeleteArchwiumById(int id)
        {
            using (var db = CreateDbContext())
            {
                // A missing id removes nothing; `SaveChanges` still runs and has no changes to
                // write.
                var ar = db.Archiwum.Where(a => a.Id == id).SingleOrDefault();
                if (ar != null)
                {
                    db.Archiwum.Remove(ar);
                }

                db.SaveChanges();
            }
        }

        #endregion Archiwum
    }
}
