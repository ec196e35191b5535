/*
 * Answers yes/no questions about documents and inserts new ones. The questions are: does a
 * correcting document exist, has a DaneFirmyId been used, and is a document recorded in
 * RejestrVAT, the revenue entries or the KPiR entries. Each method opens its own context with
 * CreateDbContext and disposes it before returning. AddDokument chooses between running
 * AddDokumentBase under the Azure retry strategy or calling it directly. AddDokumentBase maps
 * DokumentDetails to an entity with positions, signed totals and attributes inside one
 * transaction. It then copies the generated number and totals back into the caller's object, after
 * UzupelnijPozycjeKorygowane has possibly appended correcting positions to it.
 */
using dorvaRel.ORM.Models.Dokumenty;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;

namespace dorvaRel.ORM.Repositories
{
    public partial class Dokumenty : BaseRepository
    {
        // musi istnieć co najmniej 1 dokument korygujący dla naszego dokumentu
        // pobieramy przy okazji pierwszy dokument korygujący
        public bool CzyIstniejeDokumentKorygyjacy(int dokumentId, out DokumentDetails dd)
        {
            // The out parameter is set to null first, so it has a value on every path, including
            // when no correction is found.
            dd = null;
            bool rc = false;
            using (var db = CreateDbContext())
            {
                // A row whose own Id equals dokumentId is excluded, so a document pointing at
                // itself never counts as its own correction.
                rc = db.Dokument.Where(w => w.Id != dokumentId && w.DokumentKorygowanyId == dokumentId).Any();
                if (rc)
                {
                    // The filter is repeated and only the Id is passed on to GetDokumentById. With
                    // no ordering, First returns whichever matching row the database yields first.
                    dd = GetDokumentById(db.Dokument.Where(w => w.Id != dokumentId && w.DokumentKorygowanyId == dokumentId).First().Id);
                }
            }

            return rc;
        }

        public bool CzyDaneFirmyUzytoNaDokumencie(int daneFirmyId)
        {
            bool rc = false;
            using (var db = CreateDbContext())
            {
                // True as soon as any document references the given DaneFirmyId; an empty table
                // gives false.
                rc = db.Dokument.Where(w=>w.DaneFirmyId == daneFirmyId).Any();
            }
            return rc;
        }

        public bool CzyWpisanoDokumentDoRejestruVAT(int dokumentId)
        {
            bool rc = false;
            using (var db = CreateDbContext())
            {
                // Matches RejestrVAT rows through DokumentPowiazanyId; no matching rows gives
                // false.
                rc = db.RejestrVAT.Where(w => w.DokumentPowiazanyId == dokumentId).Any();
            }
            return rc;
        }

        public bool CzyWpisanoDokumentDoEwidencjiPrzychodow(int dokumentId)
        {
            bool rc = false;
            using (var db = CreateDbContext())
            {
                // Reaches the document link through the ZapisKsiegowy navigation; the KPiR check
                // below differs only in the entity set queried.
                rc = db.ZapisKsiegowyEwPrzychodow.Where(w => w.ZapisKsiegowy.DokumentPowiazanyId == dokumentId).Any();
            }
            return rc;
        }

        public bool CzyWpisanoDokumentDoKPIR(int dokumentId)
        {
            bool rc = false;
            using (var db = CreateDbContext())
            {
                rc = db.ZapisKsiegowyKPiR.Where(w => w.ZapisKsiegowy.DokumentPowiazanyId == dokumentId).Any();
            }
            return rc;
        }

        /// <summary>
        /// sprawdza czy numer dokumentu jest już wykorzystany w systemie dla typu dokumentu
        /// </summary>
        public bool CheckUniqueNumerDokumentu(DokumentDetails dd, out bool exists)
        {
            exists = false;
            // Uses the same call and argument as AddDokumentBase, so the number checked here is
            // built the same way as the one stored on insert.
            var numer = GetDokumentNumerWewnetrznyAutoNumer(dd, true);
            if (string.IsNullOrEmpty(numer))
            {
                // Returning false means the check could not run because no number was produced;
                // exists then stays false.
                return false;
            }
            // C# concatenation treats a null prefix or suffix as empty, e.g. prefix "FV/", number
            // "12", suffix "/A" gives "FV/12/A".
            var numerWew = dd.NumerWewnetrznyPrefix + numer + dd.NumerWewnetrznySuffix;

            using (var db = CreateDbContext())
            {
                // Excluding dd.Id lets an already saved document keep its own number. Only rows of
                // the same TypDokumentuId collide, so the same number under another type does not
                // set exists.
                if (!string.IsNullOrEmpty(numerWew))
                    exists = db.Dokument.Where(w => w.Id != dd.Id && w.TypDokumentuId == dd.TypDokumentuId && w.NumerWewnetrzny == numerWew).Any();
            }
            // True only says the check ran; the answer is in exists.
            return true;
        }

