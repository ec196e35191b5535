/*
 * Runs read-only lookups over the Dokument table and works out internal document numbers for a
 * document being built. Each public method opens its own context through CreateDbContext and
 * disposes of it before returning. No state is shared between calls except the numbering schema
 * members read by GetSchematNumeracji. GetSetDokumentNumerWewnetrznyFormat splits the type's
 * schema into prefix, number and suffix on a DokumentDetails. GetDokumentNumerWewnetrznyAutoNumer
 * then resolves date tokens in the prefix and suffix, and turns an auto token in the number part
 * into the next number taken from the database.
 */
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Utils;
using System;
using System.Data.Entity;
using System.Linq;


namespace dorvaRel.ORM.Repositories
{
	public partial class Dokumenty : BaseRepository
	{
		/// <summary>
		/// Documents without an issue date are never counted, whatever the year.
		/// </summary>
		public int GetDokumentTotalCount(int year)
		{
			using (var ctx = CreateDbContext())
			{
				return ctx.Dokument.Where(w => w.DataWystawieniaDokumentu != null && w.DataWystawieniaDokumentu.Value.Year == year).Count();
			}
		}

		/// <summary>
		/// Tries the KSeF number first and falls back to the internal number only when no document
		/// of this type has that KSeF number. SingleOrDefault throws if either lookup matches more
		/// than one row.
		/// </summary>
		public Int32? GetDokumentIdByNumerFaktury(int typDokumentuId, string numerFaktury)
		{
			Int32? dokumentNumerKSefId = null;
			using (var ctx = CreateDbContext())
			{
				dokumentNumerKSefId = ctx.Dokument.Where(w => w.TypDokumentuId == typDokumentuId && w.NumerKSeF == numerFaktury).Select(s => (Int32?)s.Id).SingleOrDefault();
				if (dokumentNumerKSefId == null)
				{
					dokumentNumerKSefId = ctx.Dokument.Where(w => w.TypDokumentuId == typDokumentuId && w.NumerWewnetrzny == numerFaktury).Select(s => (Int32?)s.Id).SingleOrDefault();
				}
			}
			return dokumentNumerKSefId;
		}

		public Int32? GetDokumentIdByNumerKSeF(string numerKSeF)
		{
			Int32? dokumentId = null;
			using (var ctx = CreateDbContext())
			{
				dokumentId = ctx.Dokument.Where(w => w.NumerKSeF == numerKSeF).Select(s => (Int32?)s.Id).SingleOrDefault();
			}
			return dokumentId;
		}

		public Int32? GetDokumentIdByNumerWewnetrzny(string numerWewnetrzny)
		{
			using (var ctx = CreateDbContext())
			{
				return ctx.Dokument.Where(w => w.NumerWewnetrzny == numerWewnetrzny).Select(s => (Int32?)s.Id).SingleOrDefault();
			}
		}

		/// <summary>
		/// Loads the whole entity so that both the Id and the internal number come from one query.
		/// When nothing matches, both results stay null.
		/// </summary>
		public Int32? GetDokumentIdByNumerRefDokKSeF(string numerRefDokKSeF, out string numerWewnetrzny)
		{
			numerWewnetrzny = null;
			Int32? dokumentId = null;
			using (var ctx = CreateDbContext())
			{
				var dokument = ctx.Dokument
					.Where(w => w.NumerRefDokKSeF == numerRefDokKSeF).SingleOrDefault();
				if (dokument != null)
				{
					dokumentId = dokument.Id;
					numerWewnetrzny = dokument.NumerWewnetrzny;
				}
			}
			return dokumentId;
		}

		/// <summary>
		/// Takes the documents of this type that have the latest issue date and picks the one with
		/// the highest Id. If nothing matches, FirstOrDefault yields null, which replaces the
		/// initial empty string.
		/// </summary>
		public string GetDokumentLastMiejsceWystawieniaDokumentu(int typDokumentuId)
		{
			string miejscoWystawieniaDokumentu = string.Empty;

			using (var ctx = BaseRepository.CreateDbContext())
			{
				miejscoWystawieniaDokumentu = ctx.Dokument
					.Where(w => w.TypDokumentuId == typDokumentuId &&
						w.DataWystawieniaDokumentu >= ctx.Dokument.Where(w2 => w2.TypDokumentuId == typDokumentuId).Max(s => s.DataWystawieniaDokumentu))
					.OrderByDescending(o => o.Id)
					.Select(s => s.MiejsceWystawieniaDokumentu)
					.FirstOrDefault();
			}

			return miejscoWystawieniaDokumentu;
		}

