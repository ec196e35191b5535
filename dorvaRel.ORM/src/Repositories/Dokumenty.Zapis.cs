/*
 * Writes changes to stored documents: KSeF status changes (issued, error, offline), bulk payment
 * flags, a payment-link attribute, the e-invoice XML image, a full update of a document with its
 * positions and attributes, and deletion. Most methods open their own context with
 * CreateDbContext, load one row by Id with Single (which throws when no row matches), change it
 * and call SaveChanges. The bulk and link methods use CreateDbContext(false) and send SQL through
 * ExecuteSqlCommand without loading entities. UpdateDokument syncs its child rows in a fixed
 * order: update or remove existing rows, add new ones, recompute totals, save, then copy the
 * totals back to the caller's object.
 */
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Ogolne;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    public partial class Dokumenty : BaseRepository
    {
        /// <summary>
        /// Status and environment are always overwritten. Each optional value is written only when
        /// non-empty, so passing null or "" keeps what is already stored.
        /// </summary>
        public void OznaczDokumentJakoWystawionyWKSeF(int id, string srodowiskoKSeF,
                                                      string numerKSeF = null, string numerRefSesjiKSeF = null,
                                                      string numerRefDokumentuKSeF = null, string skrotDokumentu = null,
                                                      bool? trybOffline = null)
        {
            using (var ctx = CreateDbContext())
            {
                var dokument = ctx.Dokument.Where(w => w.Id == id).Single();

                dokument.StatusKSeF = "1"; // Wystawiona
                dokument.SrodowiskoKSeF = srodowiskoKSeF;

                if (!String.IsNullOrEmpty(numerKSeF)) dokument.NumerKSeF = numerKSeF;
                if (!String.IsNullOrEmpty(numerRefSesjiKSeF)) dokument.NumerRefSesjiKSeF = numerRefSesjiKSeF;
                if (!String.IsNullOrEmpty(numerRefDokumentuKSeF)) dokument.NumerRefDokKSeF = numerRefDokumentuKSeF;
                if (!String.IsNullOrEmpty(skrotDokumentu)) dokument.HashObrazuXMLKSeF = skrotDokumentu;
                // A KSeF number ends an earlier error state: if OznaczDokumentJakoBlednyWKSeF
                // stored a bad-image hash H, a later call with numerKSeF "X" resets H to "".
                // Without a number the hash stays.
                if (!String.IsNullOrEmpty(numerKSeF) && !String.IsNullOrEmpty(dokument.HashBlednegoObrazuXMLKSeF))
                    dokument.HashBlednegoObrazuXMLKSeF = "";

                // A null trybOffline leaves the stored flag as it is; false clears it.
                if (trybOffline.HasValue) dokument.TrybOfflineKSeF = trybOffline.Value;

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Marks the document as rejected and records the environment. The hash of the failing
        /// image is kept only for the first failure.
        /// </summary>
        public void OznaczDokumentJakoBlednyWKSeF(int id, string srodowiskoKSeF, string invoiceHash = null)
        {
            using (var ctx = CreateDbContext())
            {
                var dokument = ctx.Dokument.Where(w => w.Id == id).Single();

                dokument.StatusKSeF = "B"; // Blad
                dokument.SrodowiskoKSeF = srodowiskoKSeF;

                // Only an empty stored hash is replaced, so repeated failures keep the first
                // recorded hash. When invoiceHash is null and nothing is stored, the field stays
                // empty.
                if (String.IsNullOrEmpty(dokument.HashBlednegoObrazuXMLKSeF)) dokument.HashBlednegoObrazuXMLKSeF = invoiceHash;

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Sets only the offline flag; StatusKSeF and the KSeF numbers are not touched.
        /// </summary>
        public void OznaczDokumentJakoOfflineWKSeF(int id)
        {
            using (var ctx = CreateDbContext())
            {
                var dokument = ctx.Dokument.Where(w => w.Id == id).Single();

                dokument.TrybOfflineKSeF = true;

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// One UPDATE covers all ids, with no entities loaded or tracked. The ids are joined into
        /// the IN list, e.g. {3, 7} gives "IN (3, 7)", so the array must hold at least one id to
        /// form a valid statement. DefaultDBSchema supplies the bracketed schema name.
        /// </summary>
        public void OznaczDokumentJakoOplaconyByIdsNative(int[] ids)
        {
            using (var ctx = CreateDbContext(false))
            {
                ctx.Database.ExecuteSqlCommand("UPDATE [" + DefaultDBSchema + "].[Dokument] SET Zaplacono=1 WHERE Id IN (" + String.Join(", ", ids) + ")");
            }
        }

        /// <summary>
        /// Same id list as the method above; only the payment date travels as a SQL parameter.
        /// </summary>
        public void OznaczDokumentJakoOplaconyZDataZaplatyByIdsNative(int[] ids, DateTime dataZaplaty)
        {
            using (var ctx = CreateDbContext(false))
            {
                ctx.Database.ExecuteSqlCommand("UPDATE [" + DefaultDBSchema + "].[Dokument] SET Zaplacono=1, DataZaplaty=@DataZaplaty WHERE Id IN (" + String.Join(", ", ids) + ")",
                                                new SqlParameter("@DataZaplaty", dataZaplaty));
            }
        }

        /// <summary>
        /// The T-SQL batch first checks the link length against 250 characters. It then finds the
        /// attribute type: the Slownik row with code PSPLINK (compared in upper case) under the
        /// header with code ATRYBUTY_DOKUMENTOW. Finally it inserts or updates the AtrybutEncji row
        /// for this type, entity type 'D' and document Id, so each document keeps at most one such
        /// row.
        /// </summary>
        public void UtworzLinkPlatniczy(int id, string paymentLink)
        {
            using (var ctx = CreateDbContext(false))
            {
                ctx.Database.ExecuteSqlCommand(
@"
    IF (LEN(@PaymentLink) > 250)
       RAISERROR (N'Utworzony link przekracza dozwolony rozmiar (250).',16,1);

   DECLARE @typAtrybutuId int
   SELECT @typAtrybutuId = s.Id FROM [Slownik] s INNER JOIN [SlownikNaglowek] sn ON s.[SlownikNaglowekId] = sn.[Id]  WHERE (sn.[Kod] = 'ATRYBUTY_DOKUMENTOW') AND (UPPER(s.[Kod]) = 'PSPLINK')

    IF (@typAtrybutuId IS NULL)
       RAISERROR (N'Brak definicji atrybutu dokumentów o kodzie PSPLink w słowniku.',16,1);

   IF NOT EXISTS ( SELECT * FROM [AtrybutEncji] WHERE (TypAtrybutuId = @typAtrybutuId) AND ([TypEncji] = 'D') AND ([EncjaId] = @Id) )
   BEGIN
       INSERT INTO [AtrybutEncji] (TypAtrybutuId, TypEncji, EncjaId, Wartosc) VALUES (@typAtrybutuId, 'D', @Id, @PaymentLink)
   END
   ELSE
   BEGIN
      UPDATE [AtrybutEncji] SET [Wartosc] = @PaymentLink WHERE ([TypAtrybutuId] = @typAtrybutuId) AND ([TypEncji] = 'D') AND ([EncjaId] = @Id)
   END  
",
                                                new SqlParameter("@PaymentLink", paymentLink), new SqlParameter("@Id", id));
            }
        }

        /// <summary>
        /// Replaces the stored XML image and its hash. It refuses documents that already have a
        /// KSeF number or whose image came from import.
        /// </summary>
        public void UpdateDokumentObrazXML(DokumentDetails dd, string statusKSeF = null)
        {
            using (var ctx = CreateDbContext())
            {
                var entity = ctx.Dokument.Where(w => w.Id == dd.Id).Single();

                if (!String.IsNullOrEmpty(entity.NumerKSeF))
                    throw new Exception("Nie można zapisać nowego obrazu e-Faktury dla dokumentu z przypisanym numer KSeF e-Faktury.");
                else if (entity.ImportKSeF)
                    throw new Exception("Nie można zapisać nowego obrazu e-Faktury dla dokumentu, ponieważ obraz e-Faktury pochodzi z importu.");

                entity.ObrazXMLKSeF = dd.ObrazXMLKSeF;
                entity.HashObrazuXMLKSeF = dd.HashObrazuXMLKSeF;

                // A status is optional. When given, it is written to both the entity and dd, so
                // the caller's object matches the stored row.
                if (!String.IsNullOrEmpty(statusKSeF))
                {
                    entity.StatusKSeF = dd.StatusKSeF = statusKSeF;

                    // Going back to "0" clears the number, both references and the environment to
                    // "". The offline flag becomes null rather than false, so no data from an
                    // earlier submission stays with the pending document.
                    if (statusKSeF == "0") // Oczekuje
                    {
                        entity.NumerKSeF = dd.NumerKSeF = "";
                        entity.NumerRefSesjiKSeF = dd.NumerRefSesjiKSeF = "";
                        entity.NumerRefDokKSeF = dd.NumerRefDokKSeF = "";
                        entity.SrodowiskoKSeF = dd.SrodowiskoKSeF = "";
                        entity.TrybOfflineKSeF = dd.TrybOfflineKSeF = null;
                    }
                }

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Overwrites every header field of the stored document from dd. Null strings become "" for
        /// the fields coalesced below; the other fields are copied as given, null included.
        /// </summary>
        public void UpdateDokument(DokumentDetails dd)
        {
            using (var ctx = CreateDbContext())
            {
                var entity = ctx.Dokument.Where(w => w.Id == dd.Id).Single();

                entity.TypDokumentuId = dd.TypDokumentuId;
                entity.TytulDokumentu = dd.TytulDokumentu ?? String.Empty;
                // The number part comes from GetDokumentNumerWewnetrznyAutoNumer. The full number
                // below is always rebuilt from the stored prefix, number and suffix.
                entity.NumerWewnetrznyNumer = GetDokumentNumerWewnetrznyAutoNumer(dd, true);
                entity.NumerWewnetrznyPrefix = dd.NumerWewnetrznyPrefix ?? String.Empty;
                entity.NumerWewnetrznySuffix = dd.NumerWewnetrznySuffix ?? String.Empty;
                // E.g. prefix "FV/", number "12" and suffix "/A" give "FV/12/A".
                entity.NumerWewnetrzny = entity.NumerWewnetrznyPrefix + entity.NumerWewnetrznyNumer + entity.NumerWewnetrznySuffix;
                entity.NumerZewnetrzny = dd.NumerZewnetrzny ?? String.Empty;
                entity.NumerKSeF = dd.NumerKSeF;
                entity.DataWystawieniaDokumentu = dd.DataWystawieniaDokumentu;
                entity.MiejsceWystawieniaDokumentu = dd.MiejsceWystawieniaDokumentu ?? String.Empty;
                entity.DataOperacjiGospodarczej = dd.DataOperacjiGospodarczej;

                entity.KontrahentId = dd.KontrahentId;
                entity.KontrahentaNazwa = dd.KontrahentNazwa ?? String.Empty;
                entity.KontrahentImie = dd.KontrahentImie;
                entity.KontrahentNazwisko = dd.KontrahentNazwisko;
                entity.KontrahentNip = dd.KontrahentNip ?? String.Empty;
                entity.KontrahentNipEU = dd.KontrahentNipEU;
                entity.KontrahentNipTyp = dd.KontrahentNipTyp;
                entity.KontrahentRola = dd.KontrahentRola;

                // The address is created when missing so its fields can be set. If dd has no
                // address, the entity keeps its current address (or this new empty one).
                if (entity.KontrahentAdres == null) entity.KontrahentAdres = new Adres();
                if (dd.KontrahentAdres != null)
                {
                    entity.KontrahentAdres.KodPocztowy = dd.KontrahentAdres.KodPocztowy ?? String.Empty;
                    entity.KontrahentAdres.Miejscowosc = dd.KontrahentAdres.Miejscowosc ?? String.Empty;
                    entity.KontrahentAdres.NrDomu = dd.KontrahentAdres.NumerDomu ?? String.Empty;
                    entity.KontrahentAdres.NrLokalu = dd.KontrahentAdres.NumerLokalu ?? String.Empty;
                    entity.KontrahentAdres.PanstwoId = dd.KontrahentAdres.PanstwoId;
                    entity.KontrahentAdres.Poczta = dd.KontrahentAdres.Poczta ?? String.Empty;
                    entity.KontrahentAdres.Ulica = dd.KontrahentAdres.Ulica ?? String.Empty;
                    entity.KontrahentAdres.Wojewodztwo = dd.KontrahentAdres.Wojewodztwo ?? String.Empty;
                    entity.KontrahentAdres.Powiat = dd.KontrahentAdres.Powiat ?? String.Empty;
                    entity.KontrahentAdres.Gmina = dd.KontrahentAdres.Gmina ?? String.Empty;

                    entity.KontrahentAdres.Uproszczony = dd.KontrahentAdres.Uproszczony;
                    entity.KontrahentAdres.AdresUprLinia1 = dd.KontrahentAdres.AdresUprLinia1 ?? String.Empty;
                    entity.KontrahentAdres.AdresUprLinia2 = dd.KontrahentAdres.AdresUprLinia2 ?? String.Empty;
                }

                entity.Odebral = dd.Odebral ?? String.Empty;
                entity.Wystawil = dd.Wystawil ?? String.Empty;
                entity.Uwagi = dd.Uwagi ?? String.Empty;
                entity.WalutaSymbol = dd.WalutaSymbol;

                entity.RodzajOperacjiGospodarczejId = dd.RodzajOperacjiGospodarczejId;
                entity.OznaczenieFakturyId = dd.OznaczenieFakturyId;
                entity.AdnotacjaPrawna = dd.AdnotacjaPrawna;

                entity.DokumentKorygowanyId = dd.DokumentKorygowanyId;
                entity.PrzyczynaKorekty = dd.PrzyczynaKorekty;

                entity.DokumentKorygowanyNumer = dd.DokumentKorygowanyNumer;
                entity.DokumentKorygowanyNumerKSeF = dd.DokumentKorygowanyNumerKSeF;
                entity.DokumentKorygowanyDataWystawienia = dd.DokumentKorygowanyDataWystawienia;

                entity.DokumentPowiazanyId = dd.DokumentPowiazanyId;

                entity.SkutekMagazynowy = dd.SkutekMagazynowy;
                entity.NiePodlegaKsiegowaniu = dd.NiePodlegaKsiegowaniu;
                entity.NieOdliczajVAT = dd.NieOdliczajVAT;
                entity.KsiegujNaPozycji = dd.KsiegujNaPozycji;
                entity.MetodaKasowa = dd.MetodaKasowa;
                entity.MPP = dd.MPP;

                // Runs before the position merge below, which reads dd.PozycjeKorygowane. It is
                // skipped for imported documents.
                if (!dd.ImportKSeF) UzupelnijPozycjeKorygowane(dd);

                // Walks the stored positions from the last index down. Removing a row can shrink
                // the collection, and going backwards keeps the indexes still to be visited valid.
                for (int ipos = entity.DokumentPozycja.Count - 1; ipos >= 0; ipos--)
                {
                    DokumentPozycja dPos = entity.DokumentPozycja.ElementAt(ipos);
                    // Regular and correcting positions are searched together by Id.
                    // SingleOrDefault throws if two of them carry the same Id; no match means the
                    // position was dropped and is deleted.
                    var dpUpdated = dd.Pozycje.Union(dd.PozycjeKorygowane).Where(w => w.Id == dPos.Id).SingleOrDefault();

                    if (dpUpdated != null)
                    {
                        dPos.AsortymentId = dpUpdated.AsortymentId;
                        dPos.Nazwa = dpUpdated.Nazwa;
                        dPos.PKWIU = dpUpdated.PKWIU;
                        dPos.JednostkaMiaryId = dpUpdated.JednostkaMiaryId;
                        // The unit's display text is copied from the dictionary. Single throws if
                        // JednostkaMiaryId points to no Slownik row.
                        dPos.JednostkaMiary = ctx.Slownik.Where(wJM => wJM.Id == dpUpdated.JednostkaMiaryId).Select(sJM => sJM.Wartosc).Single();
                        dPos.Ilosc = dpUpdated.Ilosc;
                        dPos.StawkaVatId = dpUpdated.StawkaVatId;
                        // Reset first so that clearing the rate id also clears the stored value.
                        // Otherwise the value is derived from the rate id and its dictionary text.
                        dPos.StawkaVat = null;
                        if (dpUpdated.StawkaVatId != null)
                        {
                            var stawkaVatName = ctx.Slownik.Where(w => w.Id == dpUpdated.StawkaVatId.Value).Select(s => s.Wartosc).Single();
                            dPos.StawkaVat = Models.Dokumenty.DokumentPozycja.GetStawkaVatValue(dpUpdated.StawkaVatId.Value, stawkaVatName);
                        }
                        dPos.CenaNabycia = dpUpdated.CenaNabycia;
                        dPos.CenaNetto = dpUpdated.CenaNetto;
                        dPos.CenaBrutto = dpUpdated.CenaBrutto;
                        dPos.WartoscNetto = dpUpdated.WartoscNetto;
                        dPos.WartoscBrutto = dpUpdated.WartoscBrutto;

                        dPos.DokumentPozycjaKorygowanaId = dpUpdated.DokumentPozycjaKorygowanaId;

                        dPos.MagazynZrodlowyId = dpUpdated.MagazynZrodlowyId;
                    }
                    else
                        ctx.DokumentPozycja.Remove(dPos);
                }

                // Only items flagged IsNew are inserted; the loop above handles the rest.
                foreach (var dpInserted in dd.Pozycje.Union(dd.PozycjeKorygowane).Where(w => w.IsNew))
                {
                    var dpNew = new DokumentPozycja();

                    dpNew.AsortymentId = dpInserted.AsortymentId;
                    dpNew.Nazwa = dpInserted.Nazwa;
                    dpNew.PKWIU = dpInserted.PKWIU;
                    dpNew.JednostkaMiaryId = dpInserted.JednostkaMiaryId;
                    dpNew.JednostkaMiary = ctx.Slownik.Where(wJM => wJM.Id == dpInserted.JednostkaMiaryId).Select(sJM => sJM.Wartosc).Single();
                    dpNew.Ilosc = dpInserted.Ilosc;
                    dpNew.StawkaVatId = dpInserted.StawkaVatId;
                    dpNew.StawkaVat = null;
                    if (dpInserted.StawkaVatId != null)
                    {
                        var stawkaVatName = ctx.Slownik.Where(w => w.Id == dpInserted.StawkaVatId.Value).Select(s => s.Wartosc).Single();
                        dpNew.StawkaVat = Models.Dokumenty.DokumentPozycja.GetStawkaVatValue(dpInserted.StawkaVatId.Value, stawkaVatName);
                    }
                    dpNew.CenaNabycia = dpInserted.CenaNabycia;
                    dpNew.CenaNetto = dpInserted.CenaNetto;
                    dpNew.CenaBrutto = dpInserted.CenaBrutto;
                    dpNew.WartoscNetto = dpInserted.WartoscNetto;
                    dpNew.WartoscBrutto = dpInserted.WartoscBrutto;

                    dpNew.DokumentPozycjaKorygowanaId = dpInserted.DokumentPozycjaKorygowanaId;

                    dpNew.MagazynZrodlowyId = dpInserted.MagazynZrodlowyId;

                    entity.DokumentPozycja.Add(dpNew);
                }

                // Sums the positions in the collection at this point, including those just added.
                // Correcting positions (with DokumentPozycjaKorygowanaId) count negative: a plain
                // position of 100 and a correcting one of 40 give 100 - 40 = 60.
                entity.WartoscNetto = entity.DokumentPozycja.Select(dp => dp.DokumentPozycjaKorygowanaId == null ? dp.WartoscNetto : Decimal.MinusOne * dp.WartoscNetto).Sum();
                entity.WartoscBrutto = entity.DokumentPozycja.Select(dp => dp.DokumentPozycjaKorygowanaId == null ? dp.WartoscBrutto : Decimal.MinusOne * dp.WartoscBrutto).Sum();

                entity.LiczOdCenBrutto = dd.LiczOdCenBrutto;

                entity.TerminPlatnosci = dd.TerminPlatnosci;
                entity.Zaplacono = dd.Zaplacono;
                entity.ZaplaconoKwota = dd.ZaplaconoKwota;
                entity.FormaPlatnosciId = dd.FormaPlatnosciId;
                entity.DataZaplaty = dd.DataZaplaty;

                entity.OdwrotneObciazenie = dd.OdwrotneObciazenie;
                entity.Samofakturowanie = dd.Samofakturowanie;
                entity.ProceduraMarzy = dd.ProceduraMarzy;
                entity.ZwolnienieVAT = dd.ZwolnienieVAT;

                entity.DaneFirmyId = dd.DaneFirmyId;

                entity.ObrazXMLKSeF = dd.ObrazXMLKSeF;
                // All KSeF fields, including status and number, are taken from dd as given, with
                // no checks like those in UpdateDokumentObrazXML.
                entity.StatusKSeF = dd.StatusKSeF;

                entity.NumerRefSesjiKSeF = dd.NumerRefSesjiKSeF;
                entity.HashObrazuXMLKSeF = dd.HashObrazuXMLKSeF;
                entity.NumerRefDokKSeF = dd.NumerRefDokKSeF;
                entity.SrodowiskoKSeF = dd.SrodowiskoKSeF;
                entity.HashBlednegoObrazuXMLKSeF = dd.HashBlednegoObrazuXMLKSeF;
                entity.TrybOfflineKSeF = dd.TrybOfflineKSeF;

                entity.ImportKSeF = dd.ImportKSeF;

                // Attributes follow the same pattern as positions: stored rows for this document
                // matched by Id in dd.Atrybuty are updated, and unmatched ones are removed.
                var atrybutyId = ctx.AtrybutEncji.Where(w => w.TypEncji == "D" && w.EncjaId == entity.Id).ToList();
                for (int i = atrybutyId.Count - 1; i >= 0; i--)
                {
                    var attrId = atrybutyId.ElementAt(i);
                    // SingleOrDefault throws if dd.Atrybuty holds two items with this Id.
                    var dAttrId = dd.Atrybuty.Where(w => w.Id == attrId.Id).SingleOrDefault();
                    if (dAttrId != null)
                    {
                        attrId.TypAtrybutuId = dAttrId.TypAtrybutuId;
                        attrId.Wartosc = dAttrId.Wartosc ?? String.Empty;
                    }
                    else
                        ctx.AtrybutEncji.Remove(attrId);
                }

                // New attributes take their entity type from the dd item, but EncjaId is always
                // set to the document's Id.
                foreach (var dAttrNoId in dd.Atrybuty.Where(w => w.IsNew))
                {
                    var attrNew = new AtrybutEncji();
                    attrNew.TypEncji = dAttrNoId.TypEncji;
                    attrNew.EncjaId = dd.Id;
                    attrNew.TypAtrybutuId = dAttrNoId.TypAtrybutuId;
                    attrNew.Wartosc = dAttrNoId.Wartosc ?? String.Empty;
                    ctx.AtrybutEncji.Add(attrNew);
                }

                // One SaveChanges commits the header, position and attribute changes together.
                ctx.SaveChanges();

                // Totals are computed here rather than supplied by the caller, so they are copied
                // back to dd after saving.
                dd.WartoscBrutto = entity.WartoscBrutto;
                dd.WartoscNetto = entity.WartoscNetto;
            }
        }

        /// <summary>
        /// An unknown id does nothing. An existing document is removed only when no other document
        /// corrects it or links to it.
        /// </summary>
        public void DeleteDokument(int id)
        {
            using (var ctx = CreateDbContext())
            {
                var entity = ctx.Dokument.Where(zk => zk.Id == id).SingleOrDefault();
                if (entity != null)
                {
                    // The w.Id != id condition means a document pointing at itself does not block
                    // its own deletion.
                    if (ctx.Dokument.Where(w => w.Id != id && w.DokumentKorygowanyId == id).Any())
                        throw new Exception("Nie można usunąć dokumentu, gdyż jest powiązany z innym dokumentem korekty.");
                    if (ctx.Dokument.Where(w => w.Id != id && w.DokumentPowiazanyId == id).Any())
                        throw new Exception("Nie można usunąć dokumentu, gdyż jest powiązny z innym dokumentem.");

                    ctx.Dokument.Remove(entity);
                    // Attributes are tied to the document by TypEncji "D" and EncjaId. They are
                    // removed in the same SaveChanges as the document, so both deletions commit
                    // together.
                    ctx.AtrybutEncji.RemoveRange(ctx.AtrybutEncji.Where(w => w.TypEncji == "D" && w.EncjaId == entity.Id));
                }
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Loads the contractor through the shared repository instance, not through a context of
        /// its own. It copies the address with TypAdresuKod "G" into dd.KontrahentAdres, which must
        /// not be null.
        /// </summary>
        public void GetSetKontrahentAdresGlowny(DokumentDetails dd, int kontrahentId)
        {
            var kontrahent = dorvaRelRepository.Instance.Kontrahenci.GetKontrahentById(kontrahentId);

            if (kontrahent != null)
            {
                // SingleOrDefault throws if the contractor has more than one such address. With
                // none, or with no contractor, dd is left unchanged.
                var kontrahentAdresGlowny = kontrahent.Adresy.Where(w => w.TypAdresuKod == "G").SingleOrDefault();
                if (kontrahentAdresGlowny != null)
                    dd.KontrahentAdres.CopyFrom(kontrahentAdresGlowny);
            }
        }
    }
}