        public void AddDokument(DokumentDetails dd)
        {
            // Under SqlAzureExecutionStrategy the whole delegate is re-run on transient Azure SQL
            // errors. The transaction is begun inside AddDokumentBase, so each attempt gets a
            // fresh context and transaction.
            if (dorvaRelRepository.IsAzureDatabase)
            {
                var sqlStrategy = new System.Data.Entity.SqlServer.SqlAzureExecutionStrategy();
                sqlStrategy.Execute(() =>
                {
                    AddDokumentBase(dd);
                });
            }
            else
            {
                AddDokumentBase(dd);
            }
        }

        public void AddDokumentBase(DokumentDetails dd)
        {
            using (var db = CreateDbContext())
            using (var trans = db.Database.BeginTransaction())
            {
                var dokument = new ORM.Dokument();
                dokument.TypDokumentuId = dd.TypDokumentuId;
                // Text fields are null-coalesced to empty strings, while fields such as NumerKSeF,
                // KontrahentImie or KontrahentNipEU are copied as given and may stay null.
                dokument.TytulDokumentu = dd.TytulDokumentu ?? string.Empty;
                dokument.NumerWewnetrznyNumer = GetDokumentNumerWewnetrznyAutoNumer(dd, true);
                dokument.NumerWewnetrznyPrefix = dd.NumerWewnetrznyPrefix ?? string.Empty;
                dokument.NumerWewnetrznySuffix = dd.NumerWewnetrznySuffix ?? string.Empty;
                // Built after prefix and suffix were coalesced, so the stored full number never
                // contains a null part.
                dokument.NumerWewnetrzny = dokument.NumerWewnetrznyPrefix + dokument.NumerWewnetrznyNumer + dokument.NumerWewnetrznySuffix;
                dokument.NumerZewnetrzny = dd.NumerZewnetrzny ?? string.Empty;
                dokument.NumerKSeF = dd.NumerKSeF;
                dokument.DataWystawieniaDokumentu = dd.DataWystawieniaDokumentu;
                dokument.MiejsceWystawieniaDokumentu = dd.MiejsceWystawieniaDokumentu ?? string.Empty;
                dokument.DataOperacjiGospodarczej = dd.DataOperacjiGospodarczej;

                dokument.KontrahentId = dd.KontrahentId;
                dokument.KontrahentaNazwa = dd.KontrahentNazwa ?? string.Empty;
                dokument.KontrahentImie = dd.KontrahentImie;
                dokument.KontrahentNazwisko = dd.KontrahentNazwisko;
                dokument.KontrahentNip = dd.KontrahentNip ?? string.Empty;
                dokument.KontrahentNipEU = dd.KontrahentNipEU;
                dokument.KontrahentNipTyp = dd.KontrahentNipTyp;

                dokument.KontrahentRola = dd.KontrahentRola;
                var kontrahentAdres = new Adres();
                // A missing contractor address is replaced by an empty model address, so every
                // text field below becomes an empty string instead of failing on null.
                var adres = dd.KontrahentAdres ?? new Models.Adresy.Adres();
                kontrahentAdres.KodPocztowy = adres.KodPocztowy ?? string.Empty;
                kontrahentAdres.Miejscowosc = adres.Miejscowosc ?? string.Empty;
                kontrahentAdres.NrDomu = adres.NumerDomu ?? string.Empty;
                kontrahentAdres.NrLokalu = adres.NumerLokalu ?? string.Empty;
                kontrahentAdres.PanstwoId = adres.PanstwoId;
                kontrahentAdres.Poczta = adres.Poczta ?? string.Empty;
                kontrahentAdres.Ulica = adres.Ulica ?? string.Empty;
                kontrahentAdres.Wojewodztwo = adres.Wojewodztwo ?? string.Empty;
                kontrahentAdres.Powiat = adres.Powiat ?? string.Empty;
                kontrahentAdres.Gmina = adres.Gmina ?? string.Empty;
                kontrahentAdres.Uproszczony = adres.Uproszczony;
                kontrahentAdres.AdresUprLinia1 = adres.AdresUprLinia1 ?? string.Empty;
                kontrahentAdres.AdresUprLinia2 = adres.AdresUprLinia2 ?? string.Empty;
                dokument.KontrahentAdres = kontrahentAdres;

                dokument.Odebral = dd.Odebral ?? string.Empty;
                dokument.Wystawil = dd.Wystawil ?? string.Empty;
                dokument.Uwagi = dd.Uwagi ?? string.Empty;
                dokument.WalutaSymbol = dd.WalutaSymbol;
                dokument.RodzajOperacjiGospodarczejId = dd.RodzajOperacjiGospodarczejId;

                // Documents imported from KSeF keep their correcting positions exactly as
                // supplied; others may get virtual ones appended first.
                if (!dd.ImportKSeF)
                {
                    // uzupełniamy pozycje korygowane, jeżeli  niezbędne
                    UzupelnijPozycjeKorygowane(dd);
                }

                // Union drops entries that compare equal, so an object present in both lists is
                // added once; only items flagged IsNew become rows.
                foreach (var dpInserted in dd.Pozycje.Union(dd.PozycjeKorygowane).Where(w => w.IsNew))
                {
                    var dp = new ORM.DokumentPozycja();
                    dp.AsortymentId = dpInserted.AsortymentId;
                    dp.Nazwa = dpInserted.Nazwa;
                    dp.PKWIU = dpInserted.PKWIU;
                    dp.JednostkaMiaryId = dpInserted.JednostkaMiaryId;
                    // Single throws when the unit id has no dictionary row, or has several. That
                    // aborts the insert and the transaction is rolled back.
                    dp.JednostkaMiary = db.Slownik.Where(wJM => wJM.Id == dpInserted.JednostkaMiaryId)
                        .Select(sJM => sJM.Wartosc)
                        .Single();
                    dp.Ilosc = dpInserted.Ilosc;
                    dp.StawkaVatId = dpInserted.StawkaVatId;
                    // The rate text stays null when no StawkaVatId is given; otherwise it is
                    // derived by GetStawkaVatValue from the id and the dictionary Wartosc.
                    dp.StawkaVat = null;
                    if (dpInserted.StawkaVatId.HasValue)
                    {
                        var stVatTmp = db.Slownik.Where(w => w.Id == dpInserted.StawkaVatId.Value)
                            .Select(s => s.Wartosc)
                            .Single();
                        dp.StawkaVat = Models.Dokumenty.DokumentPozycja.GetStawkaVatValue(dpInserted.StawkaVatId.Value, stVatTmp);
                    }
                    dp.CenaNabycia = dpInserted.CenaNabycia;
                    dp.CenaNetto = dpInserted.CenaNetto;
                    dp.CenaBrutto = dpInserted.CenaBrutto;
                    dp.WartoscNetto = dpInserted.WartoscNetto;
                    dp.WartoscBrutto = dpInserted.WartoscBrutto;
                    dp.DokumentPozycjaKorygowanaId = dpInserted.DokumentPozycjaKorygowanaId;
                    dp.MagazynZrodlowyId = dpInserted.MagazynZrodlowyId;

                    dokument.DokumentPozycja.Add(dp);
                }

                // Positions that correct another position are subtracted. A correction with a new
                // line of 120 netto and a correcting line of 100 netto totals 120 - 100 = 20. With
                // no positions the sum is 0.
                dokument.WartoscNetto = dokument.DokumentPozycja
                    .Select(dp => dp.DokumentPozycjaKorygowanaId == null ? dp.WartoscNetto : decimal.MinusOne * dp.WartoscNetto)
                    .Sum();
                // Same sign rule as the net total, applied to gross values.
                dokument.WartoscBrutto = dokument.DokumentPozycja
                    .Select(dp => dp.DokumentPozycjaKorygowanaId == null ? dp.WartoscBrutto : decimal.MinusOne * dp.WartoscBrutto)
                    .Sum();
                dokument.LiczOdCenBrutto = dd.LiczOdCenBrutto;

                dokument.TerminPlatnosci = dd.TerminPlatnosci;
                dokument.Zaplacono = dd.Zaplacono;
                dokument.ZaplaconoKwota = dd.ZaplaconoKwota;
                dokument.FormaPlatnosciId = dd.FormaPlatnosciId;
                dokument.OznaczenieFakturyId = dd.OznaczenieFakturyId;

                dokument.AdnotacjaPrawna = dd.AdnotacjaPrawna;

                dokument.DokumentKorygowanyId = dd.DokumentKorygowanyId;
                dokument.PrzyczynaKorekty = dd.PrzyczynaKorekty;
                dokument.DokumentKorygowanyNumer = dd.DokumentKorygowanyNumer;
                dokument.DokumentKorygowanyNumerKSeF = dd.DokumentKorygowanyNumerKSeF;
                dokument.DokumentKorygowanyDataWystawienia = dd.DokumentKorygowanyDataWystawienia;

                dokument.DokumentPowiazanyId = dd.DokumentPowiazanyId;
                dokument.SkutekMagazynowy = dd.SkutekMagazynowy;
                dokument.NiePodlegaKsiegowaniu = dd.NiePodlegaKsiegowaniu;
                dokument.NieOdliczajVAT = dd.NieOdliczajVAT;
                dokument.KsiegujNaPozycji = dd.KsiegujNaPozycji;
                dokument.MetodaKasowa = dd.MetodaKasowa;
                dokument.MPP = dd.MPP;
                dokument.DataZaplaty = dd.DataZaplaty;
                dokument.OdwrotneObciazenie = dd.OdwrotneObciazenie;
                dokument.Samofakturowanie = dd.Samofakturowanie;
                dokument.ProceduraMarzy = dd.ProceduraMarzy;
                dokument.ZwolnienieVAT = dd.ZwolnienieVAT;
                dokument.DaneFirmyId = dd.DaneFirmyId;
                dokument.ObrazXMLKSeF = dd.ObrazXMLKSeF;
                dokument.StatusKSeF = dd.StatusKSeF;
                dokument.NumerRefSesjiKSeF = dd.NumerRefSesjiKSeF;
                dokument.HashObrazuXMLKSeF = dd.HashObrazuXMLKSeF;
                dokument.NumerRefDokKSeF = dd.NumerRefDokKSeF;
                dokument.SrodowiskoKSeF = dd.SrodowiskoKSeF;
                dokument.HashBlednegoObrazuXMLKSeF = dd.HashBlednegoObrazuXMLKSeF;
                dokument.TrybOfflineKSeF = dd.TrybOfflineKSeF;
                dokument.ImportKSeF = dd.ImportKSeF;
                db.Dokument.Add(dokument);

                // This first save makes the database assign dokument.Id, which the attributes need
                // because they link by EncjaId, not by a navigation property.
                db.SaveChanges();
                dd.Id = dokument.Id;   // pobrałem powstałe ID z nowego dokumentu

                // Every attribute in dd.Atrybuty is inserted, whatever its state, with a null
                // value stored as an empty string.
                foreach (var encjaAtrybut in dd.Atrybuty)
                {
                    var atr = new ORM.AtrybutEncji();
                    atr.TypEncji = encjaAtrybut.TypEncji;
                    atr.EncjaId = dokument.Id;
                    atr.TypAtrybutuId = encjaAtrybut.TypAtrybutuId;
                    atr.Wartosc = encjaAtrybut.Wartosc ?? string.Empty;
                    db.AtrybutEncji.Add(atr);
                }

                db.SaveChanges();
                // Commit happens only after both saves succeeded, so the document and its
                // attributes persist together.
                trans.Commit();
                
                // Copied back so the caller sees the number and totals actually stored, which may
                // differ from what it passed in.
                dd.NumerWewnetrzny = dokument.NumerWewnetrzny;
                dd.NumerWewnetrznyNumer = dokument.NumerWewnetrznyNumer;
                dd.NumerWewnetrznyPrefix = dokument.NumerWewnetrznyPrefix;
                dd.NumerWewnetrznySuffix = dokument.NumerWewnetrznySuffix;
                dd.WartoscBrutto = dokument.WartoscBrutto;
                dd.WartoscNetto = dokument.WartoscNetto;

            }
        }

        // dodajemy wirtualne pozycje korygujące dla pozycji, które nie mają jeszcze korekty
        private void UzupelnijPozycjeKorygowane(DokumentDetails dd)
        {
            // Runs only for a correcting document that has more positions than correcting
            // positions. Positions are paired by index, so Pozycje[i] is assumed to match
            // PozycjeKorygowane[i].
            if (dd.DokumentKorygowanyId.HasValue && dd.Pozycje.Count > dd.PozycjeKorygowane.Count)
            {
                var pKorNew = new List<Models.Dokumenty.DokumentPozycja>();
                // E.g. 3 positions and 1 correcting position: indices 1 and 2 get
                // KorygujWirtualnie, leaving both lists with 3 items.
                for (int i = dd.PozycjeKorygowane.Count; i < dd.Pozycje.Count; i++)
                {
                    pKorNew.Add(dd.Pozycje[i].KorygujWirtualnie());
                }
                // The caller's object is changed in place. The new items then take part in the
                // Union in AddDokumentBase and are inserted if flagged IsNew.
                dd.PozycjeKorygowane.AddRange(pKorNew);
            }
        }
    }
}
