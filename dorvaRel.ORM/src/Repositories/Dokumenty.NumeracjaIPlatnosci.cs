/*
 * Marks a document paid and its financial operation settled, resolves document-type dictionary
 * codes to ids, and sums the unpaid net value of documents due in a given month. Each method opens
 * and disposes its own context from CreateDbContext, so no entities are shared between calls. The
 * ids from GetTypDokumentuIds are what the two sum methods expect as their type filter.
 */
using System;
using System.Linq;
using dorvaRel.Base;
using dorvaRel.Services;
using dorvaRel.ORM.Repositories;
using System.Data.Entity;
using System.Data.SqlClient;
using dorvaRel.Configuration.Settings;

namespace dorvaRel.ORM.Repositories
{
    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// These numbering strings start empty rather than null.
        /// </summary>
        public string NumeracjaFS { get; set; } = "";
        public string NumeracjaFSK { get; set; } = "";
        public string NumeracjaFVS { get; set; } = "";
        public string NumeracjaFVSK { get; set; } = "";
        public string NumeracjaFZ { get; set; } = "";
        public string NumeracjaFZK { get; set; } = "";
        public string NumeracjaFVZ { get; set; } = "";
        public string NumeracjaFVZK { get; set; } = "";
        public string NumeracjaPRO { get; set; } = "";
        public string NumeracjaPROV { get; set; } = "";
        public string NumeracjaNW { get; set; } = "";
        public string NumeracjaPVS { get; set; } = "";
        /// <summary>
        /// Single() throws if either id matches no row or several rows, before anything is changed;
        /// all changes are written by the one SaveChanges at the end.
        /// </summary>
        public void SetDokumentOperacjaFinansowaOplaconoRozliczonoKontrahent(int dokumentId, int operacjaFinansowaId, bool aktualizujKontrahenta = false, bool aktualizujPoleTytulem = false)
        {
            using (dorvaRelEntities entities = CreateDbContext())
            {
                var dokument = entities.Dokument.Where(w => w.Id == dokumentId).Single();
                var operacjaFinansowa = entities.OperacjaFinansowa.Where(w => w.Id == operacjaFinansowaId).Single();

                dokument.Zaplacono = true;
                if (aktualizujKontrahenta == true)
                {
                    // An operation that already has a counterparty keeps it; only an empty one
                    // takes the document's counterparty.
                    if (!operacjaFinansowa.KontrahentId.HasValue)
                    {
                        operacjaFinansowa.KontrahentId = dokument.KontrahentId;
                    }
                }
                // The settled mark is set whatever the flags are.
                operacjaFinansowa.Rozliczono = "R";

                if (aktualizujPoleTytulem == true)
                {
                    // Role "N" takes the internal number; any other role, null included, takes the
                    // external number.
                    if (dokument.KontrahentRola == "N") // nabywca
                    {
                        operacjaFinansowa.Tytulem = dokument.NumerWewnetrzny;
                    }
                    else
                    {
                        operacjaFinansowa.Tytulem = dokument.NumerZewnetrzny;
                    }
                }

                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Codes not found under the header are left out, so the result can be shorter than the
        /// input, and an empty input gives an empty array.
        /// </summary>
        public int[] GetTypDokumentuIds(params string[] kodDokumentuA)
        {
            using (dorvaRelEntities entities = CreateDbContext(false))
            {
                return entities.Slownik
                    .Where(w => w.SlownikNaglowek.Kod == "TYPY_DOKUMENTOW" && kodDokumentuA.Contains(w.Kod))
                    .Select(s => s.Id)
                    .ToArray();
            }
        }

        public decimal WartoscNieoplaconychWymaganychNieprzeterminowanychZaMiesiac(int[] typDokumentuIds, int rok, int miesiac)
        {
            using (dorvaRelEntities entities = CreateDbContext(false))
            {
                // The cast to decimal? makes Sum return null on no rows, which becomes zero.
                // Example: a document due 10 March, checked on 5 March, is counted here; from 11
                // March it counts in the overdue sum instead.
                var wartosc = entities.Dokument.Where(w => w.DataWystawieniaDokumentu != null && w.TerminPlatnosci != null && w.TerminPlatnosci.Value.Year == rok && w.TerminPlatnosci.Value.Month == miesiac && typDokumentuIds.Contains(w.TypDokumentuId) && w.Zaplacono == false && w.TerminPlatnosci >= DateTime.Today).Sum(s => (decimal?)s.WartoscNetto);
                return wartosc.HasValue ? wartosc.Value : 0.0m;
            }
        }
        public decimal WartoscNieoplaconychPrzeterminowanychZaMiesiac(int[] typDokumentuIds, int rok, int miesiac)
        {
            using (dorvaRelEntities entities = CreateDbContext(false))
            {
                // The strict "before today" keeps this sum disjoint from the one above.
                var wartosc = entities.Dokument.Where(w => w.DataWystawieniaDokumentu != null && w.TerminPlatnosci != null && w.TerminPlatnosci.Value.Year == rok && w.TerminPlatnosci.Value.Month == miesiac && typDokumentuIds.Contains(w.TypDokumentuId) && w.Zaplacono == false && w.TerminPlatnosci < DateTime.Today).Sum(s => (decimal?)s.WartoscNetto);
                return wartosc.HasValue ? wartosc.Value : 0.0m;
            }
        }

    }
}
