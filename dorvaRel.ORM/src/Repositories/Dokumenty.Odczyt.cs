using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.OperacjeFinansowe;
    using dorvaRel.ORM.Models.Reports;

    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// Zwraca dokument z pozycjami (pozycje korygowane osobno), atrybutami (typ encji "D"),
        /// adresem kontrahenta i danymi firmy; null, gdy brak dokumentu o tym Id.
        /// </summary>
        public DokumentDetails GetDokumentById(int id)
        {
            using (var ctx = CreateDbContext())
            {
                var d = ctx.Dokument.Include(i => i.KontrahentAdres).Include(i => i.TypDokumentu).Include(i => i.FormaPlatnosci).Include(i => i.RodzajOperacjiGospodarczej)
                    .Where(w => w.Id == id).SingleOrDefault();
                if (d == null) return null;

                var dd = new DokumentDetails
                {
                    Id = d.Id,
                    TypDokumentuId = d.TypDokumentuId,
                    TypDokumentuKod = d.TypDokumentu.Kod,
                    TytulDokumentu = d.TytulDokumentu,
                    NumerWewnetrznyPrefix = d.NumerWewnetrznyPrefix,
                    NumerWewnetrznyNumer = d.NumerWewnetrznyNumer,
                    NumerWewnetrznySuffix = d.NumerWewnetrznySuffix,
                    NumerWewnetrzny = d.NumerWewnetrzny,
                    NumerZewnetrzny = d.NumerZewnetrzny,
                    NumerKSeF = d.NumerKSeF,
                    DataOperacjiGospodarczej = d.DataOperacjiGospodarczej,
                    DataWystawieniaDokumentu = d.DataWystawieniaDokumentu,
                    MiejsceWystawieniaDokumentu = d.MiejsceWystawieniaDokumentu,
                    KontrahentId = d.KontrahentId,
                    KontrahentNazwa = d.KontrahentaNazwa,
                    KontrahentImie = d.KontrahentImie,
                    KontrahentNazwisko = d.KontrahentNazwisko,
                    KontrahentNip = d.KontrahentNip,
                    KontrahentNipEU = d.KontrahentNipEU,
                    KontrahentNipTyp = d.KontrahentNipTyp,
                    KontrahentAdresId = d.KontrahentAdresId,
                    KontrahentAdres = d.KontrahentAdres != null ? d.KontrahentAdres.ToAdresAsModel() : new Models.Adresy.Adres(),
                    Odebral = d.Odebral,
                    Wystawil = d.Wystawil,
                    RodzajOperacjiGospodarczejId = d.RodzajOperacjiGospodarczejId,
                    RodzajOperacjiGospodarczej = d.RodzajOperacjiGospodarczej != null ? d.RodzajOperacjiGospodarczej.ToSlownikKodWartosc() : null,
                    Uwagi = d.Uwagi,
                    WartoscNetto = d.WartoscNetto,
                    WartoscBrutto = d.WartoscBrutto,
                    LiczOdCenBrutto = d.LiczOdCenBrutto,
                    TerminPlatnosci = d.TerminPlatnosci,
                    Zaplacono = d.Zaplacono,
                    ZaplaconoKwota = d.ZaplaconoKwota,
                    FormaPlatnosciId = d.FormaPlatnosciId,
                    FormaPlatnosci = d.FormaPlatnosci != null ? d.FormaPlatnosci.ToSlownikKodWartosc() : null,
                    AdnotacjaPrawna = d.AdnotacjaPrawna,
                    KontrahentRola = d.KontrahentRola,
                    OznaczenieFakturyId = d.OznaczenieFakturyId,
                    DokumentKorygowanyId = d.DokumentKorygowanyId,
                    PrzyczynaKorekty = d.PrzyczynaKorekty,
                    DokumentKorygowanyNumer = d.DokumentKorygowanyNumer,
                    DokumentKorygowanyNumerKSeF = d.DokumentKorygowanyNumerKSeF,
                    DokumentKorygowanyDataWystawienia = d.DokumentKorygowanyDataWystawienia,
                    DokumentPowiazanyId = d.DokumentPowiazanyId,
                    SkutekMagazynowy = d.SkutekMagazynowy,
                    NiePodlegaKsiegowaniu = d.NiePodlegaKsiegowaniu,
                    NieOdliczajVAT = d.NieOdliczajVAT,
                    KsiegujNaPozycji = d.KsiegujNaPozycji,
                    MetodaKasowa = d.MetodaKasowa,
                    MPP = d.MPP,
                    DataZaplaty = d.DataZaplaty,
                    OdwrotneObciazenie = d.OdwrotneObciazenie,
                    Samofakturowanie = d.Samofakturowanie,
                    ProceduraMarzy = d.ProceduraMarzy,
                    ZwolnienieVAT = d.ZwolnienieVAT,
                    DaneFirmyId = d.DaneFirmyId,
                    WalutaSymbol = d.WalutaSymbol,
                    ObrazXMLKSeF = d.ObrazXMLKSeF,
                    StatusKSeF = d.StatusKSeF,
                    NumerRefSesjiKSeF = d.NumerRefSesjiKSeF,
                    HashObrazuXMLKSeF = d.HashObrazuXMLKSeF,
                    NumerRefDokKSeF = d.NumerRefDokKSeF,
                    SrodowiskoKSeF = d.SrodowiskoKSeF,
                    HashBlednegoObrazuXMLKSeF = d.HashBlednegoObrazuXMLKSeF,
                    TrybOfflineKSeF = d.TrybOfflineKSeF,
                    ImportKSeF = d.ImportKSeF
                };

                var pozycje = GetPozycjeDokumentow(ctx, new[] { id });
                dd.Pozycje = pozycje.Where(w => w.DokumentPozycjaKorygowanaId == null).ToList();
                dd.PozycjeKorygowane = pozycje.Where(w => w.DokumentPozycjaKorygowanaId != null).ToList();

                dd.Atrybuty = GetAtrybutyDokumentow(ctx, new[] { id });

                if (d.DaneFirmyId.HasValue)
                    dd.DaneFirmy = new SystemRep().GetDaneFirmyById(d.DaneFirmyId.Value);

                return dd;
            }
        }

        private static List<DokumentPozycja> GetPozycjeDokumentow(dorvaRelEntities ctx, int[] ids)
        {
            return ctx.DokumentPozycja.Where(w => ids.Contains(w.DokumentId)).OrderBy(o => o.Id).Select(p => new DokumentPozycja
            {
                Id = p.Id,
                DokumentId = p.DokumentId,
                AsortymentId = p.AsortymentId,
                Nazwa = p.Nazwa,
                PKWIU = p.PKWIU,
                JednostkaMiaryId = p.JednostkaMiaryId,
                JednostkaMiary = p.JednostkaMiary,
                Ilosc = p.Ilosc,
                CenaNabycia = p.CenaNabycia,
                CenaNetto = p.CenaNetto,
                WartoscNetto = p.WartoscNetto,
                StawkaVatId = p.StawkaVatId,
                StawkaVat = p.StawkaVat,
                StawkaVatKod = p.SlownikStawkaVat.Kod,
                StawkaVatWartosc = p.SlownikStawkaVat.Wartosc,
                CenaBrutto = p.CenaBrutto,
                WartoscBrutto = p.WartoscBrutto,
                DokumentPozycjaKorygowanaId = p.DokumentPozycjaKorygowanaId,
                MagazynZrodlowyId = p.MagazynZrodlowyId
            }).ToList();
        }

        private static List<Models.Ogolne.AtrybutEncji> GetAtrybutyDokumentow(dorvaRelEntities ctx, int[] ids)
        {
            return ctx.AtrybutEncji.Where(w => w.TypEncji == "D" && ids.Contains(w.EncjaId)).OrderBy(o => o.Id).Select(ae => new Models.Ogolne.AtrybutEncji
            {
                Id = ae.Id,
                TypEncji = ae.TypEncji,
                EncjaId = ae.EncjaId,
                TypAtrybutuId = ae.TypAtrybutuId,
                Kod = ae.Slownik.Kod,
                Nazwa = ae.Slownik.Wartosc,
                Wartosc = ae.Wartosc
            }).ToList();
        }

        /// <summary>
        /// Lista dokumentów według zaznaczonych kryteriów (kryterium działa tylko przy swoim znaczniku by...).
        /// Pozycje i atrybuty są dołączane na żądanie.
        /// </summary>
        public List<DokumentList> GetDokumentListByParams(
            bool byTypDokumentu, int[] typDokumentuIds,
            bool byNumerDokumentu, string numerDokumentu,
            bool byWartoscBrutto, decimal wartoscBruttoOd, decimal wartoscBruttoDo,
            bool byDataDokumentu, DateTime? dataOd, DateTime? dataDo,
            bool byKontrahent, int? kontrahentId, bool byKontrahentNazwa, string kontrahentNazwa,
            bool byRolaKontrahenta, bool rolaSprzedawca, bool rolaNabywca,
            bool byPrzedmiotTransakcji, int[] asortymentIds, bool byPrzedmiotTransakcjiNazwa, string przedmiotTransakcjiNazwa,
            bool byStatusPlatnosci, bool? zaplacono,
            bool searchInIds, int[] ids,
            bool byTerminPlatnosciPoTerminie,
            bool byAtrybutyDokumentu, int[] typAtrybutuIds,
            bool byUwagi, string uwagi,
            bool withAtrybuty = false, bool withPozycje = false)
        {
            typDokumentuIds = typDokumentuIds ?? new int[0];
            asortymentIds = asortymentIds ?? new int[0];
            ids = ids ?? new int[0];
            typAtrybutuIds = typAtrybutuIds ?? new int[0];
            numerDokumentu = numerDokumentu ?? "";
            kontrahentNazwa = kontrahentNazwa ?? "";
            przedmiotTransakcjiNazwa = przedmiotTransakcjiNazwa ?? "";
            uwagi = uwagi ?? "";
            DateTime? dataDoNast = dataDo.HasValue ? dataDo.Value.Date.AddDays(1) : (DateTime?)null;
            DateTime dzis = DateTime.Today;

            using (var ctx = CreateDbContext())
            {
                var q = ctx.Dokument.Where(d =>
                    (!byTypDokumentu || typDokumentuIds.Contains(d.TypDokumentuId)) &&
                    (!byNumerDokumentu || d.NumerWewnetrzny.Contains(numerDokumentu) || d.NumerZewnetrzny.Contains(numerDokumentu) || d.NumerKSeF.Contains(numerDokumentu)) &&
                    (!byWartoscBrutto || (d.WartoscBrutto >= wartoscBruttoOd && d.WartoscBrutto <= wartoscBruttoDo)) &&
                    (!byDataDokumentu || ((dataOd == null || d.DataWystawieniaDokumentu >= dataOd) && (dataDoNast == null || d.DataWystawieniaDokumentu < dataDoNast))) &&
                    (!byKontrahent || kontrahentId == null || d.KontrahentId == kontrahentId) &&
                    (!byKontrahentNazwa || d.KontrahentaNazwa.Contains(kontrahentNazwa)) &&
                    (!byRolaKontrahenta || (rolaSprzedawca && d.KontrahentRola == "S") || (rolaNabywca && d.KontrahentRola == "N")) &&
                    (!byPrzedmiotTransakcji || d.DokumentPozycja.Any(p => p.AsortymentId.HasValue && asortymentIds.Contains(p.AsortymentId.Value))) &&
                    (!byPrzedmiotTransakcjiNazwa || d.DokumentPozycja.Any(p => p.Nazwa.Contains(przedmiotTransakcjiNazwa))) &&
                    (!byStatusPlatnosci || zaplacono == null || d.Zaplacono == zaplacono) &&
                    (!searchInIds || ids.Contains(d.Id)) &&
                    (!byTerminPlatnosciPoTerminie || (!d.Zaplacono && d.TerminPlatnosci < dzis)) &&
                    (!byAtrybutyDokumentu || ctx.AtrybutEncji.Any(a => a.TypEncji == "D" && a.EncjaId == d.Id && typAtrybutuIds.Contains(a.TypAtrybutuId))) &&
                    (!byUwagi || d.Uwagi.Contains(uwagi)))
                    .OrderBy(o => o.DataWystawieniaDokumentu).ThenBy(o => o.Id)
                    .Select(d => new
                    {
                        d,
                        adres = d.KontrahentAdres,
                        typKod = d.TypDokumentu.Kod,
                        oznaczenieKod = d.OznaczenieFaktury.Kod,
                        kontrahentKod = d.Kontrahent.Kod,
                        czyRozrachunek = d.Rozrachunek.Any()
                    }).ToList();

                var list = q.Select(r => new DokumentList
                {
                    Id = r.d.Id,
                    TypDokumentuId = r.d.TypDokumentuId,
                    TypDokumentuKod = r.typKod,
                    OznaczenieFakturyId = r.d.OznaczenieFakturyId,
                    OznaczenieFakturyKod = r.oznaczenieKod,
                    TytulDokumentu = r.d.TytulDokumentu,
                    NumerWewnetrzny = r.d.NumerWewnetrzny,
                    NumerWewnetrznyNumer = r.d.NumerWewnetrznyNumer,
                    NumerZewnetrzny = r.d.NumerZewnetrzny,
                    NumerKSeF = r.d.NumerKSeF,
                    DataOperacjiGospodarczej = r.d.DataOperacjiGospodarczej,
                    DataWystawieniaDokumentu = r.d.DataWystawieniaDokumentu,
                    TerminPlatnosci = r.d.TerminPlatnosci,
                    Zaplacono = r.d.Zaplacono,
                    KontrahentId = r.d.KontrahentId,
                    KontrahentNip = r.d.KontrahentNip,
                    KontrahentNipEU = r.d.KontrahentNipEU,
                    KontrahentNazwa = r.d.KontrahentaNazwa,
                    KontrahentKod = r.kontrahentKod,
                    KontrahentAdres = r.adres != null ? r.adres.ToAdresAsModel() : new Models.Adresy.Adres(),
                    KontrahentRola = r.d.KontrahentRola,
                    WartoscNetto = r.d.WartoscNetto,
                    WartoscBrutto = r.d.WartoscBrutto,
                    ZwolnienieVAT = r.d.ZwolnienieVAT,
                    AdnotacjaPrawna = r.d.AdnotacjaPrawna,
                    PrzyczynaKorekty = r.d.PrzyczynaKorekty,
                    DokumentKorygowanyNumer = r.d.DokumentKorygowanyNumer,
                    SkutekMagazynowy = r.d.SkutekMagazynowy,
                    MetodaKasowa = r.d.MetodaKasowa,
                    MPP = r.d.MPP,
                    DataZaplaty = r.d.DataZaplaty,
                    OdwrotneObciazenie = r.d.OdwrotneObciazenie,
                    Samofakturowanie = r.d.Samofakturowanie,
                    ProceduraMarzy = r.d.ProceduraMarzy,
                    DaneFirmyId = r.d.DaneFirmyId,
                    WalutaSymbol = r.d.WalutaSymbol,
                    CzyRozrachunek = r.czyRozrachunek,
                    StatusKSeF = r.d.StatusKSeF,
                    NumerRefDokKSeF = r.d.NumerRefDokKSeF,
                    SrodowiskoKSeF = r.d.SrodowiskoKSeF,
                    HashObrazuXMLKSeF = r.d.HashObrazuXMLKSeF,
                    TrybOfflineKSeF = r.d.TrybOfflineKSeF,
                    ImportKSeF = r.d.ImportKSeF
                }).ToList();

                int[] listIds = list.Select(s => s.Id).ToArray();
                if (withPozycje && listIds.Length > 0)
                {
                    var pozycje = GetPozycjeDokumentow(ctx, listIds).ToLookup(l => l.DokumentId);
                    foreach (var dl in list)
                    {
                        dl.Pozycje = pozycje[dl.Id].Where(w => w.DokumentPozycjaKorygowanaId == null).ToList();
                        dl.PozycjeKorygowane = pozycje[dl.Id].Where(w => w.DokumentPozycjaKorygowanaId != null).ToList();
                    }
                }
                if (withAtrybuty && listIds.Length > 0)
                {
                    var atrybuty = GetAtrybutyDokumentow(ctx, listIds).ToLookup(l => l.EncjaId);
                    foreach (var dl in list)
                        dl.Atrybuty = atrybuty[dl.Id].ToList();
                }
                return list;
            }
        }

        /// <summary>
        /// Dokumenty do wyboru: po Id, kontrahencie i fragmencie numeru (wewnętrznego, zewnętrznego lub KSeF).
        /// </summary>
        public List<DokumentChooser> GetDokumentChooserListByParams(bool byId = false, int dokButPosId = -1, bool byKontrahent = false, int? kontrahentId = null, bool byNumerDokumentu = false, string numerDokumentu = null)
        {
            numerDokumentu = numerDokumentu ?? "";
            using (var ctx = CreateDbContext())
            {
                return ctx.Dokument.Where(d =>
                    (!byId || d.Id == dokButPosId) &&
                    (!byKontrahent || d.KontrahentId == kontrahentId) &&
                    (!byNumerDokumentu || d.NumerWewnetrzny.Contains(numerDokumentu) || d.NumerZewnetrzny.Contains(numerDokumentu) || d.NumerKSeF.Contains(numerDokumentu)))
                    .OrderByDescending(o => o.DataWystawieniaDokumentu).ThenByDescending(o => o.Id)
                    .Select(d => new DokumentChooser
                    {
                        Id = d.Id,
                        KontrahentId = d.KontrahentId,
                        KontrahentNazwa = d.KontrahentaNazwa,
                        NumerWewnetrzny = d.NumerWewnetrzny,
                        NumerZewnetrzny = d.NumerZewnetrzny,
                        NumerKSeF = d.NumerKSeF,
                        DataOperacjiGospodarczej = d.DataOperacjiGospodarczej,
                        DataWystawieniaDokumentu = d.DataWystawieniaDokumentu,
                        WartoscNetto = d.WartoscNetto,
                        WartoscBrutto = d.WartoscBrutto
                    }).ToList();
            }
        }

        /// <summary>
        /// Identyfikuje nierozliczoną operację finansową dla dokumentu (odwrotność OperacjeFinansowe.IdentyfikujNieoplaconyDokumentDlaOperacjiFinansowej):
        /// kwota operacji równa wartości brutto dokumentu (wpływ dla roli kontrahenta N, wypływ dla S), kolejno według włączonych kryteriów
        /// (kontrahent + kwota + numer dokumentu w tytule, kontrahent + kwota, kwota + numer, kwota + NIP w tytule). Zwraca operację tylko wtedy,
        /// gdy dopasuje się dokładnie jedna.
        /// </summary>
        public OperacjaFinansowaDetails IdentyfikujNierozliczonaOperacjeFinansowaDlaDokumentu(int id, bool takzePoTerminiePlatnosci = false, bool byKontrahentKwotaNumerDokumentu = false, bool byKontrahentKwota = false, bool byKwotaNumerDokumentu = false, bool byKwotaNIP = false)
        {
            using (var ctx = CreateDbContext())
            {
                var d = ctx.Dokument.Where(w => w.Id == id).SingleOrDefault();
                if (d == null) return null;

                bool wplyw = d.KontrahentRola != "S";
                string numer = wplyw ? d.NumerWewnetrzny : d.NumerZewnetrzny;
                var kandydaci = ctx.OperacjaFinansowa
                    .Where(w => (w.Rozliczono == null || (w.Rozliczono != SlownikStatusRozliczeniaOperacjiFinansowej.NIE_PODLEGA && w.Rozliczono != SlownikStatusRozliczeniaOperacjiFinansowej.ROZLICZONO))
                        && ((d.DataOperacjiGospodarczej == w.DataKsiegowania) || (d.DataWystawieniaDokumentu <= w.DataOperacji))
                        && ((d.TerminPlatnosci == null || takzePoTerminiePlatnosci) || (d.TerminPlatnosci >= w.DataOperacji))
                        && ((wplyw && w.Kwota + w.KwotaVAT >= 0) || (!wplyw && w.Kwota + w.KwotaVAT < 0))
                        && (w.Kwota + w.KwotaVAT == d.WartoscBrutto || w.Kwota + w.KwotaVAT == -d.WartoscBrutto))
                    .ToList();

                List<OperacjaFinansowa> lista = null;
                if (d.KontrahentId.HasValue)
                {
                    if (byKontrahentKwotaNumerDokumentu)
                    {
                        lista = kandydaci.Where(w => w.KontrahentId == d.KontrahentId && !string.IsNullOrEmpty(numer) && (w.Tytulem ?? "").Contains(numer)).ToList();
                        if (lista.Count == 1) return ToOperacjaFinansowaDetails(lista[0]);
                    }
                    if (byKontrahentKwota)
                    {
                        lista = kandydaci.Where(w => w.KontrahentId == d.KontrahentId).ToList();
                        if (lista.Count == 1) return ToOperacjaFinansowaDetails(lista[0]);
                    }
                }
                if (byKwotaNumerDokumentu)
                {
                    lista = kandydaci.Where(w => !string.IsNullOrEmpty(numer) && (w.Tytulem ?? "").Contains(numer)).ToList();
                    if (lista.Count == 1) return ToOperacjaFinansowaDetails(lista[0]);
                }
                if (byKwotaNIP)
                {
                    lista = kandydaci.Where(w => !string.IsNullOrEmpty(d.KontrahentNip) && (w.Tytulem ?? "").Contains(d.KontrahentNip)).ToList();
                    if (lista.Count == 1) return ToOperacjaFinansowaDetails(lista[0]);
                }
                return null;
            }
        }

        private static OperacjaFinansowaDetails ToOperacjaFinansowaDetails(OperacjaFinansowa of)
        {
            return new OperacjaFinansowaDetails
            {
                Id = of.Id,
                RejestrFinansowyId = of.RejestrFinansowyId,
                RodzajOperacji = of.RodzajOperacji,
                NumerWewnetrznyPrefix = of.NumerWewnetrznyPrefix,
                NumerWewnetrznyNumer = of.NumerWewnetrznyNumer.ToString(),
                NumerWewnetrznySuffix = of.NumerWewnetrznySuffix,
                NumerWewnetrzny = of.NumerWewnetrzny,
                DataOperacji = of.DataOperacji,
                DataKsiegowania = of.DataKsiegowania,
                Kwota = of.Kwota,
                KwotaVAT = of.KwotaVAT,
                KontrahentId = of.KontrahentId,
                Opis = of.Opis ?? "",
                Tytulem = of.Tytulem,
                BezDanychKontrahenta = of.BezDanychKontrahenta,
                Rozliczono = of.Rozliczono
            };
        }

        /// <summary>
        /// Sprzedaż z podanych dokumentów zsumowana według nazwy pozycji; pozycje korygowane (stan przed korektą) odejmują się.
        /// </summary>
        public ReportSprzedazWgAsortymentu ReportSprzedazWgAsortymentu(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                var pozycje = ctx.DokumentPozycja.Where(w => ids.Contains(w.DokumentId))
                    .Select(s => new { s.Nazwa, s.Ilosc, s.WartoscNetto, s.WartoscBrutto, znak = s.DokumentPozycjaKorygowanaId == null ? 1m : -1m }).ToList();
                return new ReportSprzedazWgAsortymentu
                {
                    Details = pozycje.GroupBy(g => g.Nazwa ?? "").OrderBy(o => o.Key).Select(g => new ReportSprzedazWgAsortymentu.SprzedazWgAsortymentuLine
                    {
                        AsortymentNazwa = g.Key,
                        AsortymentIlosc = g.Sum(s => s.znak * s.Ilosc),
                        WartoscNetto = g.Sum(s => s.znak * s.WartoscNetto),
                        WartoscBrutto = g.Sum(s => s.znak * s.WartoscBrutto)
                    }).ToList()
                };
            }
        }

        /// <summary>
        /// Sprzedaż z podanych dokumentów zsumowana według nazwy kontrahenta: liczba dokumentów i ich wartości.
        /// </summary>
        public ReportSprzedazWgKontrahenta ReportSprzedazWgKontrahenta(int[] ids)
        {
            using (var ctx = CreateDbContext())
            {
                var dokumenty = ctx.Dokument.Where(w => ids.Contains(w.Id)).Select(s => new { s.KontrahentaNazwa, s.WartoscNetto, s.WartoscBrutto }).ToList();
                return new ReportSprzedazWgKontrahenta
                {
                    Details = dokumenty.GroupBy(g => g.KontrahentaNazwa ?? "").OrderBy(o => o.Key).Select(g => new ReportSprzedazWgKontrahenta.SprzedazWgKontrahentaLine
                    {
                        KontrahentNazwa = g.Key,
                        Ilosc = g.Count(),
                        WartoscNetto = g.Sum(s => s.WartoscNetto),
                        WartoscBrutto = g.Sum(s => s.WartoscBrutto)
                    }).ToList()
                };
            }
        }
    }
}
