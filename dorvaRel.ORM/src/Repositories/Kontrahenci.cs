/*
 * Reads and writes contractor records in the Kontrahent table, together with their addresses,
 * contacts and the entity attributes stored under entity type "K". Every method opens its own
 * context through CreateDbContext and disposes it before returning, so no tracked state carries
 * over between calls. LINQ searches return list or chooser models, while the Native methods run
 * raw SQL against DefaultDBSchema and return matching contractor ids. Inserts go through
 * AddKontrahent, which wraps AddKontrahentBase in a retrying strategy on Azure. UpdateKontrahent
 * expects the address ids that GetKontrahentById puts into its address models.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Adresy;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.ORM.Repositories;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
	/// <summary>
	/// Repository over contractor tables; the only outside state it reads is the inherited
	/// DefaultDBSchema and dorvaRelRepository.IsAzureDatabase.
	/// </summary>
	public class Kontrahenci : BaseRepository
	{
		/// <summary>
		/// Returns only the name column, or null when no row has this id.
		/// </summary>
		public string GetKontrahentNazwaById(int id)
		{
			using (var ctx = CreateDbContext())
			{
				return ctx.Kontrahent.Where(w => w.Id == id).Select(s => s.Nazwa).SingleOrDefault();
			}
		}

		/// <summary>
		/// Reports clashes of code, NIP, REGON or PESEL with any other contractor; rows with
		/// kontrahentId are excluded, so an edited record never collides with itself, and an id
		/// that matches no row checks against all rows.
		/// </summary>
		public bool CheckUniqueKeys(int kontrahentId, string kod, string nip, string regon, string pesel, out bool kodExists, out bool nipExists, out bool regonExists, out bool peselExists)
		{
			// Out parameters are reset first so that a key skipped as null or empty reports no
			// clash.
			kodExists = false;
			nipExists = false;
			regonExists = false;
			peselExists = false;

			using (var ctx = CreateDbContext())
			{
				// Empty keys are not looked up, so two contractors with no NIP, for example, do
				// not count as duplicates.
				if (!string.IsNullOrEmpty(kod))
				{
					kodExists = ctx.Kontrahent.Where(w => w.Id != kontrahentId && w.Kod == kod).Any();
				}
				if (!string.IsNullOrEmpty(nip))
				{
					nipExists = ctx.Kontrahent.Where(w => w.Id != kontrahentId && w.Nip == nip).Any();
				}
				if (!string.IsNullOrEmpty(regon))
				{
					regonExists = ctx.Kontrahent.Where(w => w.Id != kontrahentId && w.Regon == regon).Any();
				}
				if (!string.IsNullOrEmpty(pesel))
				{
					peselExists = ctx.Kontrahent.Where(w => w.Id != kontrahentId && w.Pesel == pesel).Any();
				}
			}

			// True when at least one checked key is already taken; the out flags tell the caller
			// which ones.
			return kodExists || nipExists || regonExists || peselExists;
		}

		/// <summary>
		/// Each by flag switches on its own filter, and the filters are ANDed, so a false flag
		/// makes its clause true and all flags false returns every contractor sorted by name.
		/// </summary>
		public List<KontrahentList> GetKontrahentListByParams(bool byNazwa = false, string nazwa = null, bool byKod = false, string kod = null, bool byNip = false, string nip = null, bool byKontakt = false, string kontakt = null, bool byUwagi = false, string uwagi = null, bool byAny = false, string any = null, bool byAtrybut = false, int[] atrybutIds = null, int? take = null)
		{
			// A null attribute list becomes an empty array so the query's Contains and Any calls
			// work on a sequence.
			atrybutIds = atrybutIds ?? new int[0];
			using (var ctx = CreateDbContext())
			{
				// byAny matches the text in name, code, NIP or comment; byKontakt needs at least
				// one contact whose value contains it; byAtrybut needs at least one "K" attribute
				// whose type id is in atrybutIds, so with an empty array no row passes.
				var postList = from k in ctx.Kontrahent
							   let atrybuty = from ae in ctx.AtrybutEncji
											  where ae.TypEncji == "K"
											  && ae.EncjaId == k.Id
											  && atrybutIds.Contains(ae.TypAtrybutuId) == true
											  select ae.TypAtrybutuId
							   where
								(!byAny || k.Nazwa.Contains(any) || k.Kod.Contains(any) || k.Nip.Contains(any) || k.Komentarz.Contains(any)) &&
								(!byNazwa || k.Nazwa.Contains(nazwa)) &&
								(!byKod || k.Kod.Contains(kod)) &&
								(!byNip || k.Nip.Contains(nip)) &&
								(!byKontakt || k.KontrahentKontakt.Where(w => w.Wartosc.Contains(kontakt)).Any()) &&
								(!byUwagi || k.Komentarz.Contains(uwagi)) &&
								(!byAtrybut || (atrybutIds.Any() && atrybuty.Any()))
							   orderby k.Nazwa
							   select new
							   {
								   k
							   };


				// Miejscowosc comes from the first address whose dictionary code is "G", and it is
				// null when the contractor has no such address.
				var q = (from o in postList
						 select new KontrahentList
						 {
							 Id = o.k.Id,
							 Kod = o.k.Kod,
							 Nazwa = o.k.Nazwa,
							 Imie = o.k.Imie,
							 Nazwisko = o.k.Nazwisko,
							 Nip = o.k.Nip,
							 NipEU = o.k.NipEU,
							 Miejscowosc = o.k.KontrahentAdres.Where(ka => ka.Slownik.Kod == "G").Select(x => x.Adres.Miejscowosc).FirstOrDefault(),
						 }).TakeIfNotNull(take).ToList();
				return q;
			}
		}

		/// <summary>
		/// Picks the contractor's EMAIL contacts ordered by CzyGlowny descending, so a contact
		/// marked as main comes first.
		/// </summary>
		public string GetKontrahentEmail(int kontrahentId)
		{
			// Returns an empty string when there is no email contact, and "" also replaces a null
			// value before trimming.
			string ret = "";
			using (var ctx = CreateDbContext())
			{
				var email = ctx.KontrahentKontakt.Where(w => w.KontahentId == kontrahentId && w.SlownikTypKontaktu.Kod == "EMAIL").OrderByDescending(o => o.CzyGlowny).FirstOrDefault();
				if (email != null)
				{
					ret = (email.Wartosc ?? "").Trim();
				}
			}
			return ret;
		}

		/// <summary>
		/// Unlike the list search, the enabled filters are ORed, so a row matches when any one of
		/// them matches; with every flag false the result is empty.
		/// </summary>
		public List<KontahentChooser> GetKontrahentChooserListByParams(bool byId = false, int id = -1, bool byNazwa = false, string nazwa = null, bool byKod = false, string kod = null, bool byNip = false, string nip = null, bool byRegon = false, string regon = null, int? take = null)
		{
			using (var ctx = CreateDbContext())
			{
				// The NIP filter accepts the text inside Nip, inside NipEU (or "" + Nip when NipEU
				// is null), inside "PL" + Nip, or inside Nip with hyphens and spaces removed; e.g.
				// nip "123-45 6" becomes "123456" and is compared with the stripped stored value.
				var postList = (from k in ctx.Kontrahent
								where
								 ((byId && k.Id == id) ||
								 (byNazwa && k.Nazwa.Contains(nazwa)) ||
								 (byKod && k.Kod.Contains(kod)) ||
								 (byNip && (k.Nip.Contains(nip) || (k.NipEU ?? "" + k.Nip ?? "").Contains(nip) || ("PL" + k.Nip ?? "").Contains(nip) || k.Nip.Replace("-", "").Replace(" ", "").Contains(nip.Replace("-", "").Replace(" ", "")))) ||
								 (byRegon && k.Regon.Contains(regon)))
								 orderby k.Nazwa
								 select new
								 {
									 k
								 });

				// Same projection as the list search plus Pesel, Regon and the active VAT payer
				// flag.
				var q = (from o in postList
						 select new KontahentChooser
						 {
							 Id = o.k.Id,
							 Kod = o.k.Kod,
							 Nazwa = o.k.Nazwa,
							 Imie = o.k.Imie,
							 Nazwisko = o.k.Nazwisko,
							 Nip = o.k.Nip,
							 NipEU = o.k.NipEU,
							 Pesel = o.k.Pesel,
							 Regon = o.k.Regon,
							 Miejscowosc = o.k.KontrahentAdres.Where(ka => ka.Slownik.Kod == "G").Select(x => x.Adres.Miejscowosc).FirstOrDefault(),
							 PodatnikVATCzynny = o.k.PodatnikVATCzynny
						 }).TakeIfNotNull(take).ToList();
				return q;
			}
		}

		/// <summary>
		/// On Azure the insert runs under SqlAzureExecutionStrategy, which can call
		/// AddKontrahentBase again after a transient failure; each attempt opens a new context and
		/// transaction.
		/// </summary>
		public void AddKontrahent(KontrahentDetails kd)
		{
			if (dorvaRelRepository.IsAzureDatabase)
			{
				var executionStrategy = new System.Data.Entity.SqlServer.SqlAzureExecutionStrategy();
				executionStrategy.Execute(() => { AddKontrahentBase(kd); });
			}
			else
			{
				AddKontrahentBase(kd);
			}
		}

		/// <summary>
		/// Inserts a contractor with its addresses, contacts and attributes inside one transaction
		/// and writes the new id back into kd.Id.
		/// </summary>
		public void AddKontrahentBase(KontrahentDetails kd)
		{
			using (var ctx = CreateDbContext())
			{
				using (var tran = ctx.Database.BeginTransaction())
				{
					try
					{
						// Null text fields are stored as empty strings; NipEU, NrEORI, Imie,
						// Nazwisko and the bank account fields are copied as given.
						var newKontrahent = new ORM.Kontrahent();
						newKontrahent.Kod = kd.Kod ?? string.Empty;
						newKontrahent.TypKontrahentaId = kd.TypKontrahentaId;
						newKontrahent.Komentarz = kd.Komentarz ?? string.Empty;
						newKontrahent.Nip = kd.Nip ?? string.Empty;
						newKontrahent.NipEU = kd.NipEU;
						newKontrahent.Pesel = kd.Pesel ?? string.Empty;
						newKontrahent.Regon = kd.Regon ?? string.Empty;
						newKontrahent.Nazwa = kd.Nazwa ?? string.Empty;
						newKontrahent.NazwaSkrocona = kd.NazwaSkrocona ?? string.Empty;
						newKontrahent.CzyDostawca = kd.CzyDostawca;
						newKontrahent.CzyOdbiorca = kd.CzyOdbiorca;
						newKontrahent.PodatnikVATCzynny = kd.PodatnikVATCzynny;
						newKontrahent.ZgodaPrzetwarzanieDanychOs = kd.ZgodaPrzetwarzanieDanychOs;
						newKontrahent.ZgodaPrzetwarzanieDanychOsMarketing = kd.ZgodaPrzetwarzanieDanychOsMarketing;
						newKontrahent.ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna = kd.ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna;
						newKontrahent.NrEORI = kd.NrEORI;
						newKontrahent.Imie = kd.Imie;
						newKontrahent.Nazwisko = kd.Nazwisko;
						newKontrahent.RachunekBankowy = kd.RachunekBankowy;
						newKontrahent.RachunkiBankowe = kd.RachunkiBankowe;

						// Each input address becomes a new Adres row plus a KontrahentAdres link
						// carrying its address type; kd.Adresy, kd.Kontakty and kd.Atrybuty must
						// not be null.
						foreach (var ka in kd.Adresy)
						{
							var adres = new ORM.Adres();
							adres.KodPocztowy = ka.KodPocztowy;
							adres.Miejscowosc = ka.Miejscowosc;
							adres.NrDomu = ka.NumerDomu;
							adres.NrLokalu = ka.NumerLokalu;
							adres.PanstwoId = ka.PanstwoId;
							adres.Poczta = ka.Poczta;
							adres.Ulica = ka.Ulica;
							adres.Wojewodztwo = ka.Wojewodztwo;
							adres.Powiat = ka.Powiat;
							adres.Gmina = ka.Gmina;
							adres.Uproszczony = ka.Uproszczony;
							adres.AdresUprLinia1 = ka.AdresUprLinia1;
							adres.AdresUprLinia2 = ka.AdresUprLinia2;
							newKontrahent.KontrahentAdres.Add(new ORM.KontrahentAdres() { TypAdresuId = ka.TypAdresuId, Kontrahent = newKontrahent, Adres = adres });
						}

						foreach (var k in kd.Kontakty)
						{
							var newKontakt = new ORM.KontrahentKontakt();
							newKontakt.TypKontaktuId = k.TypKontaktuId;
							newKontakt.Wartosc = k.Wartosc ?? string.Empty;
							newKontakt.CzyGlowny = k.CzyGlowny;
							newKontrahent.KontrahentKontakt.Add(newKontakt);
						}

						ctx.Kontrahent.Add(newKontrahent);
						// The first save lets the database assign the contractor id, which the
						// attribute rows need, because they refer to it only through EncjaId.
						ctx.SaveChanges();

						// The caller's object receives the generated id.
						kd.Id = newKontrahent.Id;

						foreach (var ae in kd.Atrybuty)
						{
							var newAe = new AtrybutEncji();
							newAe.TypEncji = ae.TypEncji;
							newAe.EncjaId = newKontrahent.Id;
							newAe.TypAtrybutuId = ae.TypAtrybutuId;
							newAe.Wartosc = ae.Wartosc ?? string.Empty;
							ctx.AtrybutEncji.Add(newAe);
						}

						// Second save for the attributes; both saves become permanent only on
						// Commit, and an exception leaves the transaction uncommitted when it is
						// disposed.
						ctx.SaveChanges();

						tran.Commit();
					}
					catch (Exception)
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Loads the contractor by kd.Id and does nothing when it is missing. Scalars are copied as
		/// given, without the empty-string defaults used on insert, and everything is saved in one
		/// SaveChanges call.
		/// </summary>
		public void UpdateKontrahent(KontrahentDetails kd)
		{
			using (var ctx = CreateDbContext())
			{
				var entity = ctx.Kontrahent.Where(w => w.Id == kd.Id).SingleOrDefault();
				if (entity != null)
				{
					entity.Kod = kd.Kod;
					entity.TypKontrahentaId = kd.TypKontrahentaId;
					entity.Komentarz = kd.Komentarz;
					entity.Nip = kd.Nip;
					entity.NipEU = kd.NipEU;
					entity.Pesel = kd.Pesel;
					entity.Regon = kd.Regon;
					entity.Nazwa = kd.Nazwa;
					entity.NazwaSkrocona = kd.NazwaSkrocona;
					entity.CzyDostawca = kd.CzyDostawca;
					entity.CzyOdbiorca = kd.CzyOdbiorca;
					entity.PodatnikVATCzynny = kd.PodatnikVATCzynny;
					entity.ZgodaPrzetwarzanieDanychOs = kd.ZgodaPrzetwarzanieDanychOs;
					entity.ZgodaPrzetwarzanieDanychOsMarketing = kd.ZgodaPrzetwarzanieDanychOsMarketing;
					entity.ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna = kd.ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna;
					entity.NrEORI = kd.NrEORI;
					entity.Imie = kd.Imie;
					entity.Nazwisko = kd.Nazwisko;
					entity.RachunekBankowy = kd.RachunekBankowy;
					entity.RachunkiBankowe = kd.RachunkiBankowe;

					// Addresses marked IsNew are added. Others are looked up by ka.Id, which is
					// the Adres id as filled by GetKontrahentById, and overwritten. Existing
					// addresses absent from kd.Adresy are left in place.
					foreach (var ka in kd.Adresy)
					{
						if (ka.IsNew)
						{
							var adres = new ORM.Adres();
							adres.PanstwoId = ka.PanstwoId;
							adres.Miejscowosc = ka.Miejscowosc;
							adres.Poczta = ka.Poczta;
							adres.KodPocztowy = ka.KodPocztowy;
							adres.Ulica = ka.Ulica;
							adres.NrDomu = ka.NumerDomu;
							adres.NrLokalu = ka.NumerLokalu;
							adres.Wojewodztwo = ka.Wojewodztwo;
							adres.Powiat = ka.Powiat;
							adres.Gmina = ka.Gmina;
							adres.Uproszczony = ka.Uproszczony;
							adres.AdresUprLinia1 = ka.AdresUprLinia1;
							adres.AdresUprLinia2 = ka.AdresUprLinia2;
							entity.KontrahentAdres.Add(new ORM.KontrahentAdres() { TypAdresuId = ka.TypAdresuId, KontrahentId = kd.Id, Adres = adres });
						}
						else
						{
							var a = ctx.Adres.Where(w => w.Id == ka.Id).SingleOrDefault();
							if (a != null)
							{
								a.PanstwoId = ka.PanstwoId;
								a.Miejscowosc = ka.Miejscowosc;
								a.Poczta = ka.Poczta;
								a.KodPocztowy = ka.KodPocztowy;
								a.Ulica = ka.Ulica;
								a.NrDomu = ka.NumerDomu;
								a.NrLokalu = ka.NumerLokalu;
								a.Wojewodztwo = ka.Wojewodztwo;
								a.Powiat = ka.Powiat;
								a.Gmina = ka.Gmina;
								a.Uproszczony = ka.Uproszczony;
								a.AdresUprLinia1 = ka.AdresUprLinia1;
								a.AdresUprLinia2 = ka.AdresUprLinia2;
							}
						}
					}

					// Contacts are synchronised with kd.Kontakty by id: matched rows are updated
					// and unmatched rows are removed.
					var ktr = entity.KontrahentKontakt;
					// Walks from the last item to the first so that a removal which shrinks the
					// collection does not shift the items still to visit.
					for (int i = ktr.Count - 1; i >= 0; i--)
					{
						var ktp = ktr.ElementAt(i);
						var upd = kd.Kontakty.Where(w => w.Id == ktp.Id).SingleOrDefault();
						if (upd != null)
						{
							ktp.TypKontaktuId = upd.TypKontaktuId;
							ktp.Wartosc = upd.Wartosc ?? string.Empty;
							ktp.CzyGlowny = upd.CzyGlowny;
						}
						else
						{
							ctx.KontrahentKontakt.Remove(ktp);
						}
					}
					// IsNew contacts are appended after the sync loop, so the loop never sees them
					// and cannot delete them.
					var newAdresy = kd.Kontakty.Where(w => w.IsNew);
					foreach (var k in newAdresy)
					{
						var newKontakt = new ORM.KontrahentKontakt();
						newKontakt.TypKontaktuId = k.TypKontaktuId;
						newKontakt.Wartosc = k.Wartosc ?? string.Empty;
						newKontakt.CzyGlowny = k.CzyGlowny;
						entity.KontrahentKontakt.Add(newKontakt);
					}

					// Attributes are synchronised the same way against kd.Atrybuty, using the "K"
					// rows loaded into a list first.
					var ae = ctx.AtrybutEncji.Where(w => w.TypEncji == "K" && w.EncjaId == entity.Id).ToList();
					for (int i = ae.Count - 1; i >= 0; i--)
					{
						var aep = ae.ElementAt(i);
						var upd = kd.Atrybuty.Where(w => w.Id == aep.Id).SingleOrDefault();
						if (upd != null)
						{
							aep.TypAtrybutuId = upd.TypAtrybutuId;
							aep.Wartosc = upd.Wartosc ?? string.Empty;
						}
						else
						{
							ctx.AtrybutEncji.Remove(aep);
						}
					}
					// New attributes are linked through EncjaId set to kd.Id.
					var aenew = kd.Atrybuty.Where(w => w.IsNew);
					foreach (var k in aenew)
					{
						var newAe = new AtrybutEncji();
						newAe.TypEncji = k.TypEncji;
						newAe.EncjaId = kd.Id;
						newAe.TypAtrybutuId = k.TypAtrybutuId;
						newAe.Wartosc = k.Wartosc ?? string.Empty;
						ctx.AtrybutEncji.Add(newAe);
					}

					ctx.SaveChanges();
				}
			}
		}

		/// <summary>
		/// Removes the contractor and its "K" attributes in one SaveChanges call; an unknown id is
		/// ignored.
		/// </summary>
		public void DeleteKontrahent(int id)
		{
			using (var ctx = CreateDbContext())
			{
				var entity = ctx.Kontrahent.Where(k => k.Id == id).SingleOrDefault();
				if (entity != null)
				{
					ctx.Kontrahent.Remove(entity);

					// usuń wszystkie atrybuty
					ctx.AtrybutEncji.RemoveRange(ctx.AtrybutEncji.Where(w => w.TypEncji == "K" && w.EncjaId == entity.Id));

					ctx.SaveChanges();
				}
			}
		}

		/// <summary>
		/// The fragments are joined with OR and placed as they are inside the WHERE clause, so each
		/// one must be a complete SQL condition that may use the aliases k, ka and a. DISTINCT
		/// collapses the duplicate rows caused by several addresses, and contractors without any
		/// address are never returned because of the inner joins.
		/// </summary>
		public int[] GetKontrahentIdsByCompanyNameLIKENative(List<string> kontrahentNazwaLIKEFragments)
		{
			var kontrahentNazwaLikePlaceholders = string.Join(" OR ", kontrahentNazwaLIKEFragments);

			using (var ctx = CreateDbContext())
			{
				var kontrahenId = ctx.Database.SqlQuery<int>(
					$"SELECT DISTINCT k.[Id] FROM [{DefaultDBSchema}].[Kontrahent] k " +
					$"INNER JOIN [{DefaultDBSchema}].[KontrahentAdres] ka ON k.[Id] = ka.[KontrahentId] " +
					$"INNER JOIN [{DefaultDBSchema}].[Adres] a ON a.Id = ka.AdresId " +
					$"WHERE ({kontrahentNazwaLikePlaceholders})")
					.ToList();

				return kontrahenId.ToArray();
			}
		}

		/// <summary>
		/// The fragments are joined with commas into an IN list, so each one must already be a SQL
		/// literal; e.g. "'123'" and "'456'" give IN ('123','456') against the NIP column.
		/// </summary>
		public int[] GetKontrahentIdsByIdentyfikatorPodatkowyLIKENative(List<string> identyfiktorPodatkowyLIKEFragments)
		{
			var identyfikatorPodatkowyLikePlaceholders = string.Join(",", identyfiktorPodatkowyLIKEFragments);

			using (var ctx = CreateDbContext())
			{
				var kontrahenId = ctx.Database.SqlQuery<int>(
					$"SELECT k.[Id] FROM [{DefaultDBSchema}].[Kontrahent] k WHERE k.[NIP] IN ({identyfikatorPodatkowyLikePlaceholders})")
					.ToList();

				return kontrahenId.ToArray();
			}
		}

		/// <summary>
		/// Compares the document's NumerWewnetrzny, with spaces, hyphens, slashes and underscores
		/// removed, against an IN list of literal fragments. For example, "FV/1-2" is compared as
		/// "FV12". One id is returned per matching document, so ids can repeat.
		/// </summary>
		public int[] GetKontrahentIdsByNumerDokumentuLIKENative(List<string> numerDokumentuLIKEFragments)
		{
			var kontrahentIdLikePlaceholders = string.Join(",", numerDokumentuLIKEFragments);

			using (var ctx = CreateDbContext())
			{
				var kontrahenId = ctx.Database.SqlQuery<int>(
					$"SELECT d.[KontrahentId] FROM [{DefaultDBSchema}].[Dokument] d WHERE (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(d.[NumerWewnetrzny],' ',''),'-',''),'/',''),'',''),'_','') IN ({kontrahentIdLikePlaceholders}))")
					.ToList();

				return kontrahenId.ToArray();
			}
		}

		/// <summary>
		/// Parameterised exact match on the KSeF number; returns the contractor of the first
		/// matching document, or null when none matches or its KontrahentId is null.
		/// </summary>
		public int? GetKontrahentIdsByNumerKSEFNative(string numerKSeF)
		{
			using (var ctx = CreateDbContext())
			{
				var kontrahentId = ctx.Database.SqlQuery<int?>(
					$"SELECT d.[KontrahentId] FROM [{DefaultDBSchema}].[Dokument] d WHERE d.[NumerKSeF] = @NumerKSeF",
					new SqlParameter("@NumerKSeF", numerKSeF)).FirstOrDefault();

				return kontrahentId;
			}
		}

		/// <summary>
		/// Parameterised substring match on the document's Uwagi; a null argument becomes "", which
		/// turns the pattern into '%%' and matches every non-null Uwagi. Ids repeat once per
		/// document.
		/// </summary>
		public int[] GetKontrahentIdsByIdentyfikatorWlasnyLIKENative(string identyfikatorWlasny)
		{
			using (var ctx = CreateDbContext())
			{
				var kontrahenId = ctx.Database.SqlQuery<int>(
					$"SELECT d.[KontrahentId] FROM [{DefaultDBSchema}].[Dokument] d WHERE d.[Uwagi] LIKE '%' + @IdentyfikatorWlasny + '%'",
					new SqlParameter("@IdentyfikatorWlasny", identyfikatorWlasny ?? string.Empty))
					.ToList();

				return kontrahenId.ToArray();
			}
		}

		/// <summary>
		/// A contractor matches when the text appears in either RachunekBankowy or RachunkiBankowe;
		/// a null argument becomes "" and so matches every non-null value.
		/// </summary>
		public int[] GetKontrahentIdsByRachunekBankowyLIKENative(string rachunekBankowy)
		{
			using (var ctx = CreateDbContext())
			{
				var kontrahentId = ctx.Database.SqlQuery<int>(
					$"SELECT k.[Id] FROM [{DefaultDBSchema}].[Kontrahent] k WHERE (k.[RachunekBankowy] LIKE '%' + @RachunekBankowy + '%') OR (k.[RachunkiBankowe] LIKE '%' + @RachunekBankowy + '%')",
					new SqlParameter("@RachunekBankowy", rachunekBankowy ?? string.Empty))
					.ToList();

				return kontrahentId.ToArray();
			}
		}

		/// <summary>
		/// Zwraca kontrahenta z adresami, kontaktami i atrybutami (typ encji "K"); null, gdy brak kontrahenta o tym Id.
		/// </summary>
		public KontrahentDetails GetKontrahentById(int id)
		{
			using (var ctx = CreateDbContext())
			{
				// Null supplier and recipient flags are read as false; the main row is fetched
				// first so that a missing id returns null before the three child queries run.
				var kd = ctx.Kontrahent.Where(w => w.Id == id).Select(k => new KontrahentDetails
				{
					Id = k.Id,
					Kod = k.Kod,
					TypKontrahentaId = k.TypKontrahentaId,
					Nip = k.Nip,
					NipEU = k.NipEU,
					Regon = k.Regon,
					Pesel = k.Pesel,
					Nazwa = k.Nazwa,
					NazwaSkrocona = k.NazwaSkrocona,
					Komentarz = k.Komentarz,
					CzyOdbiorca = k.CzyOdbiorca ?? false,
					CzyDostawca = k.CzyDostawca ?? false,
					PodatnikVATCzynny = k.PodatnikVATCzynny,
					ZgodaPrzetwarzanieDanychOs = k.ZgodaPrzetwarzanieDanychOs,
					ZgodaPrzetwarzanieDanychOsMarketing = k.ZgodaPrzetwarzanieDanychOsMarketing,
					ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna = k.ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna,
					NrEORI = k.NrEORI,
					Imie = k.Imie,
					Nazwisko = k.Nazwisko,
					RachunekBankowy = k.RachunekBankowy,
					RachunkiBankowe = k.RachunkiBankowe
				}).SingleOrDefault();
				if (kd == null) return null;

				// Address models carry the Adres id rather than the link id, which is what
				// UpdateKontrahent uses to find the row; addresses are ordered by link id.
				kd.Adresy = ctx.KontrahentAdres.Where(w => w.KontrahentId == id).OrderBy(o => o.Id).Select(ka => new Models.Adresy.KontrahentAdres
				{
					Id = ka.Adres.Id,
					TypAdresuId = ka.TypAdresuId,
					TypAdresuKod = ka.Slownik.Kod,
					PanstwoId = ka.Adres.PanstwoId,
					PanstwoKod = ka.Adres.Panstwo.Kod,
					Miejscowosc = ka.Adres.Miejscowosc,
					KodPocztowy = ka.Adres.KodPocztowy,
					Poczta = ka.Adres.Poczta,
					Ulica = ka.Adres.Ulica,
					NumerDomu = ka.Adres.NrDomu,
					NumerLokalu = ka.Adres.NrLokalu,
					Wojewodztwo = ka.Adres.Wojewodztwo,
					Powiat = ka.Adres.Powiat,
					Gmina = ka.Adres.Gmina,
					Uproszczony = ka.Adres.Uproszczony,
					AdresUprLinia1 = ka.Adres.AdresUprLinia1,
					AdresUprLinia2 = ka.Adres.AdresUprLinia2
				}).ToList();

				kd.Kontakty = ctx.KontrahentKontakt.Where(w => w.KontahentId == id).OrderBy(o => o.Id).Select(kk => new Kontakt
				{
					Id = kk.Id,
					TypKontaktuId = kk.TypKontaktuId,
					Wartosc = kk.Wartosc,
					CzyGlowny = kk.CzyGlowny
				}).ToList();

				// Attribute Kod and Nazwa come from the attribute type's dictionary entry;
				// contacts and attributes are ordered by their ids.
				kd.Atrybuty = ctx.AtrybutEncji.Where(w => w.TypEncji == "K" && w.EncjaId == id).OrderBy(o => o.Id).Select(ae => new Models.Ogolne.AtrybutEncji
				{
					Id = ae.Id,
					TypEncji = ae.TypEncji,
					EncjaId = ae.EncjaId,
					TypAtrybutuId = ae.TypAtrybutuId,
					Kod = ae.Slownik.Kod,
					Nazwa = ae.Slownik.Wartosc,
					Wartosc = ae.Wartosc
				}).ToList();

				return kd;
			}
		}
	}
}