		/// <summary>
		/// Uses the same latest-document rule as GetDokumentLastMiejsceWystawieniaDokumentu, but
		/// returns the legal annotation.
		/// </summary>
		public string GetDokumentLastAdnotacjaPrawna(int typDokumentuId)
		{
			string adnotacjaPrawna = "";

			using (var ctx = BaseRepository.CreateDbContext())
			{
				adnotacjaPrawna = ctx.Dokument
					.Where(w => w.TypDokumentuId == typDokumentuId &&
						w.DataWystawieniaDokumentu >= ctx.Dokument.Where(w2 => w2.TypDokumentuId == typDokumentuId).Max(s => s.DataWystawieniaDokumentu))
					.OrderByDescending(o => o.Id)
					.Select(s => s.AdnotacjaPrawna)
					.FirstOrDefault();
			}

			return adnotacjaPrawna;
		}

		/// <summary>
		/// Uses the same latest-document rule, but returns who issued that document.
		/// </summary>
		public string GetDokumentLastDokumentWystawil(int typDokumentuId)
		{
			string dokumentWystawil = "";

			using (var ctx = BaseRepository.CreateDbContext())
			{
				dokumentWystawil = ctx.Dokument
					.Where(w => w.TypDokumentuId == typDokumentuId &&
						w.DataWystawieniaDokumentu >= ctx.Dokument.Where(w2 => w2.TypDokumentuId == typDokumentuId).Max(s => s.DataWystawieniaDokumentu))
					.OrderByDescending(o => o.Id)
					.Select(s => s.Wystawil)
					.FirstOrDefault();
			}

			return dokumentWystawil;
		}

		#region Autonumeracja dokumentu

		/// <summary>
		/// Unknown type codes give an empty string, which GetSetDokumentNumerWewnetrznyFormat
		/// treats as having no schema.
		/// </summary>
		string GetSchematNumeracji(string typDokumentuKod)
		{
			switch (typDokumentuKod)
			{
				case "FS":
					return NumeracjaFS;
				case "FSK":
					return NumeracjaFSK;
				case "FVS":
					return NumeracjaFVS;
				case "FVSK":
					return NumeracjaFVSK;
				case "FZ":
					return NumeracjaFZ;
				case "FZK":
					return NumeracjaFZK;
				case "FVZ":
					return NumeracjaFVZ;
				case "FVZK":
					return NumeracjaFVZK;
				case "PVS":
					return NumeracjaPVS;
				case "NW":
					return NumeracjaNW;
				case "PRO":
					return NumeracjaPRO;
				case "PROV":
					return NumeracjaPROV;
			}

			return "";
		}

		/// <summary>
		/// When the type has no schema, dd is left unchanged, so any parts it already holds
		/// survive.
		/// </summary>
		public void GetSetDokumentNumerWewnetrznyFormat(DokumentDetails dd)
		{
			string numerWewnetrznyPrefix = "";
			string numerWewnetrznyNumer = "";
			string numerWewnetrznySuffix = "";

			string schematNumeracji = GetSchematNumeracji(dd.TypDokumentuKod);
			if (!string.IsNullOrEmpty(schematNumeracji))
			{
				NumeracjaSchemat.GetPrefixSuffixNumerSchema(schematNumeracji, out numerWewnetrznyPrefix, out numerWewnetrznyNumer, out numerWewnetrznySuffix);
				dd.NumerWewnetrznyPrefix = numerWewnetrznyPrefix;
				dd.NumerWewnetrznyNumer = numerWewnetrznyNumer;
				dd.NumerWewnetrznySuffix = numerWewnetrznySuffix;
			}
		}

