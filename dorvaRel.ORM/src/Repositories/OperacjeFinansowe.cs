/*
 * Manages financial registers (RejestrFinansowy) and the cash and bank operations booked in them
 * through Entity Framework. Database methods open a context from CreateDbContext and dispose it
 * before returning. Adding, updating or deleting an operation can also move the register Saldo by
 * the gross amount Kwota + KwotaVAT, as controlled by withRejestrSaldoUpdate. Before storing, each
 * add or update asks an AutoNumer method for the internal number; that call first rewrites the
 * placeholders in the prefix and suffix on the details object, and the caller then stores those
 * rewritten values joined with the number. The bank import walks the transactions of a linked
 * account past a stored marker and feeds each one through AddOperacjaFinansowaBankowa, while the
 * remaining methods list operations, match one to a single unpaid document, set settlement status
 * and sum unsettled amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using dorvaRel.ORM.Utils;
using dorvaRel.ORM.Models;
using dorvaRel.Base.Helpers;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using System.Data.Entity;

namespace dorvaRel.ORM.Repositories
{
    /// <summary>
    /// Repository whose database methods each create and dispose their own context, so no entity
    /// stays tracked between calls; the four Numeracja properties are the only instance state
    /// declared here.
    /// </summary>
    public class OperacjeFinansowe : BaseRepository
    {
		/// <summary>
		/// Projects one register into RejestrFinansowyDetails, including the import account link
		/// and the marker of the last imported transaction; Single throws when no register has this
		/// id.
		/// </summary>
		public RejestrFinansowyDetails GetRejestrFinansowyById(int id)
		{
            using (var dc = CreateDbContext())
            {
                return dc
                    .RejestrFinansowy
                    .Where(rf => rf.Id == id)
                    .Select(rf => new RejestrFinansowyDetails()
                    {
                        Id = rf.Id,
                        TypRejestru = rf.TypRejestru,
                        Kod = rf.Kod,
                        Nazwa = rf.Nazwa,
                        Numer = rf.Numer,
                        Saldo = rf.Saldo,
                        RejestrVAT = rf.RejestrVAT,
                        ImportAccountId = rf.ImportAccountId,
                        ImportLastTransactionId = rf.ImportLastTransactionId
                    })
                    .Single();
            }
        }

        /// <summary>
        /// Returns the register id for an exact Kod match. The cast to int? lets the no-match case
        /// come back as null instead of 0. SingleOrDefault throws if two registers share the Kod.
        /// </summary>
        public int? GetRejestrFinansowyByKod(string kod)
        {
            using (var dc = CreateDbContext())
            {
                return dc
                    .RejestrFinansowy
                    .Where(w => w.Kod == kod)
                    .Select(s => (int?)s.Id)
                    .SingleOrDefault();
            }
        }

        public string GetRejestrFinansowyKodById(int id)
        {
            using (var dc = CreateDbContext())
            {
                return dc
                    .RejestrFinansowy
                    .Where(w => w.Id == id)
                    .Select(s => s.Kod)
                    .SingleOrDefault() ?? "";
            }
        }

        /// <summary>
        /// Inserts a register from the details object, replacing a null Nazwa or Numer with an
        /// empty string. Id and ImportLastTransactionId from the input are not copied, so a new
        /// register starts with no import marker; after SaveChanges the generated key is written
        /// back into rf.Id for the caller.
        /// </summary>
        public void AddRejestrFinansowy(RejestrFinansowyDetails rf)
		{
            using (var dc = CreateDbContext())
            {
                var rfNew = new RejestrFinansowy();

                rfNew.TypRejestru = rf.TypRejestru;
                rfNew.Kod = rf.Kod;
                rfNew.Nazwa = rf.Nazwa ?? string.Empty;
                rfNew.Numer = rf.Numer ?? string.Empty;
                rfNew.Saldo = rf.Saldo;
                rfNew.RejestrVAT = rf.RejestrVAT;
                rfNew.ImportAccountId = rf.ImportAccountId;

                dc.RejestrFinansowy.Add(rfNew);

                dc.SaveChanges();

                rf.Id = rfNew.Id;
            }
        }

        /// <summary>
        /// Copies the editable fields onto the stored register; an unknown rf.Id changes nothing
        /// and SaveChanges has nothing to write. Saldo is overwritten with the given value,
        /// replacing whatever the operation methods have added to it since rf was read.
        /// </summary>
        public void UpdateRejestrFinansowy(RejestrFinansowyDetails rf)
		{
            using (var dc = CreateDbContext())
            {
                var rfInDb = dc.RejestrFinansowy.Where(w => w.Id == rf.Id).SingleOrDefault();

                if (rfInDb != null)
                {
                    rfInDb.TypRejestru = rf.TypRejestru;
                    rfInDb.Kod = rf.Kod;
                    rfInDb.Nazwa = rf.Nazwa ?? string.Empty;
                    rfInDb.Numer = rf.Numer ?? string.Empty;
                    rfInDb.Saldo = rf.Saldo;
                    rfInDb.RejestrVAT = rf.RejestrVAT;
                    rfInDb.ImportAccountId = rf.ImportAccountId;
                    // Removing the account link also clears the import marker, so linking an
                    // account again later makes ImportujOperacjeBankoweZPowiazanegoKonta start
                    // from that account's first transaction.
                    if (!rf.ImportAccountId.HasValue) rfInDb.ImportLastTransactionId = null;
                }

                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Lists every register, sorted by Nazwa, with the fields a selection control needs.
        /// </summary>
        public List<RejestrFinansowyChooser>  GetRejestrFinansowyChooserList()
        { 
            using(var dc = CreateDbContext())
            {
                    return dc.RejestrFinansowy.OrderBy(rf => rf.Nazwa).Select(rf => new RejestrFinansowyChooser() 
                    {
                        Id = rf.Id,
                        Kod = rf.Kod,
                        Nazwa = rf.Nazwa,
                        Numer = rf.Numer,
                        Saldo = rf.Saldo,
                        TypRejestru = rf.TypRejestru,
                        ImportAccountId = rf.ImportAccountId
                    }).ToList();
            }
        }

        /// <summary>
        /// The three filters are OR-ed: a register is returned if any enabled filter matches, so
        /// with all flags false the list is empty. For example, byId with id 5 together with byKod
        /// and "K" returns register 5 plus every register whose Kod contains "K".
        /// </summary>
        public List<RejestrFinansowyChooser>  GetRejestrFinansowyChooserListByParams(bool byId = false, int id = -1, bool byNazwa = false, string nazwa = null, bool byKod = false, string kod = null, int? take = null)
        {
            using(var dc = CreateDbContext())
            {
                    return dc.RejestrFinansowy
                        .Where(rf => (byId && rf.Id == id) || (byNazwa && rf.Nazwa.Contains(nazwa)) || (byKod && rf.Kod.Contains(kod)))
                        .OrderBy(rf => rf.Nazwa)
                        .Select(rf => new RejestrFinansowyChooser()
                        {
                            Id = rf.Id,
                            Kod = rf.Kod,
                            Nazwa = rf.Nazwa,
                            Numer = rf.Numer,
                            Saldo = rf.Saldo,
                            TypRejestru = rf.TypRejestru,
                            ImportAccountId = rf.ImportAccountId
                        }).TakeIfNotNull(take).ToList();
            }
        }


        public int GetOperacjaFinansowaKasowaNumerWewnetrznyAutoNumer(OperacjaFinansowaKasowaDetails ok)
        {
            DecodeParamsInNumerPrefixSuffix(ok);

            int newNumer = 0;
            // int.TryParse accepts surrounding spaces and a leading sign, so " 7 " keeps 7 and
            // "-3" keeps -3.
            if (int.TryParse(ok.NumerWewnetrznyNumer, out newNumer))
            {
                return newNumer;
            }
            else
            {
                // The period comes from the booking date (DataKsiegowania), while the date
                // placeholders in the prefix and suffix are filled from DataOperacji, so the two
                // dates can place one entry in different periods.
                var dataOperacjiGospodarczej = ok.DataKsiegowania;
                DateTime? dataOd = null;
                DateTime? dataDo = null;
                if (ok.NumerWewnetrznyNumer != null)
                {
                    // @AUTO_R@ restarts numbering each calendar year, @AUTO_M@ each month and
                    // @AUTO_D@ each day, based on DataKsiegowania. For example, a booking date of
                    // 2024-02-10 with @AUTO_M@ gives a range of 2024-02-01 up to, but not including,
                    // 2024-03-01, so any time of day on the last day counts. If there
                    // is no marker or the value is null, both bounds stay null and the whole
                    // register is counted.
                    if (ok.NumerWewnetrznyNumer.Contains("@AUTO_R@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, 1, 1);
                        // The last day of the year becomes the first day of the next year after
                        // the AddDays(1) below, so the range spans the whole year.
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, 12, 31);
                    }
                    else if (ok.NumerWewnetrznyNumer.Contains("@AUTO_M@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, 1);
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, DateTime.DaysInMonth(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month));
                    }
                    else if (ok.NumerWewnetrznyNumer.Contains("@AUTO_D@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, dataOperacjiGospodarczej.Day);
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, dataOperacjiGospodarczej.Day);
                    }
                    // Each marker sets the last day of its period, and this single step turns that
                    // day into the exclusive upper bound; with @AUTO_D@ the range becomes exactly
                    // one whole day.
                    if (dataDo.HasValue) dataDo = dataDo.Value.AddDays(1);
                }

                // Only operations in the same register that have at least one
                // OperacjaFinansowaKasowa row are counted, so cash and bank entries in one
                // register keep separate sequences. If the period holds numbers 3 and 7, Max gives
                // 7 and the result is 8; gaps are not refilled.
                using (var dc = CreateDbContext())
                {
                    // The range test includes the lower bound and excludes the upper one.
                    // DefaultIfEmpty(0) makes the first entry in an empty period get number 1.
                    return dc.OperacjaFinansowa
                        .Where(w => w.OperacjaFinansowaKasowa.Any() && w.RejestrFinansowyId == ok.RejestrFinansowyId && (dataOd.HasValue && dataDo.HasValue && w.DataKsiegowania >= dataOd && w.DataKsiegowania < dataDo || !dataOd.HasValue && !dataDo.HasValue))
                        .Select(s => s.NumerWewnetrznyNumer)
                        .DefaultIfEmpty(0)
                        .Max() + 1;
                }
            }
        }

        /// <summary>
        /// Bank counterpart of the cash method above, with the same parse, marker and period rules;
        /// the count covers only operations that have an OperacjaFinansowaBankowa row.
        /// </summary>
        public int GetOperacjaFinansowaBankowaNumerWewnetrznyAutoNumer(OperacjaFinansowaBankowaDetails ok)
        {
            DecodeParamsInNumerPrefixSuffix(ok);

            int newNumer = 0;
            if (int.TryParse(ok.NumerWewnetrznyNumer, out newNumer))
            {
                return newNumer;
            }
            else
            {
                var dataOperacjiGospodarczej = ok.DataKsiegowania;
                DateTime? dataOd = null;
                DateTime? dataDo = null;
                if (ok.NumerWewnetrznyNumer != null)
                {
                    if (ok.NumerWewnetrznyNumer.Contains("@AUTO_R@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, 1, 1);
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, 12, 31);
                    }
                    else if (ok.NumerWewnetrznyNumer.Contains("@AUTO_M@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, 1);
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, DateTime.DaysInMonth(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month));
                    }
                    else if (ok.NumerWewnetrznyNumer.Contains("@AUTO_D@"))
                    {
                        dataOd = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, dataOperacjiGospodarczej.Day);
                        dataDo = new DateTime(dataOperacjiGospodarczej.Year, dataOperacjiGospodarczej.Month, dataOperacjiGospodarczej.Day);
                    }
                    if (dataDo.HasValue) dataDo = dataDo.Value.AddDays(1);
                }

                // The query reads saved rows only. During an import, each
                // AddOperacjaFinansowaBankowa saves before the next transaction is numbered, so
                // consecutive imports in one period get consecutive numbers.
                using (var dc = CreateDbContext())
                {
                    return dc.OperacjaFinansowa
                        .Where(w => w.OperacjaFinansowaBankowa.Any() && w.RejestrFinansowyId == ok.RejestrFinansowyId && (dataOd.HasValue && dataDo.HasValue && w.DataKsiegowania >= dataOd && w.DataKsiegowania < dataDo || !dataOd.HasValue && !dataDo.HasValue))
                        .Select(s => s.NumerWewnetrznyNumer)
                        .DefaultIfEmpty(0)
                        .Max() + 1;
                }
            }
        }

        private OperacjaFinansowaDetails DecodeParamsInNumerPrefixSuffix(OperacjaFinansowaDetails ok)
        {
            var dataOperacjiHandlowej = ok.DataOperacji;
            if (ok.NumerWewnetrznyPrefix != null)
            {
                ok.NumerWewnetrznyPrefix = NumeracjaSchemat.DecodeDateInSchematNumeracji(dataOperacjiHandlowej, ok.NumerWewnetrznyPrefix);
                // The Kod lookup opens a separate context through GetRejestrFinansowyKodById, once
                // for the prefix and again for the suffix if both contain the marker.
                if (ok.NumerWewnetrznyPrefix.Contains("@RF_KOD@"))
                {
                    ok.NumerWewnetrznyPrefix = 
                        ok.NumerWewnetrznyPrefix.Replace("@RF_KOD@", ok.RejestrFinansowyId.HasValue ? GetRejestrFinansowyKodById(ok.RejestrFinansowyId.Value) : "");
                }
            }
            if (ok.NumerWewnetrznySuffix != null)
            {
                ok.NumerWewnetrznySuffix = NumeracjaSchemat.DecodeDateInSchematNumeracji(dataOperacjiHandlowej, ok.NumerWewnetrznySuffix);
                if (ok.NumerWewnetrznySuffix.Contains("@RF_KOD@"))
                {
                    ok.NumerWewnetrznySuffix =
                        ok.NumerWewnetrznySuffix.Replace("@RF_KOD@", ok.RejestrFinansowyId.HasValue ? GetRejestrFinansowyKodById(ok.RejestrFinansowyId.Value) : "");
                }
            }
            return ok;
        }

        /// <summary>
        /// Reads the fields shared by cash and bank entries alike and returns null for an unknown
        /// id; NumerWewnetrznyNumer is converted to text to fit the details type.
        /// </summary>
        public OperacjaFinansowaDetails GetOperacjaFinansowaById(int id)
        {
            using (var dc = CreateDbContext())
            {
                return dc.OperacjaFinansowa.Where(of => of.Id == id).Select(of => new OperacjaFinansowaDetails()
                {
                    Id = of.Id,
                    DataKsiegowania = of.DataKsiegowania,
                    DataOperacji = of.DataOperacji,
                    KontrahentId = of.KontrahentId,
                    Kwota = of.Kwota,
                    KwotaVAT = of.KwotaVAT,
                    NumerWewnetrzny = of.NumerWewnetrzny,
                    NumerWewnetrznyNumer = of.NumerWewnetrznyNumer.ToString(),
                    NumerWewnetrznyPrefix = of.NumerWewnetrznyPrefix,
                    NumerWewnetrznySuffix = of.NumerWewnetrznySuffix,
                    Opis = of.Opis,
                    RejestrFinansowyId = of.RejestrFinansowyId,
                    RodzajOperacji = of.RodzajOperacji,
                    Tytulem = of.Tytulem,
                    BezDanychKontrahenta = of.BezDanychKontrahenta,
                    Rozliczono = of.Rozliczono
                }).SingleOrDefault();
            }
        }

        /// <summary>
        /// The inner join with OperacjaFinansowaKasowa makes this return null for an id that exists
        /// only as a bank entry. NumerWewnetrznyNumer comes back as text, e.g. 12 as "12", so
        /// passing this object to UpdateOperacjaFinansowaKasowa keeps number 12 because it parses
        /// as an integer. SingleOrDefault throws if the operation has more than one cash row.
        /// </summary>
        public OperacjaFinansowaKasowaDetails GetOperacjaFinansowaKasowaById(int id)
        {
            using (var dc = CreateDbContext())
            {
                return dc.OperacjaFinansowa.Join(dc.OperacjaFinansowaKasowa,
                    of => of.Id,
                    ofk => ofk.OperacjaFinansowaId,
                    (of, ofk) => new { of, ofk }).Where(x => x.of.Id == id).Select(x => new OperacjaFinansowaKasowaDetails()
                    {
                        Id = x.of.Id,
                        DataKsiegowania = x.of.DataKsiegowania,
                        DataOperacji = x.of.DataOperacji,
                        KontrahentId = x.of.KontrahentId,
                        Kwota = x.of.Kwota,
                        KwotaVAT = x.of.KwotaVAT,
                        NumerWewnetrzny = x.of.NumerWewnetrzny,
                        NumerWewnetrznyNumer = x.of.NumerWewnetrznyNumer.ToString(),
                        NumerWewnetrznyPrefix = x.of.NumerWewnetrznyPrefix,
                        NumerWewnetrznySuffix = x.of.NumerWewnetrznySuffix,
                        Opis = x.of.Opis,
                        RejestrFinansowyId = x.of.RejestrFinansowyId,
                        RodzajOperacji = x.of.RodzajOperacji,
                        Tytulem = x.of.Tytulem,
                        BezDanychKontrahenta = x.of.BezDanychKontrahenta,
                        Rozliczono = x.of.Rozliczono
                    }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Uses the same join pattern with OperacjaFinansowaBankowa and adds the contractor name,
        /// account and TransactionId kept in the bank row; returns null when the id has no bank
        /// row.
        /// </summary>
        public OperacjaFinansowaBankowaDetails GetOperacjaFinansowaBankowaById(int id)
        {
            using (var dc = CreateDbContext())
            {
                return dc.OperacjaFinansowa.Join(dc.OperacjaFinansowaBankowa,
                    of => of.Id,
                    ofb => ofb.OperacjaFinansowaId,
                    (of, ofb) => new { of, ofb }).Where(x => x.of.Id == id).Select(x => new OperacjaFinansowaBankowaDetails()
                    {
                        Id = x.of.Id,
                        DataKsiegowania = x.of.DataKsiegowania,
                        DataOperacji = x.of.DataOperacji,
                        KontrahentId = x.of.KontrahentId,
                        Kwota = x.of.Kwota,
                        KwotaVAT = x.of.KwotaVAT,
                        NumerWewnetrzny = x.of.NumerWewnetrzny,
                        NumerWewnetrznyNumer = x.of.NumerWewnetrznyNumer.ToString(),
                        NumerWewnetrznyPrefix = x.of.NumerWewnetrznyPrefix,
                        NumerWewnetrznySuffix = x.of.NumerWewnetrznySuffix,
                        Opis = x.of.Opis,
                        RejestrFinansowyId = x.of.RejestrFinansowyId,
                        RodzajOperacji = x.of.RodzajOperacji,
                        Tytulem = x.of.Tytulem,
                        BezDanychKontrahenta = x.of.BezDanychKontrahenta,
                        Rozliczono = x.of.Rozliczono,
                        KontrahentNazwa = x.ofb.KontrahentNazwa,
                        KontrahentRachunek = x.ofb.KontrahentRachunek,
                        TransactionId = x.ofb.TransactionId
                    }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Creates an operation together with an empty OperacjaFinansowaKasowa row; that child row
        /// is what marks the entry as cash for numbering and for GetOperacjaFinansowaKasowaById.
        /// The stored NumerWewnetrzny is the prefix, number and suffix joined, e.g. "A/" + 12 +
        /// "/B" gives "A/12/B". A single SaveChanges stores the operation, its child row and the
        /// balance change together, and the new Id is then written back to ok.
        /// </summary>
        public void AddOperacjaFinansowaKasowa(OperacjaFinansowaKasowaDetails ok, bool withRejestrSaldoUpdate = true)
        {
            using (var dc = CreateDbContext())
            {
                var newOperacjaKasowa = new OperacjaFinansowa();

                // Must run before the prefix and suffix are read below, because it rewrites them
                // on ok with their placeholders resolved.
                newOperacjaKasowa.NumerWewnetrznyNumer = GetOperacjaFinansowaKasowaNumerWewnetrznyAutoNumer(ok);
                newOperacjaKasowa.NumerWewnetrznyPrefix = ok.NumerWewnetrznyPrefix ?? string.Empty;
                newOperacjaKasowa.NumerWewnetrznySuffix = ok.NumerWewnetrznySuffix ?? string.Empty;
                newOperacjaKasowa.NumerWewnetrzny = newOperacjaKasowa.NumerWewnetrznyPrefix + newOperacjaKasowa.NumerWewnetrznyNumer + newOperacjaKasowa.NumerWewnetrznySuffix;
                newOperacjaKasowa.DataOperacji = ok.DataOperacji;
                newOperacjaKasowa.DataKsiegowania = ok.DataKsiegowania;
                newOperacjaKasowa.KontrahentId = ok.KontrahentId;
                newOperacjaKasowa.Kwota = ok.Kwota;
                newOperacjaKasowa.KwotaVAT = ok.KwotaVAT;
                newOperacjaKasowa.RejestrFinansowyId = ok.RejestrFinansowyId;
                newOperacjaKasowa.RodzajOperacji = ok.RodzajOperacji;
                newOperacjaKasowa.Opis = ok.Opis ?? string.Empty;
                newOperacjaKasowa.Tytulem = ok.Tytulem ?? string.Empty;
                newOperacjaKasowa.BezDanychKontrahenta = ok.BezDanychKontrahenta;
                newOperacjaKasowa.Rozliczono = ok.Rozliczono;

                newOperacjaKasowa.OperacjaFinansowaKasowa.Add(new OperacjaFinansowaKasowa() { });

                dc.OperacjaFinansowa.Add(newOperacjaKasowa);

                // The register balance grows by the gross amount, e.g. Kwota 100 and KwotaVAT 23
                // add 123, while negative amounts lower it. Single throws when RejestrFinansowyId
                // matches no register, so with balance updating on, the operation needs an
                // existing register.
                if (withRejestrSaldoUpdate)
                {
                    var p = dc.RejestrFinansowy.Where(w => w.Id == newOperacjaKasowa.RejestrFinansowyId).Single();
                    if (p != null) p.Saldo += newOperacjaKasowa.Kwota + newOperacjaKasowa.KwotaVAT;
                }

                dc.SaveChanges();

                ok.Id = newOperacjaKasowa.Id;
            }
        }

        /// <summary>
        /// Bank counterpart of AddOperacjaFinansowaKasowa. The child OperacjaFinansowaBankowa row
        /// carries the contractor name and account, with null stored as empty, plus the source
        /// TransactionId that the import sets to tie the entry to its bank transaction.
        /// </summary>
        public void AddOperacjaFinansowaBankowa(OperacjaFinansowaBankowaDetails ob, bool withRejestrSaldoUpdate = true)
        {
            using (var dc = CreateDbContext())
            {
                var newOperacjaBankowa = new OperacjaFinansowa();

                newOperacjaBankowa.NumerWewnetrznyNumer = GetOperacjaFinansowaBankowaNumerWewnetrznyAutoNumer(ob);
                newOperacjaBankowa.NumerWewnetrznyPrefix = ob.NumerWewnetrznyPrefix ?? string.Empty;
                newOperacjaBankowa.NumerWewnetrznySuffix = ob.NumerWewnetrznySuffix ?? string.Empty;
                newOperacjaBankowa.NumerWewnetrzny = newOperacjaBankowa.NumerWewnetrznyPrefix + newOperacjaBankowa.NumerWewnetrznyNumer + newOperacjaBankowa.NumerWewnetrznySuffix;
                newOperacjaBankowa.DataOperacji = ob.DataOperacji;
                newOperacjaBankowa.DataKsiegowania = ob.DataKsiegowania;
                newOperacjaBankowa.KontrahentId = ob.KontrahentId;
                newOperacjaBankowa.Kwota = ob.Kwota;
                newOperacjaBankowa.KwotaVAT = ob.KwotaVAT;
                newOperacjaBankowa.RejestrFinansowyId = ob.RejestrFinansowyId;
                newOperacjaBankowa.RodzajOperacji = ob.RodzajOperacji;
                newOperacjaBankowa.Opis = ob.Opis ?? string.Empty;
                newOperacjaBankowa.Tytulem = ob.Tytulem ?? string.Empty;
                newOperacjaBankowa.BezDanychKontrahenta = ob.BezDanychKontrahenta;
                newOperacjaBankowa.Rozliczono = ob.Rozliczono;

                newOperacjaBankowa.OperacjaFinansowaBankowa.Add(new OperacjaFinansowaBankowa() { 
                    KontrahentNazwa = ob.KontrahentNazwa ?? "",
                    KontrahentRachunek = ob.KontrahentRachunek ?? "",
                    TransactionId = ob.TransactionId
                });

                dc.OperacjaFinansowa.Add(newOperacjaBankowa);

                // Uses the same gross rule as cash entries; the import passes its own
                // withRejestrSaldoUpdate through here, so each imported transaction moves the
                // balance in its own SaveChanges.
                if (withRejestrSaldoUpdate)
                {
                    var p = dc.RejestrFinansowy.Where(w => w.Id == newOperacjaBankowa.RejestrFinansowyId).Single();
                    if (p != null) p.Saldo += newOperacjaBankowa.Kwota + newOperacjaBankowa.KwotaVAT;
                }

                dc.SaveChanges();

                ob.Id = newOperacjaBankowa.Id;
            }
        }

        /// <summary>
        /// The old amounts are captured before they are overwritten, so the balance moves only by
        /// the difference. For example, an old value of 100 + 23 and a new value of 150 + 23 adds
        /// 50. When the register changes, the old value leaves the old register and the new value
        /// goes to the register the entry now belongs to. The number
        /// is recomputed on every update, so a value that does not parse as an integer gets a fresh
        /// number.
        /// </summary>
        public void UpdateOperacjaFinansowaKasowa(OperacjaFinansowaKasowaDetails ok, bool withRejestrSaldoUpdate = true)
		{
            // An unknown ok.Id changes nothing. Because the number call runs again on ok, the
            // prefix and suffix are resolved again using the current DataOperacji and register
            // Kod. With balance updating off, only the operation fields are rewritten and both
            // registers keep their balances.
            using (var dc = CreateDbContext())
            {
                var entityOperacjaFinansowa = dc.OperacjaFinansowa.Where(w => w.Id == ok.Id).SingleOrDefault();
                if (entityOperacjaFinansowa != null)
                {
                    decimal kwotaStara = entityOperacjaFinansowa.Kwota;
                    decimal kwotaVATStara = entityOperacjaFinansowa.KwotaVAT;
                    // These values must be read before the assignments below overwrite them,
                    // because they are the only record of what the register balance currently
                    // holds for this entry.
                    var rejestrStaryId = entityOperacjaFinansowa.RejestrFinansowyId;

                    entityOperacjaFinansowa.NumerWewnetrznyNumer = GetOperacjaFinansowaKasowaNumerWewnetrznyAutoNumer(ok);
                    entityOperacjaFinansowa.NumerWewnetrznyPrefix = ok.NumerWewnetrznyPrefix ?? string.Empty;
                    entityOperacjaFinansowa.NumerWewnetrznySuffix = ok.NumerWewnetrznySuffix ?? string.Empty;
                    entityOperacjaFinansowa.NumerWewnetrzny = entityOperacjaFinansowa.NumerWewnetrznyPrefix + entityOperacjaFinansowa.NumerWewnetrznyNumer + entityOperacjaFinansowa.NumerWewnetrznySuffix;
                    entityOperacjaFinansowa.DataOperacji = ok.DataOperacji;
                    entityOperacjaFinansowa.DataKsiegowania = ok.DataKsiegowania;
                    entityOperacjaFinansowa.KontrahentId = ok.KontrahentId;
                    entityOperacjaFinansowa.Kwota = ok.Kwota;
                    entityOperacjaFinansowa.KwotaVAT = ok.KwotaVAT;
                    entityOperacjaFinansowa.RejestrFinansowyId = ok.RejestrFinansowyId;
                    entityOperacjaFinansowa.RodzajOperacji = ok.RodzajOperacji;
                    entityOperacjaFinansowa.Opis = ok.Opis ?? string.Empty;
                    entityOperacjaFinansowa.Tytulem = ok.Tytulem ?? string.Empty;
                    entityOperacjaFinansowa.BezDanychKontrahenta = ok.BezDanychKontrahenta;
                    entityOperacjaFinansowa.Rozliczono = ok.Rozliczono;

                    var entityOperacjaFinansowaKasowa = dc.OperacjaFinansowaKasowa.Where(w => w.OperacjaFinansowa.Id == ok.Id).SingleOrDefault();

                    if (withRejestrSaldoUpdate)
                    {
                        // When the register has not changed, both lookups return the same tracked
                        // entity, so it first loses the old gross and then gains the new one: an
                        // old 200 + 0 and a new 80 + 20 give a net change of -100. Either Single
                        // throws if its register is missing.
                        var pStary = dc.RejestrFinansowy.Where(w => w.Id == rejestrStaryId).Single();
                        if (pStary != null) pStary.Saldo -= kwotaStara + kwotaVATStara;
                        var p = dc.RejestrFinansowy.Where(w => w.Id == entityOperacjaFinansowa.RejestrFinansowyId).Single();
                        // The old gross leaves the old register and the new gross goes to the current one.
                        if (p != null) p.Saldo += entityOperacjaFinansowa.Kwota + entityOperacjaFinansowa.KwotaVAT;
                    }
                }

                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Changes only the contractor link; amounts, numbering and balances stay untouched, and an
        /// unknown id is ignored.
        /// </summary>
        public void SetKontrahentIdForOperacjaFinansowa(int id, int kontrahentId)
        {
            using (var dc = CreateDbContext())
            {
                var operacjaFinansowa = dc.OperacjaFinansowa.Where(w => w.Id == id).SingleOrDefault();
                if (operacjaFinansowa != null)
                {
                    operacjaFinansowa.KontrahentId = kontrahentId;
                }

                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Follows the same steps and balance rules as UpdateOperacjaFinansowaKasowa, but renumbers
        /// through the bank sequence.
        /// </summary>
        public void UpdateOperacjaFinansowaBankowa(OperacjaFinansowaBankowaDetails ob, bool withRejestrSaldoUpdate = true)
        {
            using (var dc = CreateDbContext())
            {
                var entityOperacjaFinansowa = dc.OperacjaFinansowa.Where(w => w.Id == ob.Id).SingleOrDefault();
                if (entityOperacjaFinansowa != null)
                {
                    decimal kwotaStara = entityOperacjaFinansowa.Kwota;
                    decimal kwotaVATStara = entityOperacjaFinansowa.KwotaVAT;
                    var rejestrStaryId = entityOperacjaFinansowa.RejestrFinansowyId;

                    entityOperacjaFinansowa.NumerWewnetrznyNumer = GetOperacjaFinansowaBankowaNumerWewnetrznyAutoNumer(ob);
                    entityOperacjaFinansowa.NumerWewnetrznyPrefix = ob.NumerWewnetrznyPrefix ?? string.Empty;
                    entityOperacjaFinansowa.NumerWewnetrznySuffix = ob.NumerWewnetrznySuffix ?? string.Empty;
                    entityOperacjaFinansowa.NumerWewnetrzny = entityOperacjaFinansowa.NumerWewnetrznyPrefix + entityOperacjaFinansowa.NumerWewnetrznyNumer + entityOperacjaFinansowa.NumerWewnetrznySuffix;
                    entityOperacjaFinansowa.DataOperacji = ob.DataOperacji;
                    entityOperacjaFinansowa.DataKsiegowania = ob.DataKsiegowania;
                    entityOperacjaFinansowa.KontrahentId = ob.KontrahentId;
                    entityOperacjaFinansowa.Kwota = ob.Kwota;
                    entityOperacjaFinansowa.KwotaVAT = ob.KwotaVAT;
                    entityOperacjaFinansowa.RejestrFinansowyId = ob.RejestrFinansowyId;
                    entityOperacjaFinansowa.RodzajOperacji = ob.RodzajOperacji;
                    entityOperacjaFinansowa.Opis = ob.Opis ?? string.Empty;
                    entityOperacjaFinansowa.Tytulem = ob.Tytulem ?? string.Empty;
                    entityOperacjaFinansowa.BezDanychKontrahenta = ob.BezDanychKontrahenta;
                    entityOperacjaFinansowa.Rozliczono = ob.Rozliczono;

                    var entityOperacjaFinansowaBankowa = dc.OperacjaFinansowaBankowa.Where(w => w.OperacjaFinansowa.Id == ob.Id).SingleOrDefault();
                    // An operation without a bank row still gets its common fields updated, but
                    // the contractor name, account and TransactionId from ob are then not stored.
                    if (entityOperacjaFinansowaBankowa != null)
                    {
                        entityOperacjaFinansowaBankowa.KontrahentNazwa = ob.KontrahentNazwa ?? "";
                        entityOperacjaFinansowaBankowa.KontrahentRachunek = ob.KontrahentRachunek ?? "";
                        entityOperacjaFinansowaBankowa.TransactionId = ob.TransactionId;
                    }

                    // The old gross leaves the old register and the new gross enters the current
                    // one; with an unchanged register, an old 50 + 0 and a new 50 + 0 leave the
                    // balance where it was.
                    if (withRejestrSaldoUpdate)
                    {
                        var pStary = dc.RejestrFinansowy.Where(w => w.Id == rejestrStaryId).Single();
                        if (pStary != null) pStary.Saldo -= kwotaStara + kwotaVATStara;
                        var p = dc.RejestrFinansowy.Where(w => w.Id == entityOperacjaFinansowa.RejestrFinansowyId).Single();
                        if (p != null) p.Saldo += entityOperacjaFinansowa.Kwota + entityOperacjaFinansowa.KwotaVAT;
                    }
                }

                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Before the removal the register loses the entry's gross, e.g. 123 for Kwota 100 and
        /// KwotaVAT 23, so an add followed by a delete cancels out. An unknown id is ignored.
        /// </summary>
        public void DeleteOperacjaFinansowaById(int id, bool withRejestrSaldoUpdate = true)
        {
            using (var dc = CreateDbContext())
            {
                var entity = dc.OperacjaFinansowa.Where(of => of.Id == id).SingleOrDefault();
                if (entity != null)
                {
                    if (withRejestrSaldoUpdate)
                    {
                        var p = dc.RejestrFinansowy.Where(w => w.Id == entity.RejestrFinansowyId).Single();
                        if (p != null) p.Saldo -= entity.Kwota + entity.KwotaVAT;
                    }
                    dc.OperacjaFinansowa.Remove(entity);
                }

                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Reports whether any settlement (Rozliczenie) points at one of the given operations; the
        /// id array becomes an IN list in the query, and an empty array yields false.
        /// </summary>
        public bool CzyIstniejeRozliczenieDlaOperacjiFinansowychByIds(int[] ids)
        {
            using (var dc = CreateDbContext(readOnly: false))
            {
                return dc.Rozliczenie.Where(w => w.OperacjaFinansowaId != null && ids.Contains((int)w.OperacjaFinansowaId)).Any();
            }
        }

        public void DeleteOperacjeFinansoweByIdsNative(int[] ids)
        {
            using (var dc = CreateDbContext(readOnly: false))
            {
                var wartoscDoCofnieciaZRejestrow = dc.Database.SqlQuery<decimal>(@"SELECT [Kwota] + [KwotaVAT] FROM [" + DefaultDBSchema + "].[OperacjaFinansowa] WHERE Id IN (" + String.Join(", ", ids) + ")", new object[] { }).Sum();
                // Deletes the rows with one SQL statement in DefaultDBSchema, outside the tracked
                // entities, with the ids joined as text such as "4, 9, 15"; register balances are
                // not changed by this statement.
                var rowCount = dc.Database.ExecuteSqlCommand("DELETE FROM [" + DefaultDBSchema + "].[OperacjaFinansowa] WHERE Id IN (" + String.Join(", ", ids) + ")", new object[] { });
            }
        }

        public void UstawStatusRozliczonoByIdsNative(int[] ids, string statusKod)
        {
            using (var dc = CreateDbContext(readOnly: false))
            {
                // Sets one status on every listed operation in a single statement. The status is
                // passed as parameter {0}, and null is stored as an empty string, which the
                // monthly sum and the list filter both treat as unsettled.
                var rowCount = dc.Database.ExecuteSqlCommand("UPDATE [" + DefaultDBSchema + "].[OperacjaFinansowa] SET Rozliczono={0} WHERE Id IN (" + String.Join(", ", ids) + ")", new object[] { statusKod ?? "" });
            }
        }

        /// <summary>
        /// Copies the bank transactions of the account linked to the register into bank operations
        /// and returns how many were added. Single throws for an unknown register, and a register
        /// without ImportAccountId imports nothing and returns 0.
        /// </summary>
        public int ImportujOperacjeBankoweZPowiazanegoKonta(int rejestrFinansowyId, bool withRejestrSaldoUpdate = true)
        {
            int transCount = 0;
            using (var dc = CreateDbContext())
            {
                var rf = dc.RejestrFinansowy.Where(w => w.Id == rejestrFinansowyId).Single();
                if (rf.ImportAccountId.HasValue)
                {
                    Transaction lastTransaction = null;
                    // The marker is looked up by transactionId; if it no longer matches a row,
                    // lastTransaction stays null and every transaction of the account is fetched.
                    if (rf.ImportLastTransactionId.HasValue)
                    {
                        lastTransaction = dc.Transaction.Where(w => w.transactionId == rf.ImportLastTransactionId).SingleOrDefault();
                    }

                    List<Transaction> pobraneTransakcje = null;
                    // The transaction list is read in a second context and materialised with
                    // ToList before the loop starts.
                    using (var dcTransaction = CreateDbContext())
                    {
                        if (lastTransaction != null)
                        {
                            // Keeps only the transactions that come after the marker in the order
                            // (booking date, order within that date): for a marker on day D with
                            // order 3, rows on D with order 4 or more and all rows on later days
                            // qualify. The same ordering drives the loop, so the marker ends on
                            // the last imported transaction.
                            pobraneTransakcje = dcTransaction.Transaction
                                .Where(w => w.transactionAccountId == rf.ImportAccountId && ((w.transactionBookingDate == lastTransaction.transactionBookingDate && w.transactionBookingDateOrder > lastTransaction.transactionBookingDateOrder) || (w.transactionBookingDate > lastTransaction.transactionBookingDate)))
                                .OrderBy(o => o.transactionBookingDate).ThenBy(o => o.transactionBookingDateOrder).ToList();
                        } else
                        {
                            pobraneTransakcje = dcTransaction.Transaction
                                .Where(w => w.transactionAccountId == rf.ImportAccountId)
                                .OrderBy(o => o.transactionBookingDate).ThenBy(o => o.transactionBookingDateOrder).ToList();
                        }
                    }

                    foreach (var transakcja in pobraneTransakcje)
                    {
                        // Zero or positive amounts count as incoming (BP) and negative ones as
                        // outgoing (BW); the schema string comes from the NumeracjaBP or
                        // NumeracjaBW property.
                        var schemaNumeracjiType = transakcja.transactionAmount >= 0 ? NumeracjaBP : NumeracjaBW;

                        string numerWewnetrznyPrefix = "";
                        string numerWewnetrznyNumer = "";
                        string numerWewnetrznySuffix = "";
                        // The three parts from the schema go into the details unchanged; their
                        // placeholders are resolved later, inside the numbering call made by
                        // AddOperacjaFinansowaBankowa.
                        NumeracjaSchemat.GetPrefixSuffixNumerSchema(schemaNumeracjiType, out numerWewnetrznyPrefix, out numerWewnetrznyNumer, out numerWewnetrznySuffix);

                        // For a VAT register the whole signed amount goes into KwotaVAT and Kwota
                        // is 0, otherwise the reverse. Only the date part of each transaction date
                        // is kept. Text fields are cut to fixed lengths, e.g. a 300-character
                        // partner name keeps its first 250 characters, and null text becomes
                        // empty.
                        var ofb = new OperacjaFinansowaBankowaDetails() {
                            RejestrFinansowyId = rejestrFinansowyId,
                            RodzajOperacji = transakcja.transactionAmount >= 0 ? "BP" : "BW",
                            DataOperacji = transakcja.transactionOperationDate.Date,
                            DataKsiegowania = transakcja.transactionBookingDate.Date,
                            Kwota = rf.RejestrVAT ? 0.0m : transakcja.transactionAmount,
                            KwotaVAT = rf.RejestrVAT ? transakcja.transactionAmount : 0.0m,
                            NumerWewnetrznyNumer = numerWewnetrznyNumer,
                            NumerWewnetrznyPrefix = numerWewnetrznyPrefix,
                            NumerWewnetrznySuffix = numerWewnetrznySuffix,
                            Opis = (transakcja.transactionDescription ?? "").Length < 4000 ? transakcja.transactionDescription ?? "" : transakcja.transactionDescription.Substring(0, 4000),
                            KontrahentNazwa = (transakcja.transactionPartnerName ?? "").Length < 250 ? transakcja.transactionPartnerName ?? "" : transakcja.transactionPartnerName.Substring(0, 250),
                            KontrahentRachunek = (transakcja.transactionPartnerAccountNo ?? "").Length < 64 ? transakcja.transactionPartnerAccountNo ?? "" : transakcja.transactionPartnerAccountNo.Substring(0, 64),
                            Tytulem = (transakcja.transactionPaymentDetails ?? "").Length < 64 ? transakcja.transactionPaymentDetails ?? "" : transakcja.transactionPaymentDetails.Substring(0, 64),
                            TransactionId = transakcja.transactionId
                        };

                        // Each transaction is saved separately by this call, in its own context,
                        // before the next one is numbered.
                        AddOperacjaFinansowaBankowa(ofb, withRejestrSaldoUpdate: withRejestrSaldoUpdate);

                        transCount++;
                        // The marker lives on rf, which the outer context tracks, so it is written
                        // only by the SaveChanges after the loop.
                        rf.ImportLastTransactionId = transakcja.transactionId;
                    }
                }

                dc.SaveChanges();
            }

            // Counts the transactions that were passed to AddOperacjaFinansowaBankowa.
            return transCount;
        }

        /// <summary>
        /// Funkcja na podstawie zawartości pól numeru wewnętrznego, tytułu operacji oraz nip'a kontrahenta identyfikuje dokument ze zbioru dokumentów. Zwraca dokument tylko wtedy, gdy dopasuje się dokładnie jeden.
        /// </summary>
        public Dokument IdentyfikujNieoplaconyDokumentDlaOperacjiFinansowej(int id, bool takzePoTerminiePlatnosci = false, bool byKontrahentKwotaNumerDokumentu = false, bool byKontrahentKwota = false, bool byKwotaNumerDokumentu = false, bool byKwotaNIP = false)
        {
            // Up to four searches run in a fixed order, each only when its flag is set; the first
            // one that leaves exactly one document wins, and zero or several matches fall through
            // to the next search. All of them require an unpaid document whose
            // DataOperacjiGospodarczej equals the booking date or which was issued on or before
            // the operation date, and whose payment term is empty, ignored through
            // takzePoTerminiePlatnosci, or not before the operation date. Returns null if the
            // operation is missing or no search gives a unique match.
            using (var dc = CreateDbContext())
            {
                var operacjaFinansowa = dc.OperacjaFinansowa.Where(w => w.Id == id).SingleOrDefault();
                if (operacjaFinansowa != null)
                {
                    List<Dokument> listaPasujacychDokumentow = null;

                    // The two contractor-based searches need a contractor on the operation;
                    // without one, only the amount-based searches can run.
                    if (operacjaFinansowa.KontrahentId.HasValue)
                    {
                        if (byKontrahentKwotaNumerDokumentu)
                        {
                            // The sign of the gross decides both the side and the value: Kwota
                            // -100 and KwotaVAT -23 give -123, so only documents with
                            // KontrahentRola "S" and WartoscBrutto 123 qualify, while +123 needs
                            // role "N". The title test then runs in memory after ToList, looking
                            // inside Tytulem for the document's NumerWewnetrzny for incoming money
                            // and its NumerZewnetrzny for outgoing money.
                            listaPasujacychDokumentow = dc.Dokument
                                .Where(w => !w.Zaplacono
                                    && ((w.DataOperacjiGospodarczej == operacjaFinansowa.DataKsiegowania) || (w.DataWystawieniaDokumentu <= operacjaFinansowa.DataOperacji))
                                    && ((w.TerminPlatnosci == null || takzePoTerminiePlatnosci) || (w.TerminPlatnosci >= operacjaFinansowa.DataOperacji))
                                    && w.KontrahentId == operacjaFinansowa.KontrahentId
                                    && (((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0) && (w.KontrahentRola == "N")) || ((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT < 0) && (w.KontrahentRola == "S")))
                                    && w.WartoscBrutto == Math.Abs(operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT))
                                .ToList()
                                .Where(w => { if (operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0) { return w.NumerWewnetrzny != null && w.NumerWewnetrzny != "" && operacjaFinansowa.Tytulem.Contains(w.NumerWewnetrzny); } else { return w.NumerZewnetrzny != null && w.NumerZewnetrzny != "" && operacjaFinansowa.Tytulem.Contains(w.NumerZewnetrzny); } })
                                .ToList();
                            if (listaPasujacychDokumentow.Count() == 1)
                            {
                                return listaPasujacychDokumentow.FirstOrDefault();
                            }
                        }

                        // Uses the same contractor and amount rules but no title check, so it
                        // succeeds only when exactly one unpaid document of that contractor has
                        // this gross.
                        if (byKontrahentKwota)
                        {
                            listaPasujacychDokumentow = dc.Dokument
                                .Where(w => !w.Zaplacono
                                    && ((w.DataOperacjiGospodarczej == operacjaFinansowa.DataKsiegowania) || (w.DataWystawieniaDokumentu <= operacjaFinansowa.DataOperacji))
                                    && ((w.TerminPlatnosci == null || takzePoTerminiePlatnosci) || (w.TerminPlatnosci >= operacjaFinansowa.DataOperacji))
                                    && w.KontrahentId == operacjaFinansowa.KontrahentId
                                    && (((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0) && (w.KontrahentRola == "N")) || ((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT < 0) && (w.KontrahentRola == "S")))
                                    && w.WartoscBrutto == Math.Abs(operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT))
                                .ToList();
                            if (listaPasujacychDokumentow.Count() == 1)
                            {
                                return listaPasujacychDokumentow.FirstOrDefault();
                            }
                        }
                    }

                    // Drops the contractor condition and relies on the amount, the side and the
                    // document number found in Tytulem.
                    if (byKwotaNumerDokumentu)
                    {
                        listaPasujacychDokumentow = dc.Dokument
                            .Where(w => !w.Zaplacono
                                && ((w.DataOperacjiGospodarczej == operacjaFinansowa.DataKsiegowania) || (w.DataWystawieniaDokumentu <= operacjaFinansowa.DataOperacji))
                                && ((w.TerminPlatnosci == null || takzePoTerminiePlatnosci) || (w.TerminPlatnosci >= operacjaFinansowa.DataOperacji))
                                && (((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0) && (w.KontrahentRola == "N")) || ((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT < 0) && (w.KontrahentRola == "S")))
                                && w.WartoscBrutto == Math.Abs(operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT))
                            .ToList()
                            .Where(w =>
                            {
                                // Empty document numbers are rejected because Contains with an
                                // empty string is true for any title.
                                if (operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0)
                                {
                                    return w.NumerWewnetrzny != null && w.NumerWewnetrzny != "" && operacjaFinansowa.Tytulem.Contains(w.NumerWewnetrzny);
                                } else
                                {
                                    return w.NumerZewnetrzny != null && w.NumerZewnetrzny != "" && operacjaFinansowa.Tytulem.Contains(w.NumerZewnetrzny);
                                }
                            })
                            .ToList();
                        if (listaPasujacychDokumentow.Count() == 1)
                        {
                            return listaPasujacychDokumentow.FirstOrDefault();
                        }
                    }

                    // Matches on amount and side plus the document's KontrahentNip appearing in
                    // Tytulem; empty NIPs are excluded in the query because an empty string would
                    // be contained in every title.
                    if (byKwotaNIP)
                    {
                        listaPasujacychDokumentow = dc.Dokument
                            .Where(w => !w.Zaplacono
                                && ((w.DataOperacjiGospodarczej == operacjaFinansowa.DataKsiegowania) || (w.DataWystawieniaDokumentu <= operacjaFinansowa.DataOperacji))
                                && ((w.TerminPlatnosci == null || takzePoTerminiePlatnosci) || (w.TerminPlatnosci >= operacjaFinansowa.DataOperacji))
                                && (((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT >= 0) && (w.KontrahentRola == "N")) || ((operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT < 0) && (w.KontrahentRola == "S")))
                                && w.WartoscBrutto == Math.Abs(operacjaFinansowa.Kwota + operacjaFinansowa.KwotaVAT)
                                && w.KontrahentNip != null && w.KontrahentNip != "")
                            .ToList()
                            .Where(w => operacjaFinansowa.Tytulem.Contains(w.KontrahentNip))
                            .ToList();
                        if (listaPasujacychDokumentow.Count() == 1)
                        {
                            return listaPasujacychDokumentow.FirstOrDefault();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sums the gross (Kwota + KwotaVAT) of the operations dated in the given year and month
        /// whose Rozliczono is null or anything other than "X" or "R", empty text included. The
        /// decimal? cast lets Sum return null when no rows match, and ?? turns that into 0.
        /// </summary>
        public decimal WartoscNierozliczonychOperacjiFinansowychZaMiesiac(int rok, int miesiac)
        {
            using (var dc = CreateDbContext(readOnly: false))
            {
                return dc.OperacjaFinansowa.Where(w => w.DataOperacji != null && w.DataOperacji.Year == rok && w.DataOperacji.Month == miesiac && (w.Rozliczono == null || (w.Rozliczono != "X" && w.Rozliczono != "R"))).Select(s => (decimal?)(s.Kwota + s.KwotaVAT)).Sum() ?? 0.0m;
            }
        }

        /// <summary>
        /// Numbering schema strings, empty by default; the import chooses between NumeracjaBP and
        /// NumeracjaBW by the sign of each transaction.
        /// </summary>
        public string NumeracjaKP { get; set; } = "";
        public string NumeracjaKW { get; set; } = "";
        public string NumeracjaBP { get; set; } = "";
        public string NumeracjaBW { get; set; } = "";
    

        /// <summary>
        /// Operacje finansowe według rejestru, daty operacji (obie granice włącznie), kwoty, kwoty VAT, kontrahenta
        /// i statusów rozliczenia (brak statusu liczy się jak N - nierozliczono).
        /// </summary>
        public List<OperacjaFinansowaList> GetOperacjaFinansowaListByParams(bool byRejestrFinansowy, int? rejestrFinansowyId, bool byDataOperacji, DateTime? dataOd, DateTime? dataDo,
            bool byKwota, decimal? kwotaOd, decimal? kwotaDo, bool byKwotaVAT, decimal? kwotaVATOd, decimal? kwotaVATDo, bool byKontrahent, int? kontrahentId, bool byRozliczono, string[] rozliczono)
        {
            // A null status list is treated as empty, so with byRozliczono on and no statuses
            // given, no operation matches.
            rozliczono = rozliczono ?? new string[0];
            // When NIEROZLICZONO is among the requested statuses, operations with a null or empty
            // Rozliczono are included as well.
            bool zNierozliczonymi = rozliczono.Contains(SlownikStatusRozliczeniaOperacjiFinansowej.NIEROZLICZONO);
            // dataDo is made inclusive by comparing against the start of the next day: a dataDo on
            // day D, at any time, becomes midnight of D+1, so every entry dated D is kept.
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            using (var dc = CreateDbContext())
            {
                // Each filter is skipped when its flag is false, and inside an enabled filter a
                // null bound or a null kontrahentId sets no limit; amount bounds are inclusive.
                // The contractor name falls back to the one stored on the bank row when no
                // contractor is linked, and results are sorted oldest first, then by Id.
                return dc.OperacjaFinansowa.Where(w =>
                        (!byRejestrFinansowy || w.RejestrFinansowyId == rejestrFinansowyId) &&
                        (!byDataOperacji || ((dataOd == null || w.DataOperacji >= dataOd) && (dataDoNast == null || w.DataOperacji < dataDoNast))) &&
                        (!byKwota || ((kwotaOd == null || w.Kwota >= kwotaOd) && (kwotaDo == null || w.Kwota <= kwotaDo))) &&
                        (!byKwotaVAT || ((kwotaVATOd == null || w.KwotaVAT >= kwotaVATOd) && (kwotaVATDo == null || w.KwotaVAT <= kwotaVATDo))) &&
                        (!byKontrahent || kontrahentId == null || w.KontrahentId == kontrahentId) &&
                        (!byRozliczono || rozliczono.Contains(w.Rozliczono) || (zNierozliczonymi && (w.Rozliczono == null || w.Rozliczono == ""))))
                    .OrderBy(o => o.DataOperacji).ThenBy(o => o.Id)
                    .Select(s => new OperacjaFinansowaList
                    {
                        Id = s.Id,
                        RejestrFinansowyId = s.RejestrFinansowyId,
                        RejestrFinansowyKod = s.RejestrFinansowy.Kod,
                        RodzajOperacji = s.RodzajOperacji,
                        NumerWewnetrzny = s.NumerWewnetrzny,
                        DataOperacji = s.DataOperacji,
                        DataKsiegowania = s.DataKsiegowania,
                        Kwota = s.Kwota,
                        KwotaVAT = s.KwotaVAT,
                        KwotaRazem = s.Kwota + s.KwotaVAT,
                        KontrahentId = s.KontrahentId,
                        KontrahentNazwa = s.Kontrahent != null ? s.Kontrahent.Nazwa : s.OperacjaFinansowaBankowa.Select(b => b.KontrahentNazwa).FirstOrDefault(),
                        Tytulem = s.Tytulem,
                        BezDanychKontrahenta = s.BezDanychKontrahenta,
                        CzyRozliczenie = s.Rozliczenie.Any(),
                        Rozliczono = s.Rozliczono
                    }).ToList();
            }
        }

        /// <summary>
        /// Operacje finansowe do wyboru: po Id, kontrahencie, fragmencie numeru wewnętrznego i dacie operacji.
        /// </summary>
        public List<OperacjaFinansowaChooser> GetOperacjaFinansowaChooserListByParams(bool byId = false, int id = -1, bool byKontrahent = false, int? kontrahentId = null, bool byNumerWewnetrzny = false, string numerWewnetrzny = null, bool byDataOperacji = false, DateTime? dataOd = null, DateTime? dataDo = null)
        {
            // A null search text is replaced by an empty string before it reaches the Contains
            // filter.
            numerWewnetrzny = numerWewnetrzny ?? "";
            // Applies the same inclusive end-of-day rule as the list method above.
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            using (var dc = CreateDbContext())
            {
                // The filters are AND-ed and skipped when their flag is false, unlike the OR-ed
                // register chooser; results come newest first, then by descending Id.
                return dc.OperacjaFinansowa.Where(w =>
                        (!byId || w.Id == id) &&
                        (!byKontrahent || w.KontrahentId == kontrahentId) &&
                        (!byNumerWewnetrzny || w.NumerWewnetrzny.Contains(numerWewnetrzny)) &&
                        (!byDataOperacji || ((dataOd == null || w.DataOperacji >= dataOd) && (dataDoNast == null || w.DataOperacji < dataDoNast))))
                    .OrderByDescending(o => o.DataOperacji).ThenByDescending(o => o.Id)
                    .Select(s => new OperacjaFinansowaChooser
                    {
                        Id = s.Id,
                        RodzajOperacji = s.RodzajOperacji,
                        NumerWewnetrzny = s.NumerWewnetrzny,
                        KontrahentId = s.KontrahentId,
                        KontrahentNazwa = s.Kontrahent != null ? s.Kontrahent.Nazwa : s.OperacjaFinansowaBankowa.Select(b => b.KontrahentNazwa).FirstOrDefault(),
                        DataOperacji = s.DataOperacji,
                        DataKsiegowania = s.DataKsiegowania,
                        Kwota = s.Kwota,
                        KwotaVAT = s.KwotaVAT
                    }).ToList();
            }
        }

        /// <summary>
        /// Opis operacji do identyfikacji kontrahenta: opis, tytuł oraz nazwa i rachunek kontrahenta z operacji bankowej; null, gdy brak operacji.
        /// </summary>
        public OperacjaFinansowaOpis GetOperacjaFinansowaOpisById(int id)
        {
            // For a cash entry the bank-row fields come back null, since FirstOrDefault over an
            // empty set of bank rows yields null.
            using (var dc = CreateDbContext())
            {
                return dc.OperacjaFinansowa.Where(w => w.Id == id).Select(s => new OperacjaFinansowaOpis
                {
                    Id = s.Id,
                    KontrahentId = s.KontrahentId,
                    Opis = s.Opis,
                    Tytulem = s.Tytulem,
                    KontrahentNazwa = s.OperacjaFinansowaBankowa.Select(b => b.KontrahentNazwa).FirstOrDefault(),
                    KontrahentRachunek = s.OperacjaFinansowaBankowa.Select(b => b.KontrahentRachunek).FirstOrDefault()
                }).SingleOrDefault();
            }
        }
}
}