		public string GetDokumentNumerWewnetrznyAutoNumer(DokumentDetails dd, bool withAutoNumer = true)
		{
			// Date tokens in the prefix and suffix are resolved even when withAutoNumer is false,
			// because decoding runs before that check.
			DecodeDataDokumentuInNumerPrefixSuffix(dd);

			if (!withAutoNumer)
			{
				return null;
			}

			int numerWewnetrznyNumerAutoInt = 0;
			// A number part that already parses as an integer is returned exactly as typed.
			if (Int32.TryParse(dd.NumerWewnetrznyNumer, out numerWewnetrznyNumerAutoInt))
			{
				return dd.NumerWewnetrznyNumer;
			}

			// When there is no issue date, today's date sets the numbering period.
			DateTime dataWystawieniaDokumentu = dd.DataWystawieniaDokumentu != null ? dd.DataWystawieniaDokumentu.GetValueOrDefault() : DateTime.Today;
			DateTime? dataOd = null;
			DateTime? dataDo = null;

			// The token chooses which documents compete for the next number. @AUTO_R@ uses the
			// issue year, @AUTO_M@ the issue month (its last day comes from DaysInMonth, e.g. 30
			// for a 30-day month), @AUTO_D@ the single issue day, and @AUTO@ applies no date
			// limit. A null number or any other text returns null.
			if (dd.NumerWewnetrznyNumer != null)
			{
				if (dd.NumerWewnetrznyNumer == "@AUTO_R@")
				{
					dataOd = new DateTime(dataWystawieniaDokumentu.Year, 1, 1);
					dataDo = new DateTime(dataWystawieniaDokumentu.Year, 12, 31);
				}
				else if (dd.NumerWewnetrznyNumer == "@AUTO_M@")
				{
					dataOd = new DateTime(dataWystawieniaDokumentu.Year, dataWystawieniaDokumentu.Month, 1);
					dataDo = new DateTime(dataWystawieniaDokumentu.Year, dataWystawieniaDokumentu.Month, DateTime.DaysInMonth(dataWystawieniaDokumentu.Year, dataWystawieniaDokumentu.Month));
				}
				else if (dd.NumerWewnetrznyNumer == "@AUTO_D@")
				{
					dataOd = new DateTime(dataWystawieniaDokumentu.Year, dataWystawieniaDokumentu.Month, dataWystawieniaDokumentu.Day);
					dataDo = new DateTime(dataWystawieniaDokumentu.Year, dataWystawieniaDokumentu.Month, dataWystawieniaDokumentu.Day);
				}
				else if (dd.NumerWewnetrznyNumer != "@AUTO@")
				{
					return null;
				}
			}
			else
			{
				return null;
			}

			using (var ctx = BaseRepository.CreateDbContext())
			{
				// Only documents of the same type with a non-empty number in the period are
				// considered; when both bounds are null the date test is skipped. The trimmed
				// numbers are cast to int? and the largest is taken.
				var numerWewnetrznyNumerAuto = ctx.Dokument.
					Where(d => !string.IsNullOrEmpty(d.NumerWewnetrznyNumer) && d.TypDokumentuId == dd.TypDokumentuId
						&& (dataOd != null && dataDo != null && d.DataWystawieniaDokumentu >= dataOd && d.DataWystawieniaDokumentu <= dataDo || dataOd == null && dataDo == null))
						.Select(d => d.NumerWewnetrznyNumer.Trim())
						.Cast<int?>()
						.Max();
				// With no earlier number the maximum is null, which becomes 0, so the first number
				// is "1"; a maximum of 41 gives "42".
				numerWewnetrznyNumerAutoInt = numerWewnetrznyNumerAuto != null ? numerWewnetrznyNumerAuto.GetValueOrDefault() : 0;
				numerWewnetrznyNumerAutoInt++;
			}
			return numerWewnetrznyNumerAutoInt.ToString();
		}

		/// <summary>
		/// Rewrites dd's prefix and suffix in place using the issue date, or today, and leaves null
		/// parts as they are. The caller ignores the returned instance, which is the same dd.
		/// </summary>
		DokumentDetails DecodeDataDokumentuInNumerPrefixSuffix(DokumentDetails dd)
		{
			DateTime dataWystawieniaDokumentu = dd.DataWystawieniaDokumentu != null ? dd.DataWystawieniaDokumentu.GetValueOrDefault() : DateTime.Today;

			if (dd.NumerWewnetrznyPrefix != null)
			{
				dd.NumerWewnetrznyPrefix = NumeracjaSchemat.DecodeDateInSchematNumeracji(dataWystawieniaDokumentu, dd.NumerWewnetrznyPrefix);
			}
			if (dd.NumerWewnetrznySuffix != null)
			{
				dd.NumerWewnetrznySuffix = NumeracjaSchemat.DecodeDateInSchematNumeracji(dataWystawieniaDokumentu, dd.NumerWewnetrznySuffix);
			}

			return dd;
		}
		#endregion

		/// <summary>
		/// Reports whether another document links to dokumentId through DokumentPowiazanyId; a
		/// document linking to itself does not count. If one exists, it is loaded into dd;
		/// otherwise dd stays null.
		/// </summary>
		public bool CzyIstniejeDokumentPowiazany(int dokumentId, out DokumentDetails dd)
		{
			dd = null;
			bool istnieje = false;
			using (var ctx = CreateDbContext())
			{
				istnieje = ctx.Dokument.Where(w => w.Id != dokumentId && w.DokumentPowiazanyId == dokumentId).Any();
				if (istnieje)
				{
					// The query has no ordering, so when several documents link here, which one
					// gets loaded is not fixed.
					dd = GetDokumentById(ctx.Dokument.Where(w => w.Id != dokumentId && w.DokumentPowiazanyId == dokumentId).First().Id);
				}
			}
			return istnieje;
		}
	}
}
